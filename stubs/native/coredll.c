/* Stand-in for Windows CE coredll.dll: the calls of wfDeviceManager, wfBackupManager, MineZa.Barcode
   and the MessageWindow stand-in, answered from this Linux machine. Power-off, reset and clock
   changes are recorded on stderr, never executed. */
#include <stdio.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <sys/statvfs.h>

typedef int BOOL;
typedef intptr_t HWND;
typedef struct { uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, Reserved1;
  uint32_t BatteryLifeTime, BatteryFullLifeTime;
  uint8_t Reserved2, BackupBatteryFlag, BackupBatteryLifePercent, Reserved3;
  uint32_t BackupBatteryLifeTime, BackupBatteryFullLifeTime; } SYSTEM_POWER_STATUS_EX;
typedef struct { HWND hwnd; uint32_t message; intptr_t wParam, lParam; uint32_t time; int32_t x, y; } MSG;
typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;

#define SPI_GETOEMINFO 258
static const char *OEM_INFO = "POINTMOBILE PM60";

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int read_int(const char *path, int dflt)
{
  FILE *f = fopen(path, "r");
  int v = dflt;
  if (f) { if (fscanf(f, "%d", &v) != 1) v = dflt; fclose(f); }
  return v;
}

uint32_t GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX *st, BOOL fUpdate)
{
  int level = read_int("/sys/class/power_supply/BAT0/capacity", -1);
  memset(st, 0, sizeof *st);
  st->ACLineStatus = level < 0 ? 1 : (uint8_t)read_int("/sys/class/power_supply/AC/online", 0);
  st->BatteryLifePercent = level < 0 ? 100 : (uint8_t)level;
  st->BatteryFlag = st->BatteryLifePercent > 66 ? 1 : st->BatteryLifePercent > 33 ? 0 : 2;
  st->BatteryLifeTime = st->BatteryFullLifeTime = 0xFFFFFFFF;
  st->BackupBatteryLifePercent = 100;
  st->BackupBatteryLifeTime = st->BackupBatteryFullLifeTime = 0xFFFFFFFF;
  return 1;
}

int SetSystemPowerState(const char *state, int32_t flags, int32_t options)
{
  fprintf(stderr, "coredll: SetSystemPowerState(%s, 0x%x, 0x%x) recorded, not executed\n", state ? state : "null", flags, options);
  return 0;
}

BOOL SetLocalTime(const SYSTEMTIME *t)
{
  fprintf(stderr, "coredll: SetLocalTime(%04u-%02u-%02u %02u:%02u:%02u) recorded, not executed\n",
          t->wYear, t->wMonth, t->wDay, t->wHour, t->wMinute, t->wSecond);
  return 1;
}

BOOL SetSystemTime(const SYSTEMTIME *t) { return SetLocalTime(t); }

static unsigned idle_resets;
void SystemIdleTimerReset(void) { pthread_mutex_lock(&lock); idle_resets++; pthread_mutex_unlock(&lock); }

/* Named events: a handle is 1 + index into this table; the same name gives the same event. */
#define MAX_EVENTS 64
static struct { char name[128]; int refs, manual, state; } events[MAX_EVENTS];

intptr_t CreateEvent(void *attrs, BOOL manualReset, BOOL initialState, const char *name)
{
  int i, free_slot = -1;
  pthread_mutex_lock(&lock);
  for (i = 0; i < MAX_EVENTS; i++) {
    if (events[i].refs && name && !strcmp(events[i].name, name)) { events[i].refs++; pthread_mutex_unlock(&lock); return i + 1; }
    if (!events[i].refs && free_slot < 0) free_slot = i;
  }
  if (free_slot >= 0) {
    snprintf(events[free_slot].name, sizeof events[free_slot].name, "%s", name ? name : "");
    events[free_slot].refs = 1; events[free_slot].manual = manualReset; events[free_slot].state = initialState;
  }
  pthread_mutex_unlock(&lock);
  return free_slot + 1;
}

BOOL EventModify(intptr_t h, int func)
{
  BOOL ok = 0;
  pthread_mutex_lock(&lock);
  if (h > 0 && h <= MAX_EVENTS && events[h - 1].refs) {
    /* 1 = pulse (set, then released at once), 2 = reset, 3 = set */
    events[h - 1].state = func == 3;
    ok = func >= 1 && func <= 3;
  }
  pthread_mutex_unlock(&lock);
  return ok;
}

BOOL CloseHandle(intptr_t h)
{
  BOOL ok = 0;
  pthread_mutex_lock(&lock);
  if (h > 0 && h <= MAX_EVENTS && events[h - 1].refs) { events[h - 1].refs--; ok = 1; }
  pthread_mutex_unlock(&lock);
  return ok;
}

/* The card path of the device ("\Storage Card") is looked up on this machine's file system;
   a folder that does not exist counts as the nearest existing parent. */
BOOL GetDiskFreeSpaceEx(const char *dir, uint64_t *freeToCaller, uint64_t *total, uint64_t *totalFree)
{
  char path[1024];
  struct statvfs s;
  char *p;
  snprintf(path, sizeof path, "%s", dir && *dir ? dir : ".");
  for (p = path; *p; p++) if (*p == '\\') *p = '/';
  while (statvfs(path, &s) != 0) {
    p = strrchr(path, '/');
    if (!p) { strcpy(path, "."); continue; }
    if (p == path) { strcpy(path, "/"); continue; }
    *p = 0;
  }
  if (freeToCaller) *freeToCaller = (uint64_t)s.f_bavail * s.f_frsize;
  if (total) *total = (uint64_t)s.f_blocks * s.f_frsize;
  if (totalFree) *totalFree = (uint64_t)s.f_bfree * s.f_frsize;
  return 1;
}

/* OEM info in UTF-16, as the device's SystemParametersInfoW gives it. */
BOOL SystemParametersInfo(uint32_t action, uint32_t param, uint16_t *buf, uint32_t winIni)
{
  size_t i, n = strlen(OEM_INFO);
  if (action != SPI_GETOEMINFO || !buf || param <= n) return 0;
  for (i = 0; i <= n; i++) buf[i] = (uint16_t)OEM_INFO[i];
  return 1;
}

/* Message windows: a handle per window and one queue of posted messages, drained by the
   MessageWindow stand-in on the thread that created the window. */
#define MAX_WINDOWS 64
static int windows[MAX_WINDOWS];
typedef struct node { MSG msg; struct node *next; } node;
static node *head, *tail;

HWND CreateMessageWindow(void)
{
  int i;
  pthread_mutex_lock(&lock);
  for (i = 0; i < MAX_WINDOWS && windows[i]; i++) ;
  if (i < MAX_WINDOWS) windows[i] = 1;
  pthread_mutex_unlock(&lock);
  return i < MAX_WINDOWS ? 0x10000 + i : 0;
}

static int valid(HWND h) { return h >= 0x10000 && h < 0x10000 + MAX_WINDOWS && windows[h - 0x10000]; }

BOOL PostMessageW(HWND h, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
  node *n;
  pthread_mutex_lock(&lock);
  if (!valid(h) || !(n = calloc(1, sizeof *n))) { pthread_mutex_unlock(&lock); return 0; }
  n->msg.hwnd = h; n->msg.message = msg; n->msg.wParam = wParam; n->msg.lParam = lParam;
  if (tail) tail->next = n; else head = n;
  tail = n;
  pthread_mutex_unlock(&lock);
  return 1;
}

/* Only PM_REMOVE (1) is honoured beyond PM_NOREMOVE; a filter of 0,0 takes any message. */
BOOL PeekMessageW(MSG *out, HWND h, uint32_t min, uint32_t max, uint32_t remove)
{
  node *n, *prev = NULL;
  pthread_mutex_lock(&lock);
  for (n = head; n; prev = n, n = n->next)
    if ((!h || n->msg.hwnd == h) && ((!min && !max) || (n->msg.message >= min && n->msg.message <= max))) break;
  if (n) {
    *out = n->msg;
    if (remove & 1) {
      if (prev) prev->next = n->next; else head = n->next;
      if (tail == n) tail = prev;
      free(n);
    }
  }
  pthread_mutex_unlock(&lock);
  return n != NULL;
}

BOOL DestroyWindow(HWND h)
{
  node **pp, *n;
  pthread_mutex_lock(&lock);
  if (!valid(h)) { pthread_mutex_unlock(&lock); return 0; }
  windows[h - 0x10000] = 0;
  for (pp = &head, tail = NULL; (n = *pp); )
    if (n->msg.hwnd == h) { *pp = n->next; free(n); } else { tail = n; pp = &n->next; }
  pthread_mutex_unlock(&lock);
  return 1;
}
