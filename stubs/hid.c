/* Stand-in for Windows' hid.dll, setupapi.dll and kernel32.dll (CreateFile, CloseHandle), and for
   the Caldanex RFID reader behind them, so that RFID_SetupTools runs under Mono on Linux.
   Mono loads it as libhid.so and as libsetupapi.so (the same file); CreateFile and CloseHandle,
   imported from kernel32.dll, are found among the symbols of the libraries it has loaded.
   The USB devices attached are read from the file that RFID_USB_DEVICES names, one a line:
   DeviceID, Caption and, for the reader only, its state file (relative to the list's folder),
   separated by tabs. Each device listed is one HID interface. The reader's state file holds its
   8 configuration bytes in hex. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;
typedef struct __attribute__((packed)) {
    uint32_t cbSize;
    GUID InterfaceClassGuid;
    uint32_t Flags, Reserved;
} SP_DEVICE_INTERFACE_DATA;

#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)
#define MAX_DEVICES 16
#define READ_CONFIGURATION 0xB3
#define WRITE_CONFIGURATION 0xB2

static const GUID HidGuid = { 0x4d1e55b2, 0xf16f, 0x11cf, { 0x88, 0xcb, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 } };
static char paths[MAX_DEVICES][256];  /* each device's HID device path */
static char states[MAX_DEVICES][512]; /* the reader's state file; empty for any other device */
static int devices;
static int pending_read = -1;         /* the device whose configuration the next GetFeature returns */

static void load_devices(void)
{
    const char *list = getenv("RFID_USB_DEVICES");
    const char *slash = list ? strrchr(list, '/') : NULL;
    FILE *f = list ? fopen(list, "r") : NULL;
    char line[1024];

    devices = 0;
    while (f && devices < MAX_DEVICES && fgets(line, sizeof line, f)) {
        char *id = strtok(line, "\t\r\n"), *caption = strtok(NULL, "\t\r\n"), *state = strtok(NULL, "\t\r\n");
        char *bus = id ? strchr(id, '\\') : NULL, *instance = bus ? strchr(bus + 1, '\\') : NULL;
        if (id == NULL || id[0] == '#' || caption == NULL || instance == NULL) continue;

        *instance++ = '\0';
        snprintf(paths[devices], sizeof paths[devices], "\\\\?\\hid#%s#%s#{4d1e55b2-f16f-11cf-88cb-001111000030}", bus + 1, instance);
        for (char *c = paths[devices]; *c; c++) *c = tolower((unsigned char)*c);
        states[devices][0] = '\0';
        if (state && state[0] == '/')
            snprintf(states[devices], sizeof states[devices], "%s", state);
        else if (state)
            snprintf(states[devices], sizeof states[devices], "%.*s%s", slash ? (int)(slash - list + 1) : 0, list, state);
        devices++;
    }
    if (f) fclose(f);
}

static int reader_of(void *handle)
{
    intptr_t device = (intptr_t)handle - 1;
    return device >= 0 && device < devices && states[device][0] ? (int)device : -1;
}

static int read_state(int device, uint8_t bytes[8])
{
    FILE *f = fopen(states[device], "r");
    unsigned value;
    int n = 0;
    while (f && n < 8 && fscanf(f, "%x", &value) == 1) bytes[n++] = (uint8_t)value;
    if (f) fclose(f);
    return n == 8;
}

static int write_state(int device, const uint8_t bytes[8])
{
    FILE *f = fopen(states[device], "w");
    if (f == NULL) return 0;
    for (int i = 0; i < 8; i++) fprintf(f, i < 7 ? "%02X " : "%02X\n", bytes[i]);
    return fclose(f) == 0;
}

void HidD_GetHidGuid(GUID *guid) { *guid = HidGuid; }

void *SetupDiGetClassDevs(GUID *guid, uint32_t enumerator, void *parent, uint32_t flags)
{
    load_devices();
    return (void *)1;
}

int SetupDiEnumDeviceInterfaces(void *set, void *info, GUID *guid, uint32_t index, SP_DEVICE_INTERFACE_DATA *data)
{
    if (index >= (uint32_t)devices) return 0;
    data->InterfaceClassGuid = *guid;
    data->Flags = 1; /* SPINT_ACTIVE */
    data->Reserved = index;
    return 1;
}

int SetupDiGetDeviceInterfaceDetail(void *set, SP_DEVICE_INTERFACE_DATA *data, void *detail, uint32_t size, int32_t *required, void *info)
{
    if (data->Reserved >= (uint32_t)devices) return 0;
    const char *path = paths[data->Reserved];
    *required = (int32_t)(4 + strlen(path) + 1);
    if (detail == NULL || size < (uint32_t)*required) return 0;
    strcpy((char *)detail + 4, path);
    return 1;
}

int SetupDiDestroyDeviceInfoList(void *set) { return 1; }

/* Opens a device path that the last SetupDiGetClassDevs listed. */
void *CreateFile(const char *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *template)
{
    for (int device = 0; device < devices; device++)
        if (strcasecmp(name, paths[device]) == 0) return (void *)(intptr_t)(device + 1);
    return INVALID_HANDLE_VALUE;
}

int CloseHandle(void *handle) { return 1; }

/* The reader's feature reports: byte 1 is the command; a write carries the 8 bytes from byte 2. */
int HidD_SetFeature(void *handle, uint8_t *report, uint32_t length)
{
    int device = reader_of(handle);
    uint8_t bytes[8];

    if (device < 0) return 0;
    if (report[1] == READ_CONFIGURATION) {
        pending_read = device;
        return 1;
    }
    if (report[1] != WRITE_CONFIGURATION || !read_state(device, bytes)) return 0;
    memcpy(bytes, report + 2, 7);
    if (report[9] != 0) bytes[7] = report[9]; /* the firmware keeps its version when 0 is written */
    return write_state(device, bytes);
}

int HidD_GetFeature(void *handle, uint8_t *report, uint32_t length)
{
    int device = reader_of(handle);
    if (device < 0 || device != pending_read || !read_state(device, report + 1)) return 0;
    pending_read = -1;
    return 1;
}
