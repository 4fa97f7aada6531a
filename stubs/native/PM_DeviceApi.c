/* Stand-in for the PointMobile PM_DeviceApi.dll: answers the device serial number; every other
   query reports "not supported". */
#include <stdio.h>
#include <stdint.h>

typedef int BOOL;
#define DEVICE_INFO_SERIAL_NUMBER 0x00030004
static const char *SERIAL = "PM60123456789";
static int initialized;

BOOL DeviceApiInit(void) { initialized = 1; return 1; }
BOOL DeviceApiDeinit(void) { initialized = 0; return 1; }
BOOL DeviceApiSet(uint32_t index, void *buf, uint32_t size, uint32_t n) { return 0; }

BOOL DeviceApiGet(uint32_t index, void *buf, uint32_t size, uint32_t n, uint32_t *pn)
{
  if (!initialized || index != DEVICE_INFO_SERIAL_NUMBER || !buf || !size) return 0;
  snprintf((char *)buf, size, "%s", SERIAL);
  return 1;
}
