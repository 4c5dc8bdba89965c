// Stand-in for the device SDK that comes with the hardware: QuarerenSDK.dll, the IR camera's
// measurement on a temperature frame and its discovery. Only what the program's jobs call.
#include "device.h"
#include <cstdlib>
#include <cstring>

namespace
{
    enum { MeasureType_Point = 0, XYDataCount = 32 };

    struct xxxmeasure
    {
        uint8_t measuretype;
        uint16_t xydata[XYDataCount];  // point: x, y, radius
    };

    struct xxxresult
    {
        float max;  // degrees
        float avg;
        uint16_t maxX;
        uint16_t maxY;
    };

    struct DiscoverCameraResp2
    {
        char CameraId[32];
        uint32_t CameraIp;  // network byte order
        DiscoverCameraResp2* pNext;
    };

    // max, where it lies, and the average over the pixels of [x0, x1] x [y0, y1] within radius
    // r of (cx, cy); r < 0 takes the whole rectangle
    int measure(const DataFrameHeader* dfh, const uint16_t* dfd, int x0, int y0, int x1, int y1,
                int cx, int cy, int r, xxxresult* result)
    {
        double sum = 0;
        int count = 0;
        uint16_t maxValue = 0;
        for (int y = y0; y <= y1; y++)
        {
            for (int x = x0; x <= x1; x++)
            {
                if (r >= 0 && (x - cx) * (x - cx) + (y - cy) * (y - cy) > r * r)
                    continue;
                uint16_t v = dfd[y * dfh->Width + x];
                if (count == 0 || v > maxValue)
                {
                    maxValue = v;
                    result->maxX = (uint16_t)x;
                    result->maxY = (uint16_t)y;
                }
                sum += v;
                count++;
            }
        }
        if (count == 0)
            return -1;
        result->max = value_to_degrees(*dfh, maxValue);
        result->avg = value_to_degrees(*dfh, sum / count);
        return 0;
    }
}

DEVICE_API int mtGetResult_GMO(const DataFrameHeader* dfh, const uint16_t* dfd, xxxresult* result)
{
    if (!dfh || !dfd || !result || dfh->Width == 0 || dfh->Height == 0)
        return -1;
    return measure(dfh, dfd, 0, 0, dfh->Width - 1, dfh->Height - 1, 0, 0, -1, result);
}

DEVICE_API int mtGetResult(const DataFrameHeader* dfh, const uint16_t* dfd, const xxxmeasure* mea,
                           xxxresult* result)
{
    if (!dfh || !dfd || !mea || !result || mea->measuretype != MeasureType_Point)
        return -1;
    int x = mea->xydata[0], y = mea->xydata[1], r = mea->xydata[2];
    if (x >= dfh->Width || y >= dfh->Height)
        return -1;
    int x0 = x - r < 0 ? 0 : x - r, y0 = y - r < 0 ? 0 : y - r;
    int x1 = x + r >= dfh->Width ? dfh->Width - 1 : x + r;
    int y1 = y + r >= dfh->Height ? dfh->Height - 1 : y + r;
    return measure(dfh, dfd, x0, y0, x1, y1, x, y, r, result);
}

// The stand-in's own IR camera, at 127.0.0.1.
DEVICE_API DiscoverCameraResp2* Quareren_DiscoverCameras2(int /*timeout*/)
{
    auto* resp = (DiscoverCameraResp2*)calloc(1, sizeof(DiscoverCameraResp2));
    if (!resp)
        return nullptr;
    strcpy(resp->CameraId, "STANDIN-IR-0001");
    const uint8_t ip[4] = { 127, 0, 0, 1 };
    memcpy(&resp->CameraIp, ip, sizeof ip);
    return resp;
}

DEVICE_API void Quareren_FreeDiscoverCameras2(DiscoverCameraResp2** pp)
{
    if (!pp)
        return;
    while (*pp)
    {
        DiscoverCameraResp2* next = (*pp)->pNext;
        free(*pp);
        *pp = next;
    }
}
