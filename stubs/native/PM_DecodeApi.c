/* Stand-in for the PointMobile PM_DecodeApi.dll scan engine. Decodes come from a loopback source:
   the library listens on TCP 127.0.0.1:$PM_SCAN_PORT (default 7777) and each received line is one
   decode ("PDF417:" in front marks a PDF417 payload, anything else is a CODE128 read). Each decode
   is posted as WM_DECODE_DONE to the result target window through libcoredll. */
#include <stdio.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <pthread.h>
#include <arpa/inet.h>
#include <sys/socket.h>

typedef int BOOL;
typedef intptr_t HWND;
extern BOOL PostMessageW(HWND h, uint32_t msg, intptr_t wParam, intptr_t lParam);

#define MAX_PATH 260
#define WM_DECODE_DONE 31607
#define SYM_CODE128 13
#define SYM_PDF417 45
#define MODULE_TYPE_N5600 11
#define INFO_MODULE_TYPE 0x00020001
#define INFO_SUPPORT_2D 0x00020005
#define CONFIG_RESULT_TARGET 0x00030004
#define CONFIG_RESULT_TYPE 0x00030005
#define CONFIG_RESULT 0x00030007

/* DECODE_RESULT as DecodeApi.net marshals it on Mono (sequential, ANSI strings and chars). */
typedef struct {
  char wcsDecodeValue[MAX_PATH];
  char wcsSymName[MAX_PATH];
  char wcSymId;
  uint32_t dwSymType;
  char wcLetter, wcModifier;
  uint32_t dwDecodeLength;
  char wcsDecodeValueEx[MAX_PATH * 15];
  uint32_t dwDecodeTimeMillisecond;
} DECODE_RESULT;

typedef struct result { DECODE_RESULT r; struct result *next; } result;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static result *head, *tail;
static int listen_fd = -1;
static HWND target;
static uint32_t result_type = 2;
static struct { uint32_t index, value; } settings[64];
static int nsettings;

static void decoded(const char *line)
{
  result *n = calloc(1, sizeof *n);
  int pdf = !strncmp(line, "PDF417:", 7);
  HWND h;
  if (!n) return;
  if (pdf) line += 7;
  n->r.dwSymType = pdf ? SYM_PDF417 : SYM_CODE128;
  strcpy(n->r.wcsSymName, pdf ? "PDF417" : "CODE128");
  snprintf(n->r.wcsDecodeValue, MAX_PATH, "%.*s", MAX_PATH - 1, line);
  snprintf(n->r.wcsDecodeValueEx, MAX_PATH * 15, "%.*s", MAX_PATH * 15 - 1, line);
  n->r.dwDecodeLength = (uint32_t)strlen(n->r.wcsDecodeValueEx);
  pthread_mutex_lock(&lock);
  h = result_type == 0 ? target : 0;
  if (h) { if (tail) tail->next = n; else head = n; tail = n; }
  pthread_mutex_unlock(&lock);
  if (!h) { free(n); return; }
  PostMessageW(h, WM_DECODE_DONE, 0, 0);
}

static void *client(void *arg)
{
  int fd = (int)(intptr_t)arg;
  char buf[MAX_PATH * 15 + 16];
  size_t len = 0;
  ssize_t got;
  while ((got = recv(fd, buf + len, sizeof buf - 1 - len, 0)) > 0) {
    char *start = buf, *nl;
    len += (size_t)got;
    buf[len] = 0;
    while ((nl = memchr(start, '\n', len - (size_t)(start - buf)))) {
      *nl = 0;
      if (nl > start && nl[-1] == '\r') nl[-1] = 0;
      if (*start) decoded(start);
      start = nl + 1;
    }
    len -= (size_t)(start - buf);
    memmove(buf, start, len);
    if (len == sizeof buf - 1) len = 0; /* an over-long line is dropped */
  }
  close(fd);
  return NULL;
}

static void *listener(void *arg)
{
  int fd, lfd = (int)(intptr_t)arg;
  /* One source at a time, so decodes keep the order in which they were sent, as trigger pulls do. */
  while ((fd = accept(lfd, NULL, NULL)) >= 0)
    client((void *)(intptr_t)fd);
  return NULL;
}

BOOL DecodeApiInit(void)
{
  struct sockaddr_in a;
  const char *port = getenv("PM_SCAN_PORT");
  int one = 1, fd;
  pthread_t t;
  pthread_mutex_lock(&lock);
  if (listen_fd >= 0) { pthread_mutex_unlock(&lock); return 1; }
  memset(&a, 0, sizeof a);
  a.sin_family = AF_INET;
  a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
  a.sin_port = htons((uint16_t)(port && *port ? atoi(port) : 7777));
  fd = socket(AF_INET, SOCK_STREAM, 0);
  setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
  if (fd < 0 || bind(fd, (struct sockaddr *)&a, sizeof a) || listen(fd, 8)
      || pthread_create(&t, NULL, listener, (void *)(intptr_t)fd)) {
    fprintf(stderr, "PM_DecodeApi: cannot listen on 127.0.0.1:%u\n", ntohs(a.sin_port));
    if (fd >= 0) close(fd);
    pthread_mutex_unlock(&lock);
    return 0;
  }
  pthread_detach(t);
  listen_fd = fd;
  pthread_mutex_unlock(&lock);
  return 1;
}

BOOL DecodeApiDeinit(void)
{
  result *n;
  pthread_mutex_lock(&lock);
  if (listen_fd >= 0) { shutdown(listen_fd, SHUT_RDWR); close(listen_fd); listen_fd = -1; }
  target = 0;
  while ((n = head)) { head = n->next; free(n); }
  tail = NULL;
  pthread_mutex_unlock(&lock);
  return 1;
}

uint32_t DecodeApiSet(uint32_t index, void *buf, uint32_t size, uint32_t number)
{
  int i;
  pthread_mutex_lock(&lock);
  if (index == CONFIG_RESULT_TARGET) target = (HWND)number;
  else if (index == CONFIG_RESULT_TYPE) result_type = number;
  else {
    for (i = 0; i < nsettings && settings[i].index != index; i++) ;
    if (i < 64) { settings[i].index = index; settings[i].value = number; if (i == nsettings) nsettings++; }
  }
  pthread_mutex_unlock(&lock);
  return 1;
}

uint32_t DecodeApiGet(uint32_t index, void *buf, uint32_t size, uint32_t number, uint32_t *pnum)
{
  uint32_t ok = 1, v = 0;
  int i;
  result *n = NULL;
  pthread_mutex_lock(&lock);
  switch (index) {
  case INFO_MODULE_TYPE: v = MODULE_TYPE_N5600; break;
  case INFO_SUPPORT_2D: v = 1; break;
  case CONFIG_RESULT_TARGET: v = (uint32_t)target; break;
  case CONFIG_RESULT_TYPE: v = result_type; break;
  case CONFIG_RESULT:
    if (!buf || size < sizeof(DECODE_RESULT) || !(n = head)) { ok = 0; break; }
    head = n->next;
    if (!head) tail = NULL;
    memcpy(buf, &n->r, sizeof n->r);
    free(n);
    break;
  default:
    for (i = 0; i < nsettings && settings[i].index != index; i++) ;
    if (i < nsettings) v = settings[i].value; else ok = 0;
  }
  pthread_mutex_unlock(&lock);
  if (ok && pnum && index != CONFIG_RESULT) *pnum = v;
  return ok;
}
