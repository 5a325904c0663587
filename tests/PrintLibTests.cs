using System;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;
using pRoMiSePrintManagerV6;
using Xunit;

namespace Tests
{
  public class PrintLibTests
  {
    const string szConnection = "server=127.0.0.1;database=PrintManager;uid=pm;pwd=pm";

    // Open PrintLib's connection as the program does, and lay the rows of shop 9001
    public PrintLibTests()
    {
      // xUnit builds a new instance for each test, so the shared static connection is opened only
      // once.
      if (PrintLib.conn == null)
      {
        PrintLib.conn = new MySqlConnection(szConnection);
        PrintLib.conn.Open();
        PrintLib.dbFunc = new CDBUtil();
      }
      // Test rows use ids above 9000 to stay clear of other data, and the DELETE and REPLACE make
      // every run start from the same rows. The INSERT values follow each table's column order.
      new MySqlCommand("DELETE FROM SessionEndDayDetail WHERE ProductLevelID>9000;" +
        "INSERT INTO SessionEndDayDetail VALUES ('2026-01-02',0,9001), ('2026-01-03',0,9001), ('2026-01-04',1,9001), ('2026-01-05',0,9002);" +
        "REPLACE INTO ComputerName VALUES (9001,'Till 1'); REPLACE INTO TableNo VALUES (9001,'T1',0), (9002,'T2',1);" +
        "REPLACE INTO Staffs VALUES (9001,'Ann','Lee'); REPLACE INTO ProductLevel VALUES (9001,'Main Street');" +
        "REPLACE INTO Printers VALUES (9001,'Kitchen',0), (9002,'Bar',1)", PrintLib.conn).ExecuteNonQuery();
    }

    // The ODBC literals are read back by MariaDB as the same date and time
    [Fact]
    public void FormatDateTimeAndFormatDate_AreTakenByMariaDB()
    {
      DateTime dt = new DateTime(2026, 3, 4, 17, 6, 7);
      System.Data.DataTable _dt = PrintLib.dbFunc.List("SELECT " + PrintLib.FormatDateTime(dt) + ", " + PrintLib.FormatDate(dt), PrintLib.conn);
      Assert.Equal(dt, _dt.Rows[0][0]);
      Assert.Equal(dt.Date, _dt.Rows[0][1]);
    }

    // The latest open session of the shop, else today
    [Fact]
    public void GetCurrentSaleDate_IsLatestOpenSessionOfTheShop()
    {
      // Shop 9001 has open sessions on 2026-01-02 and 2026-01-03. The 2026-01-04 session is closed
      // and 2026-01-05 belongs to shop 9002.
      PrintLib.iShopID = 9001;
      Assert.Equal(new DateTime(2026, 1, 3), PrintLib.GetCurrentSaleDate());
      // Shop 9003 has no open session, so MAX gives NULL and today is returned.
      PrintLib.iShopID = 9003;
      Assert.Equal(DateTime.Today, PrintLib.GetCurrentSaleDate());
    }

    // Each look-up gives the name of a known id
    [Fact]
    public void NameLookUps_GiveTheNameOfAKnownId()
    {
      Assert.Equal("Till 1", PrintLib.GetComputerName(9001));
      Assert.Equal("T1", PrintLib.GetTableName(9001));
      Assert.Equal("Ann Lee", PrintLib.GetStaffName(9001));
      Assert.Equal("Main Street", PrintLib.GetShopName(9001));
      Assert.Equal("Kitchen", PrintLib.GetPrinterName(9001));
      Assert.Equal("Kitchen", PrintLib.GetPrinterNameFromPrinterID(PrintLib.conn, PrintLib.dbFunc, 9001));
    }

    // An unknown id, or a deleted one where the query says Deleted=0, gives no name
    [Fact]
    public void NameLookUps_GiveNothingForAnUnknownOrDeletedId()
    {
      Assert.Equal("", PrintLib.GetComputerName(9009));
      Assert.Equal("", PrintLib.GetTableName(9002));
      Assert.Equal("", PrintLib.GetStaffName(9009));
      Assert.Equal("", PrintLib.GetShopName(9009));
      Assert.Equal("< N/A >", PrintLib.GetPrinterName(9009));
      Assert.Equal("Bar", PrintLib.GetPrinterName(9002));
      Assert.Equal("", PrintLib.GetPrinterNameFromPrinterID(PrintLib.conn, PrintLib.dbFunc, 9002));
    }

    // The local clock takes the server's NOW()
    [Fact]
    public void SyncDateTimeFromServer_SetsTheLocalClock()
    {
      using (MySqlConnection conn = new MySqlConnection(szConnection))
      {
        conn.Open();
        // SET timestamp fixes NOW() for this session only, hence a separate connection that leaves
        // PrintLib.conn untouched.
        new MySqlCommand("SET timestamp = UNIX_TIMESTAMP('2031-05-06 07:08:09')", conn).ExecuteNonQuery();
        Assert.True(PrintLib.SyncDateTimeFromServer(conn, PrintLib.dbFunc));
      }
      Win32.SystemTime time;
      Win32.GetLocalTime(out time);
      // Seconds are left out, since the local clock keeps running after it is set.
      Assert.Equal(new short[] { 2031, 5, 6, 7, 8 }, new short[] { time.Year, time.Month, time.Day, time.Hour, time.Minute });
    }
  }
}
