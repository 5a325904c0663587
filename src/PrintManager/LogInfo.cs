/*
 * Appends one line per call, stamped with the current time to the millisecond, to a daily log file
 * in a Log folder beside the executable.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace pRoMiSePrintManagerV6
{
  class LogInfo
  {
    public static void WriteLogInfo(string szMsg)
    {
      System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
      string szLogFilename = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Log", "PrintManagerLog_" + DateTime.Today.ToString("yyyyMMdd", ci) + ".log");
      TextWriter _log;

      // Any failure, such as a missing Log folder, is swallowed, so a logging problem never stops
      // the caller and that message is simply lost.
      try
      {
        _log = new StreamWriter(szLogFilename, true);
        _log.Write(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff", ci) + " : ");
        _log.WriteLine(szMsg);
        _log.Close();
      }
      catch (Exception)
      {
      }
    }
  }
}
