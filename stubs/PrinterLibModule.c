/* Stand-in for the maker's PrinterLibModule.dll, which asks the Windows print spooler about a printer, for Mono on Linux.
   A printer's queue is the folder /var/spool/PrintManager/<printer name>, and each file in it is a waiting job. */
#define _GNU_SOURCE
#include <dirent.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* Jobs in the printer's queue, its status (0: ready), this machine's name and the oldest job's name; 0 when no such printer */
int GetPrinterInfo(const char *szPrinterName, unsigned *cJob, unsigned *pStatus, char **szMachineName, char **szDocName)
{
  char szDir[4096], szFile[8192], szHost[256] = "", szOldest[256] = "";
  struct timespec tsOldest = { 0 };
  struct dirent *pEntry;
  struct stat st;
  DIR *pDir;

  *cJob = *pStatus = 0;
  *szMachineName = *szDocName = NULL;
  snprintf(szDir, sizeof szDir, "/var/spool/PrintManager/%s", szPrinterName);
  if (!*szPrinterName || !(pDir = opendir(szDir)))
    return 0;
  while ((pEntry = readdir(pDir)))
  {
    snprintf(szFile, sizeof szFile, "%s/%s", szDir, pEntry->d_name);
    if (stat(szFile, &st) || !S_ISREG(st.st_mode))
      continue;
    if (!(*cJob)++ || st.st_mtim.tv_sec < tsOldest.tv_sec
        || (st.st_mtim.tv_sec == tsOldest.tv_sec && st.st_mtim.tv_nsec < tsOldest.tv_nsec))
    {
      tsOldest = st.st_mtim;
      strcpy(szOldest, pEntry->d_name);
    }
  }
  closedir(pDir);
  gethostname(szHost, sizeof szHost - 1);
  *szMachineName = strdup(szHost);
  *szDocName = strdup(szOldest);
  return 1;
}
