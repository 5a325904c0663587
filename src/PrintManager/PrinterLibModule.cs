using System;
using System.Runtime.InteropServices;

namespace pRoMiSePrintManagerV6
{
  #region DataTypes

  /// <summary>
  /// Sequential layout with LPStr strings copies the native ANSI job record field by field, so the
  /// order, types and widths of these fields must not change.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct JOB_INFO_2
  {
    public UInt32 JobId;               // Job Id
    [MarshalAs(UnmanagedType.LPStr)]
    public string pPrinterName;       // Printer name on which the job is printing
    [MarshalAs(UnmanagedType.LPStr)]
    public string pMachineName;       // Machine name on which this printer is connected
    [MarshalAs(UnmanagedType.LPStr)]
    public string pUserName;          // Name of the User who submited the job
    [MarshalAs(UnmanagedType.LPStr)]
    public string pDocument;          // Name of the document
    [MarshalAs(UnmanagedType.LPStr)]
    public string pNotifyName;        // Name of the notification
    [MarshalAs(UnmanagedType.LPStr)]
    public string pDatatype;          // Type of data.
    [MarshalAs(UnmanagedType.LPStr)]
    public string pPrintProcessor;    // Name of the print processor assigned while submiting the job
    [MarshalAs(UnmanagedType.LPStr)]
    public string pParameters;        // Description of the parameters specified in the devmode
    [MarshalAs(UnmanagedType.LPStr)]
    public string pDriverName;        // Name of the driver
    public IntPtr pDevMode;            // Pointer to the DEVMODE
    [MarshalAs(UnmanagedType.LPStr)]
    public string pStatus;            // Status
    public IntPtr pSecurityDescriptor;// Needed to be IntPtr because this can be null at times
    public UInt32 Status;              // Job Status
    public UInt32 Priority;            // Job Priority
    public UInt32 Position;            // Index of the job in the print queue
    public UInt32 StartTime;           // Start Time
    public UInt32 UntilTime;           // Until Time
    public UInt32 TotalPages;          // Total Number of Pages ( This member will be populated later on, so until then the value will be 0)
    public UInt32 Size;                // Job Size
    public Win32.SystemTime Submitted; // Time when the job was submitted.
    public UInt32 Time;                // The number of milliseconds that the elapsed time
    public UInt32 PagesPrinted;        // This member is only for remote jobs.
  }
  #endregion Datatypes

  public class PrinterLibModule
  {
    /// <summary>
    /// The DLL is loaded at the first call, so a missing file throws DllNotFoundException there and
    /// not at startup. Strings go as ANSI by default, and bool maps to the four-byte Win32 BOOL.
    /// Each out string is copied and its native buffer freed with CoTaskMemFree, so the DLL must
    /// allocate them that way.
    /// </summary>
    [DllImport("PrinterLibModule.dll")]
    public static extern bool GetPrinterInfo(string szPrinterName, out uint cJob, out uint pStatus, out string szMachineName, out string szDocName);
  }
}
