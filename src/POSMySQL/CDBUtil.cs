using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
  public class CDBUtil
  {
    // Run a query on an open connection and return its rows
    public System.Data.DataTable List(string szSQL, MySqlConnection conn)
    {
      System.Data.DataTable _dt = new System.Data.DataTable();
      // Fill leaves an open connection open, and a query that matches nothing gives a table with
      // no rows.
      new MySqlDataAdapter(szSQL, conn).Fill(_dt);
      return _dt;
    }
  }
}
