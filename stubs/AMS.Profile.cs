// Stand-in for the AMS.Profile library, which no registry serves: only the types that PrintLib uses.
namespace AMS.Profile
{
  // A profile of settings
  public class Profile
  {
  }

  // A profile of settings kept as XML
  public class Xml : Profile
  {
  }
}
