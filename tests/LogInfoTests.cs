using System;
using System.IO;
using System.Windows.Forms;
using pRoMiSePrintManagerV6;
using Xunit;

namespace Tests
{
  public class LogInfoTests
  {
    // Each message is one line after its timestamp, in order, in the day's file in Log/ beside the executable
    [Fact]
    public void WriteLogInfo_AppendsToTheDaysLog()
    {
      string szLogDir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Log");
      string szLogFilename = Path.Combine(szLogDir, "PrintManagerLog_" + DateTime.Today.ToString("yyyyMMdd") + ".log");
      // WriteLogInfo does not create the folder and drops the message when the write fails.
      Directory.CreateDirectory(szLogDir);
      // Starting with no file makes the day's log hold exactly the two lines written below.
      File.Delete(szLogFilename);
      LogInfo.WriteLogInfo("first");
      LogInfo.WriteLogInfo("second");
      string[] szLines = File.ReadAllLines(szLogFilename);
      Assert.Equal(2, szLines.Length);
      Assert.Matches(@"^\d\d/\d\d/\d{4} \d\d:\d\d:\d\d\.\d{3} : first$", szLines[0]);
      Assert.Matches(@"^\d\d/\d\d/\d{4} \d\d:\d\d:\d\d\.\d{3} : second$", szLines[1]);
    }
  }
}
