// Stand-in for the device SDK that comes with the hardware: what LibPTZ.dll and QuarerenSDK.dll
// share. The layouts are those of the C# structs in src/SDKDef.
#pragma once
#include <cstdint>

#ifdef _WIN32
#define DEVICE_API extern "C" __declspec(dllexport)
#else
#define DEVICE_API extern "C" __attribute__((visibility("default")))
#endif

// DataFrameHeader.cs
struct DataFrameHeader
{
    uint16_t Width;
    uint16_t Height;
    uint32_t ComSize;
    uint8_t DataType;
    uint8_t ComType;
    uint16_t Index;
    uint16_t Slope;  // a value v is v * Slope / 10000 + Offset / 10 degrees
    int16_t Offset;
    int32_t FPATemp;  // 0.001 degrees
    int32_t ShellTemp;
    uint8_t Fixed;
    uint8_t GpioInput0;
    uint8_t GpioInput1;
    uint8_t pad1;
    int32_t pad2;
    int64_t Timestamp;
    int32_t c1CaliTemp;
    int32_t c1ShellTemp;
    int32_t c1ShellTempDelta;
    uint8_t reserved[76];
};
static_assert(sizeof(DataFrameHeader) == 128, "DataFrameHeader");

inline float value_to_degrees(const DataFrameHeader& h, double v)
{
    return (float)(v * h.Slope / 10000.0 + h.Offset / 10.0);
}

inline uint16_t degrees_to_value(const DataFrameHeader& h, float degrees)
{
    float v = (degrees - h.Offset / 10.0f) * 10000.0f / h.Slope + 0.5f;
    return v < 0 ? 0 : v > 65535 ? 65535 : (uint16_t)v;
}
