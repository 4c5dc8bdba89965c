// Stand-in for the device SDK that comes with the hardware: LibHK.dll, the VIS camera's library.
// Only its discovery, which lists the stand-in's VIS camera at 127.0.0.1.
#include "device.h"
#include <cstring>

// Writes the paths of the cameras found, one a line, into buffer; returns the bytes written.
DEVICE_API int HK_DiscoverDevices(char* buffer, int bufferSize)
{
    const char paths[] = "127.0.0.1\n";
    int size = (int)strlen(paths);
    if (!buffer || bufferSize < size)
        return -1;
    memcpy(buffer, paths, size);
    return size;
}
