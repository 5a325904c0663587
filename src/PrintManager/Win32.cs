/*
 * Declares the kernel32 clock functions and the SystemTime struct they exchange;
 * PrintLib.SyncDateTimeFromServer uses SetLocalTime to set the machine's clock.
 */
using System;
using System.Runtime.InteropServices;

namespace pRoMiSePrintManagerV6
{
  public class Win32
  {
    // Set date-time into localhost machine
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
      /// <summary>
      /// Sequential layout maps these fields one-to-one, in this order (Year, Month, DayOfWeek, Day
      /// and so on), onto the native structure's 16-bit members. Reordering them would put values
      /// into the wrong slots.
      /// </summary>
      [MarshalAs(UnmanagedType.U2)]
      public short Year;
      [MarshalAs(UnmanagedType.U2)]
      public short Month;
      [MarshalAs(UnmanagedType.U2)]
      public short DayOfWeek;
      [MarshalAs(UnmanagedType.U2)]
      public short Day;
      [MarshalAs(UnmanagedType.U2)]
      public short Hour;
      [MarshalAs(UnmanagedType.U2)]
      public short Minute;
      [MarshalAs(UnmanagedType.U2)]
      public short Second;
      [MarshalAs(UnmanagedType.U2)]
      public short Milliseconds;
    }

    [DllImport("kernel32.dll")]
    public extern static void GetLocalTime(out SystemTime systemTime);

    [DllImport("kernel32.dll")]
    public extern static void GetSystemTime(out SystemTime systemTime);

    [DllImport("kernel32.dll")]
    public extern static bool SetSystemTime(ref SystemTime systemTime);

    /// <summary>
    /// SetLocalTime reads the struct as local time, while SetSystemTime expects UTC.
    /// </summary>
    [DllImport("kernel32.dll")]
    public extern static bool SetLocalTime(ref SystemTime systemTime);
  }
}
