/*
 * Reads the connection settings and ids from the arguments into PrintLib's static fields and opens
 * one MySQL connection. It then prints the sale date, the names looked up for each id, the queue
 * printer's status, the clock sync result and the local time, and writes a log line.
 */
using System;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;

namespace pRoMiSePrintManagerV6
{
  class Program
  {
    // Do the Print Manager's part; the arguments are: server database user password shopID computerID queuePrinterID staffID tableID
    static void Main(string[] args)
    {
      PrintLib.szIPServer = args[0];
      PrintLib.szDbServer = args[1];
      PrintLib.iShopID = int.Parse(args[4]);
      PrintLib.iComputerID = int.Parse(args[5]);
      PrintLib.iQueuePrinterID = int.Parse(args[6]);
      // The user and password arguments are used only in this connection string and are not kept.
      PrintLib.conn = new MySqlConnection("server=" + PrintLib.szIPServer + ";database=" + PrintLib.szDbServer + ";uid=" + args[2] + ";pwd=" + args[3]);
      PrintLib.conn.Open();
      PrintLib.dbFunc = new CDBUtil();

      Console.WriteLine("Sale date     : " + PrintLib.FormatDate(PrintLib.GetCurrentSaleDate()));
      Console.WriteLine("Shop          : " + PrintLib.GetShopName(PrintLib.iShopID));
      Console.WriteLine("Computer      : " + PrintLib.GetComputerName(PrintLib.iComputerID));
      Console.WriteLine("Staff         : " + PrintLib.GetStaffName(int.Parse(args[7])));
      Console.WriteLine("Table         : " + PrintLib.GetTableName(int.Parse(args[8])));
      // Per the tests, a printer marked deleted gives an empty name here.
      PrintLib.szQueuePrinter = PrintLib.GetPrinterNameFromPrinterID(PrintLib.conn, PrintLib.dbFunc, PrintLib.iQueuePrinterID);
      Console.WriteLine("Queue printer : " + PrintLib.szQueuePrinter);

      uint cJob, iStatus;
      string szMachineName, szDocName;
      if (PrinterLibModule.GetPrinterInfo(PrintLib.szQueuePrinter, out cJob, out iStatus, out szMachineName, out szDocName))
      {
        Console.WriteLine("Queue         : " + cJob + " job(s), status " + iStatus + ", machine " + szMachineName + ", document " + szDocName);
      }
      else
      {
        Console.WriteLine("Queue         : printer not found");
      }

      // The sync sets the local clock from the server's NOW(), so the local time printed next
      // reflects it.
      Console.WriteLine("Clock synced  : " + PrintLib.SyncDateTimeFromServer(PrintLib.conn, PrintLib.dbFunc));
      Win32.SystemTime time;
      Win32.GetLocalTime(out time);
      // Milliseconds are dropped, so the time shows to the second.
      Console.WriteLine("Local time    : " + new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second).ToString("yyyy-MM-dd HH:mm:ss"));
      LogInfo.WriteLogInfo("Example run for shop " + PrintLib.iShopID + ", queue printer " + PrintLib.szQueuePrinter);
    }
  }
}
