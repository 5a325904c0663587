/* Stand-in for the clock functions of Windows' kernel32.dll that Win32.cs declares, for Mono on Linux.
   It keeps one clock for the process, as an offset from the machine's real clock, which it never changes. */
#define _GNU_SOURCE
#include <sys/time.h>
#include <time.h>

typedef struct
{
  unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

static long long llOffsetMs;

/* The machine's real clock in milliseconds */
static long long RealMs(void)
{
  struct timeval tv;
  gettimeofday(&tv, 0);
  return (long long)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

/* Read the process clock, local or UTC */
static void GetTime(SYSTEMTIME *pTime, int bLocal)
{
  long long llMs = RealMs() + llOffsetMs;
  time_t t = llMs / 1000;
  struct tm tm;
  if (bLocal)
    localtime_r(&t, &tm);
  else
    gmtime_r(&t, &tm);
  pTime->wYear = tm.tm_year + 1900;
  pTime->wMonth = tm.tm_mon + 1;
  pTime->wDayOfWeek = tm.tm_wday;
  pTime->wDay = tm.tm_mday;
  pTime->wHour = tm.tm_hour;
  pTime->wMinute = tm.tm_min;
  pTime->wSecond = tm.tm_sec;
  pTime->wMilliseconds = llMs % 1000;
}

/* Move the process clock to the time given, local or UTC */
static int SetTime(const SYSTEMTIME *pTime, int bLocal)
{
  struct tm tm = { 0 };
  time_t t;
  tm.tm_year = pTime->wYear - 1900;
  tm.tm_mon = pTime->wMonth - 1;
  tm.tm_mday = pTime->wDay;
  tm.tm_hour = pTime->wHour;
  tm.tm_min = pTime->wMinute;
  tm.tm_sec = pTime->wSecond;
  tm.tm_isdst = -1;
  t = bLocal ? mktime(&tm) : timegm(&tm);
  if (t == -1)
    return 0;
  llOffsetMs = (long long)t * 1000 + pTime->wMilliseconds - RealMs();
  return 1;
}

void GetLocalTime(SYSTEMTIME *pTime) { GetTime(pTime, 1); }
void GetSystemTime(SYSTEMTIME *pTime) { GetTime(pTime, 0); }
int SetLocalTime(const SYSTEMTIME *pTime) { return SetTime(pTime, 1); }
int SetSystemTime(const SYSTEMTIME *pTime) { return SetTime(pTime, 0); }
