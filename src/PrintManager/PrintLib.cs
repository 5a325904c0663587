/*
 * Holds the print manager's static state (the MySQL connection and CDBUtil helper, profile object,
 * config strings, print-order fonts, port, and local computer and shop IDs) along with small
 * lookup helpers that use it. conn and dbFunc must be assigned before the lookups run, because
 * each lookup builds a SQL string, runs it through dbFunc.List on conn and reads the first row.
 * Most name lookups return an empty string when no row matches. The date formatters produce escape
 * literals for embedding in such SQL text, and SyncDateTimeFromServer copies the server's NOW()
 * onto the local clock through Win32.SetLocalTime.
 */
using System;
using System.Collections.Generic;

// POSMySQL
using POSMySQL;
using POSMySQL.POSControl;

// MySql
using MySql.Data;
using MySql.Data.MySqlClient;

// AMS profile
using AMS.Profile;

namespace pRoMiSePrintManagerV6
{
  class PrintLib
  {
    // MySQL Library
    public static MySqlConnection conn;
    public static CDBUtil dbFunc;

    // Profile
    public static AMS.Profile.Profile xProfile = new AMS.Profile.Xml();

    // INI file config
    public static string szFileConfig;

    // INI config
    public static string szIPServer;
    public static string szDbServer;

    // POS base system configuration
    public static bool bPrintOrder;
    public static bool bShowNewOrder;
    public static bool bShowTodayOrderHistory;
    public static int iAddNewOrderType;
    public static int iQueuePrinterID;
    public static string szQueuePrinter;
    public static bool bAutoSyncServerTime;
    public static string szPrintOrderHeaderFont;
    public static string szPrintOrderTableFont;
    public static string szPrintOrderDetailFont;
    public static string szPrintOrderCommentFont;
    public static string szPrintOrderComponentFont;
    public static System.Drawing.Font fntPrintOrderHeaderFont;
    public static System.Drawing.Font fntPrintOrderTableFont;
    public static System.Drawing.Font fntPrintOrderDetailFont;
    public static System.Drawing.Font fntPrintOrderCommentFont;
    public static System.Drawing.Font fntPrintOrderComponentFont;
    public static int iPaperSize;

    // Socket Port Log monitor
    public static string[] szAryFontStyle = { "Regular", "Bold", "Italic", "Bold-Italic", "Underline", "Strikeout" };
    /// <summary>
    /// iPort is initialised from iDefaultPort, so it starts at 5005. Static initializers run in
    /// textual order, so iDefaultPort must stay declared above iPort or iPort would read 0.
    /// </summary>
    public static int iDefaultPort = 5005;
    public static int iPort = iDefaultPort;

    // POS Local computer, shop
    public static int iComputerID;
    public static int iShopID;

    #region Shared Static Method
    // Convert C# DateTime to MySQL DateTime string
    public static string FormatDateTime(DateTime dt)
    {
      System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
      // Produces an ODBC timestamp escape of the form { ts 'yyyy-MM-dd HH:mm:ss' }. Invariant
      // culture keeps the separators and digits fixed whatever the machine's regional settings
      // are.
      return "{ ts '" + dt.ToString("yyyy-MM-dd HH:mm:ss", ci) + "' }";
    }

    // Convert C# DateTime to MySQL Date string
    public static string FormatDate(DateTime dt)
    {
      System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
      // Same idea as FormatDateTime, but as a date-only escape { d 'yyyy-MM-dd' }.
      return "{ d '" + dt.ToString("yyyy-MM-dd", ci) + "' }";
    }

    // Get current Sale Date
    public static DateTime GetCurrentSaleDate()
    {
      // The latest session date not yet closed by end of day (IsEndDay=0) for this shop counts as
      // the current sale date.
      string szSQL = "SELECT MAX(SessionDate) FROM SessionEndDayDetail WHERE IsEndDay=0 AND ProductLevelID=" + iShopID;

      System.Data.DataTable _dt = dbFunc.List(szSQL, conn);
      // MAX always returns exactly one row, which holds NULL when no open session exists, so
      // Rows[0] is safe here and the method falls back to today's date.
      if (_dt.Rows[0][0] == System.DBNull.Value)
      {
        return DateTime.Today;
      }
      else
      {
        // The value is turned into text and then parsed back with the current culture.
        return System.Convert.ToDateTime(_dt.Rows[0][0].ToString());
      }
    }

    // Get Computer name
    public static string GetComputerName(int iComputerID)
    {
      string szSQL = "SELECT ComputerName FROM ComputerName WHERE ComputerID=" + iComputerID;
      System.Data.DataTable _dt = dbFunc.List(szSQL, conn);
      if (_dt.Rows.Count == 0)
      {
        return "";
      }
      else
      {
        return _dt.Rows[0]["ComputerName"].ToString();
      }
    }

    // Get Table name
    public static string GetTableName(int iTableID)
    {
      // Only tables not marked deleted are found, so a deleted table ID yields an empty string.
      string szSQL = "SELECT TableName FROM TableNo WHERE Deleted=0 AND TableID=" + iTableID;
      System.Data.DataTable _dt = dbFunc.List(szSQL, conn);
      if (_dt.Rows.Count == 0)
      {
        return "";
      }
      else
      {
        return _dt.Rows[0]["TableName"].ToString();
      }
    }

    // Get Staff name
    public static string GetStaffName(int iStaffID)
    {
      string szSQL = "SELECT StaffFirstName, StaffLastName FROM Staffs WHERE StaffID=" + iStaffID;
      System.Data.DataTable _dt = dbFunc.List(szSQL, conn);
      if (_dt.Rows.Count == 0)
      {
        return "";
      }
      else
      {
        // The first and last names are joined with one space. A NULL column adds no text, so a
        // missing last name leaves a trailing space.
        return _dt.Rows[0]["StaffFirstName"] + " " + _dt.Rows[0]["StaffLastName"];
      }
    }

    // Get Shop name
    public static string GetShopName(int iShopID)
    {
      string szSQL = "SELECT ProductLevelName FROM ProductLevel WHERE ProductLevelID=" + iShopID;
      System.Data.DataTable _dt = dbFunc.List(szSQL, conn);
      if (_dt.Rows.Count == 0)
      {
        return "";
      }
      else
      {
        return _dt.Rows[0][0].ToString();
      }
    }

    // Get Printer name
    public static string GetPrinterName(int iPrinterID)
    {
      string szSQL = "SELECT PrinterName FROM Printers WHERE PrinterID=" + iPrinterID;
      System.Data.DataTable _dt = dbFunc.List(szSQL, conn);

      // Unlike the other lookups, a missing printer gives the placeholder "< N/A >". There is no
      // Deleted filter here, so deleted printers still resolve to their names.
      if (_dt.Rows.Count == 0) return "< N/A >";
      return _dt.Rows[0][0].ToString();
    }

    // Sync localhost time with server time
    public static bool SyncDateTimeFromServer(MySqlConnection conn, CDBUtil dbFunc)
    {
      try
      {
        // Get Server timestamp from MYSQL server
        string _szSQL = "SELECT NOW() AS CURRENT_DATETIME";
        // Uses the connection and helper passed in as arguments rather than the static fields.
        System.Data.DataTable _dt = dbFunc.List(_szSQL, conn);

        // Convert DateTime to Win32.SystemTime
        DateTime _dtServerDateTime = Convert.ToDateTime(_dt.Rows[0][0].ToString());
        Win32.SystemTime time = new Win32.SystemTime();
        time.Year = (short)_dtServerDateTime.Year;
        time.Month = (short)_dtServerDateTime.Month;
        time.Day = (short)_dtServerDateTime.Day;
        // The DayOfWeek enum numbers Sunday as 0, which matches the native structure's day-of-week
        // numbering.
        time.DayOfWeek = (short)_dtServerDateTime.DayOfWeek;
        time.Hour = (short)_dtServerDateTime.Hour;
        time.Minute = (short)_dtServerDateTime.Minute;
        time.Second = (short)_dtServerDateTime.Second;
        time.Milliseconds = (short)_dtServerDateTime.Millisecond;

        // Set localhost datetime with server time
        if (!Win32.SetLocalTime(ref time)) return false;

        // Reached only when SetLocalTime reports success. A false result, such as when the process
        // lacks the right to change the clock, is returned without any message.
        return true;
      }
      catch (Exception Err)
      {
        // Any query or parse exception shows a blocking message box and then reports failure.
        System.Windows.Forms.MessageBox.Show("Error!...Cannot set localhost datetime.\r\nError : " + Err, "< Error set datetime >");
        return false;
      }
    }

    // Get Queue Printer Info
    public static string GetPrinterNameFromPrinterID(MySqlConnection conn, CDBUtil dbFunc, int iPrinterID)
    {
      // Deleted printers are excluded here, so a deleted ID returns an empty string, whereas
      // GetPrinterName would still find its name.
      string _szSQL = "SELECT PrinterID, PrinterName FROM Printers WHERE Deleted=0 AND PrinterID=" + iPrinterID;
      System.Data.DataTable _dt = PrintLib.dbFunc.List(_szSQL, PrintLib.conn);
      if (_dt.Rows.Count == 0)
      {
        return "";
      }
      else
      {
        return _dt.Rows[0]["PrinterName"].ToString();
      }
    }
    #endregion
  }
}
