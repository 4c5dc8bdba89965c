// Stand-in for the device SDK that comes with the hardware: LibPTZ.dll, the PTZ head with its IR
// and VIS cameras. Only what the program's jobs call; the state lives in the context that
// Device_Create returns.
#define _CRT_SECURE_NO_WARNINGS
#include "device.h"
#include <atomic>
#include <chrono>
#include <cmath>
#include <cstdio>
#include <mutex>
#include <string>
#include <thread>
#include <vector>

// C# delegates without a convention attribute: stdcall on 32-bit Windows
#if defined(_WIN32) && !defined(_WIN64)
#define FRAME_CALLBACK __stdcall
#else
#define FRAME_CALLBACK
#endif

namespace
{
    using Clock = std::chrono::steady_clock;

    // DeviceContextFlags.cs, PTZFlags.cs, Ctl.cs, EFileType.cs
    enum
    {
        IR_Login = 1, IR_Preview = 2, IR_Record = 4,
        VIS_Login = 256, VIS_Preview = 512,
        PTZFlags_All = 7,
        CtlType_ManualFFC = 32,
        EFileType_mp4 = 0, EFileType_stream = 1, EFileType_jpg = 2,
    };

    enum { Error_Param = -1, Error_NotLogin = -2, Error_NotPreview = -3, Error_File = -200 };

    enum
    {
        IRWidth = 384, IRHeight = 288, VISWidth = 1920, VISHeight = 1080,
        FrameRing = 4, FrameMs = 40, PresetCountMax = 500,
    };

    const double Pi = 3.14159265358979;

    struct DeviceFrame
    {
        uint16_t width;
        uint16_t height;
        int32_t pad;
        void* tempHead;
        void* temp;
        void* bmp;
    };

    typedef void(FRAME_CALLBACK* callback_onDeviceFrame)(int errorCode, DeviceFrame* frame, void* custom);

    struct DevicePreviewInfo
    {
        void* userData;
        int32_t ir_streamType;
        int32_t ir_pad;
        void* ir_hwnd;
        callback_onDeviceFrame ir_onFrame;
        int32_t vis_streamType;
        int32_t vis_pad;
        void* vis_hwnd;
        callback_onDeviceFrame vis_onFrame;
        uint16_t ir_width;
        uint16_t ir_height;
        uint16_t vis_width;
        uint16_t vis_height;
    };

    struct H264FrameHeaderV2
    {
        int32_t ShellTemp;
    };

    struct DeviceConfig
    {
        char ir_ip[128];
        char vis_ip[128];
        char vis_username[32];
        char vis_password[32];
        int32_t ptzconntype;
        int32_t timeout;
    };

    struct strech_control
    {
        uint8_t strech_type;
        float gain;
        uint8_t dde_level;
        uint8_t man_enable;
        int16_t man_temp0, man_temp1, ct_temp0, ct_temp1;
        uint8_t ct_type;
        int32_t ct_color0, ct_color1;
    };

    struct ImageConfig
    {
        uint8_t palette_type;
        strech_control sc;
    };

    struct Ctl
    {
        uint16_t Type;
    };

    struct Preset
    {
        char name[64];
        int32_t pan;
        int32_t tilt;
        int32_t zoom;
        uint8_t reserved[20];
    };
    static_assert(sizeof(Preset) == 96, "Preset");

    struct PresetConfig
    {
        Preset presetArray[PresetCountMax];
    };

    struct IRSlot
    {
        DeviceFrame frame;
        DataFrameHeader dfh;
        H264FrameHeaderV2 h264;
        std::vector<uint16_t> temp;
        std::vector<uint32_t> bmp;
    };

    struct VISSlot
    {
        DeviceFrame frame;
        std::vector<uint32_t> bmp;
    };

    // pan and tilt in 0.01 degrees, zoom, focus and iris in steps of 0..10000
    struct Position
    {
        double pan, tilt, zoom, focus, iris;
    };

    struct Context
    {
        std::mutex control;  // serializes starting and stopping the preview thread
        std::mutex lock;     // guards the rest
        int flags = 0;
        DeviceConfig deviceConfig{};
        ImageConfig imageConfig{};
        bool talking = false;
        bool light = false;
        bool wiper = false;

        DevicePreviewInfo preview{};
        std::thread thread;
        std::atomic<bool> running{ false };
        IRSlot ir[FrameRing];
        VISSlot vis[FrameRing];
        int irLatest = -1;
        FILE* record = nullptr;

        Position pos{};
        int moveAct = 0;
        int moveSpeed = 0;
        Clock::time_point moveStart;

        PresetConfig presets{};
        std::string presetFile;
    };

    double clamp(double v, double lo, double hi)
    {
        return v < lo ? lo : v > hi ? hi : v;
    }

    // EPtzAction 1..8: pan and tilt direction; 9..14: zoom, focus, iris
    void apply_motion(Context* c)
    {
        if (c->moveAct == 0)
            return;
        Clock::time_point now = Clock::now();
        // speed 1..64 is degrees a second
        double step = std::chrono::duration<double>(now - c->moveStart).count() * c->moveSpeed * 100;
        c->moveStart = now;
        static const int dir[9][2] = { { 0, 0 }, { 0, 1 }, { 0, -1 }, { -1, 0 }, { 1, 0 },
                                       { -1, 1 }, { 1, 1 }, { -1, -1 }, { 1, -1 } };
        Position& p = c->pos;
        int act = c->moveAct;
        if (act <= 8)
        {
            p.pan = std::fmod(p.pan + dir[act][0] * step, 36000.0);
            if (p.pan < 0)
                p.pan += 36000;
            p.tilt = clamp(p.tilt + dir[act][1] * step, -9000, 9000);
            return;
        }
        double* axis = act <= 10 ? &p.zoom : act <= 12 ? &p.focus : &p.iris;
        *axis = clamp(*axis + (act % 2 == 1 ? step : -step), 0, 10000);
    }

    int save_presets(Context* c)
    {
        if (c->presetFile.empty())
            return 0;
        FILE* f = fopen(c->presetFile.c_str(), "wb");
        if (!f)
            return Error_File;
        size_t n = fwrite(&c->presets, sizeof(PresetConfig), 1, f);
        fclose(f);
        return n == 1 ? 0 : Error_File;
    }

    // the current position into slot id, and into *preset when given
    int preset_set(Context* c, Preset* preset, int id)
    {
        if (id < 0 || id >= PresetCountMax)
            return Error_Param;
        apply_motion(c);
        Preset p = preset ? *preset : c->presets.presetArray[id];
        p.pan = (int32_t)std::lround(c->pos.pan);
        p.tilt = (int32_t)std::lround(c->pos.tilt);
        p.zoom = (int32_t)std::lround(c->pos.zoom);
        if (preset)
            *preset = p;
        c->presets.presetArray[id] = p;
        return save_presets(c);
    }

    int preset_goto(Context* c, int id)
    {
        if (id < 0 || id >= PresetCountMax)
            return Error_Param;
        const Preset& p = c->presets.presetArray[id];
        c->moveAct = 0;
        c->pos.pan = p.pan;
        c->pos.tilt = p.tilt;
        c->pos.zoom = p.zoom;
        return PTZFlags_All;
    }

    // black, red, yellow, white
    uint32_t heat(int i)
    {
        auto ramp = [](int v) { return (uint32_t)(v < 0 ? 0 : v > 255 ? 255 : v); };
        return ramp(3 * i) << 16 | ramp(3 * i - 256) << 8 | ramp(3 * i - 512);
    }

    // a field of 20 to 24 degrees, top to bottom, with a warm spot that circles in 12 seconds
    void make_ir(IRSlot& s, double t, uint16_t index, int streamType)
    {
        DataFrameHeader& h = s.dfh;
        h = DataFrameHeader{};
        h.Width = IRWidth;
        h.Height = IRHeight;
        h.DataType = 2;
        h.Index = index;
        h.Slope = 100;
        h.Offset = -2731;
        h.ShellTemp = (int32_t)(25000 + 500 * std::sin(t / 30));
        h.FPATemp = (int32_t)(30000 + 800 * std::sin(t / 20));
        h.Timestamp = std::chrono::duration_cast<std::chrono::milliseconds>(
            std::chrono::system_clock::now().time_since_epoch()).count();
        s.h264.ShellTemp = h.ShellTemp;

        double a = t * 2 * Pi / 12;
        double sx = IRWidth / 2.0 + IRWidth / 3.0 * std::cos(a);
        double sy = IRHeight / 2.0 + IRHeight / 3.0 * std::sin(a);
        uint16_t lo = 65535, hi = 0;
        for (int y = 0; y < IRHeight; y++)
        {
            for (int x = 0; x < IRWidth; x++)
            {
                double d2 = (x - sx) * (x - sx) + (y - sy) * (y - sy);
                double degrees = 20 + 4.0 * y / IRHeight + 18 * std::exp(-d2 / 800);
                uint16_t v = degrees_to_value(h, (float)degrees);
                s.temp[y * IRWidth + x] = v;
                lo = v < lo ? v : lo;
                hi = v > hi ? v : hi;
            }
        }
        int range = hi > lo ? hi - lo : 1;
        for (int i = 0; i < IRWidth * IRHeight; i++)
            s.bmp[i] = heat((s.temp[i] - lo) * 255 / range);
        s.frame = DeviceFrame{ IRWidth, IRHeight, 0, streamType == 2 ? (void*)&s.h264 : (void*)&s.dfh,
                               s.temp.data(), s.bmp.data() };
    }

    // colour bands that drift with the time
    void make_vis(VISSlot& s, double t)
    {
        int shift = (int)(t * 60);
        for (int y = 0; y < VISHeight; y++)
        {
            uint32_t* row = &s.bmp[(size_t)y * VISWidth];
            for (int x = 0; x < VISWidth; x++)
                row[x] = (uint32_t)((x + y - shift) >> 3 & 255) << 16 | (uint32_t)(y >> 2 & 255) << 8
                         | (uint32_t)((x + shift) >> 2 & 255);
        }
        s.frame = DeviceFrame{ VISWidth, VISHeight, 0, nullptr, nullptr, s.bmp.data() };
    }

    void preview_loop(Context* c)
    {
        Clock::time_point start = Clock::now(), next = start;
        uint16_t index = 0;
        for (int slot = 0; c->running; slot = (slot + 1) % FrameRing, index++)
        {
            double t = std::chrono::duration<double>(Clock::now() - start).count();
            IRSlot& ir = c->ir[slot];
            make_ir(ir, t, index, c->preview.ir_streamType);
            {
                std::lock_guard<std::mutex> g(c->lock);
                c->irLatest = slot;
                if (c->record)
                {
                    fwrite(&ir.dfh, sizeof(DataFrameHeader), 1, c->record);
                    fwrite(ir.temp.data(), sizeof(uint16_t), ir.temp.size(), c->record);
                }
            }
            if (c->preview.ir_onFrame)
                c->preview.ir_onFrame(0, &ir.frame, c->preview.userData);

            VISSlot& vis = c->vis[slot];
            make_vis(vis, t);
            if (c->preview.vis_onFrame)
                c->preview.vis_onFrame(0, &vis.frame, c->preview.userData);

            next += std::chrono::milliseconds(FrameMs);
            std::this_thread::sleep_until(next);
        }
    }

    void end_record(Context* c)
    {
        if (c->record)
            fclose(c->record);
        c->record = nullptr;
        c->flags &= ~IR_Record;
    }

    // called with c->control held
    void stop_preview(Context* c)
    {
        c->running = false;
        if (c->thread.joinable())
            c->thread.join();
        std::lock_guard<std::mutex> g(c->lock);
        end_record(c);
        c->irLatest = -1;
        c->flags &= ~(IR_Preview | VIS_Preview);
    }

    void put_le(uint8_t* p, uint32_t v, int bytes)
    {
        for (int i = 0; i < bytes; i++)
            p[i] = (uint8_t)(v >> (8 * i));
    }

    // a top-down 32-bit BMP
    bool write_bmp(const std::string& fn, const std::vector<uint32_t>& px, int w, int h)
    {
        FILE* f = fopen(fn.c_str(), "wb");
        if (!f)
            return false;
        uint8_t hdr[54] = { 'B', 'M' };
        uint32_t imageSize = (uint32_t)px.size() * 4;
        put_le(hdr + 2, 54 + imageSize, 4);
        put_le(hdr + 10, 54, 4);
        put_le(hdr + 14, 40, 4);
        put_le(hdr + 18, (uint32_t)w, 4);
        put_le(hdr + 22, (uint32_t)-h, 4);
        put_le(hdr + 26, 1, 2);
        put_le(hdr + 28, 32, 2);
        put_le(hdr + 34, imageSize, 4);
        bool ok = fwrite(hdr, sizeof hdr, 1, f) == 1 && fwrite(px.data(), 4, px.size(), f) == px.size();
        fclose(f);
        return ok;
    }
}

DEVICE_API int Device_InitSDK()
{
    return 0;
}

DEVICE_API void Device_FreeSDK()
{
}

DEVICE_API Context* Device_Create()
{
    return new Context();
}

DEVICE_API void Device_Free(Context** pp)
{
    if (!pp || !*pp)
        return;
    {
        std::lock_guard<std::mutex> g((*pp)->control);
        stop_preview(*pp);
    }
    delete *pp;
    *pp = nullptr;
}

DEVICE_API int Device_SetDeviceConfig(Context* c, const DeviceConfig* config)
{
    if (!c || !config)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    c->deviceConfig = *config;
    return 0;
}

DEVICE_API int Device_IRSetImageConfig(Context* c, const ImageConfig* config)
{
    if (!c || !config)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    c->imageConfig = *config;
    return 0;
}

DEVICE_API int Device_Login(Context* c)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    c->flags |= IR_Login | VIS_Login;
    return c->flags;
}

DEVICE_API int Device_Logout(Context* c)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> gc(c->control);
    stop_preview(c);
    std::lock_guard<std::mutex> g(c->lock);
    c->talking = false;
    c->flags = 0;
    return c->flags;
}

DEVICE_API int Device_StartPreview(Context* c, DevicePreviewInfo* info)
{
    if (!c || !info)
        return Error_Param;
    std::lock_guard<std::mutex> gc(c->control);
    stop_preview(c);
    std::lock_guard<std::mutex> g(c->lock);
    if ((c->flags & (IR_Login | VIS_Login)) != (IR_Login | VIS_Login))
        return Error_NotLogin;
    c->preview = *info;
    info->ir_width = IRWidth;
    info->ir_height = IRHeight;
    info->vis_width = VISWidth;
    info->vis_height = VISHeight;
    for (int i = 0; i < FrameRing; i++)
    {
        c->ir[i].temp.resize(IRWidth * IRHeight);
        c->ir[i].bmp.resize(IRWidth * IRHeight);
        c->vis[i].bmp.resize((size_t)VISWidth * VISHeight);
    }
    c->running = true;
    c->thread = std::thread(preview_loop, c);
    c->flags |= IR_Preview | VIS_Preview;
    return c->flags;
}

DEVICE_API int Device_StopPreview(Context* c)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> gc(c->control);
    stop_preview(c);
    std::lock_guard<std::mutex> g(c->lock);
    return c->flags;
}

DEVICE_API int Device_BeginSave(Context* c, const char* fn, int ft)
{
    if (!c || !fn)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    if (!(c->flags & IR_Preview) || c->irLatest < 0)
        return Error_NotPreview;
    if (ft == EFileType_jpg)
    {
        if (!write_bmp(std::string(fn) + ".bmp", c->ir[c->irLatest].bmp, IRWidth, IRHeight))
            return Error_File;
        return c->flags;
    }
    if (ft != EFileType_mp4 && ft != EFileType_stream)
        return Error_Param;
    end_record(c);
    c->record = fopen((std::string(fn) + ".raw").c_str(), "wb");
    if (!c->record)
        return Error_File;
    c->flags |= IR_Record;
    return c->flags;
}

DEVICE_API int Device_EndSave(Context* c)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    end_record(c);
    return c->flags;
}

DEVICE_API int Device_IRSendControl(Context* c, const Ctl* ctl)
{
    if (!c || !ctl)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    if (!(c->flags & IR_Login))
        return Error_NotLogin;
    return ctl->Type == CtlType_ManualFFC ? 0 : Error_Param;
}

DEVICE_API int Device_VISVoiceTalkStart(Context* c)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    if (!(c->flags & VIS_Login))
        return Error_NotLogin;
    c->talking = true;
    return 0;
}

DEVICE_API int Device_VISVoiceTalkStop(Context* c)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    if (!(c->flags & VIS_Login))
        return Error_NotLogin;
    c->talking = false;
    return 0;
}

DEVICE_API int Device_PTZControlStart(Context* c, int act, int arg)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    if (act >= 1 && act <= 14)
    {
        apply_motion(c);
        c->moveAct = act;
        c->moveSpeed = arg < 1 ? 1 : arg > 64 ? 64 : arg;
        c->moveStart = Clock::now();
        return 0;
    }
    switch (act)
    {
    case 15:
        return preset_set(c, nullptr, arg);
    case 16:
        if (arg < 0 || arg >= PresetCountMax)
            return Error_Param;
        c->presets.presetArray[arg] = Preset{};
        return save_presets(c);
    case 17:
        return preset_goto(c, arg) < 0 ? Error_Param : 0;
    case 20:
    case 21:
        c->light = act == 20;
        return 0;
    case 22:
    case 23:
        c->wiper = act == 22;
        return 0;
    default:
        return Error_Param;
    }
}

DEVICE_API int Device_PTZControlStop(Context* c, int /*act*/, int /*arg*/)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    apply_motion(c);
    c->moveAct = 0;
    return 0;
}

DEVICE_API int Device_PTZW4R4(Context* c, int w, int* r)
{
    if (!c || !r)
        return Error_Param;
    *r = w;
    return 0;
}

DEVICE_API int Device_SetPTZ(Context* c, int pan, int tilt, int zoom)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    c->moveAct = 0;
    c->pos.pan = std::fmod(std::fmod((double)pan, 36000.0) + 36000.0, 36000.0);
    c->pos.tilt = clamp(tilt, -9000, 9000);
    c->pos.zoom = clamp(zoom, 0, 10000);
    return 0;
}

DEVICE_API int Device_GetPTZ(Context* c, int* pan, int* tilt, int* zoom)
{
    if (!c || !pan || !tilt || !zoom)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    apply_motion(c);
    *pan = (int)std::lround(c->pos.pan);
    *tilt = (int)std::lround(c->pos.tilt);
    *zoom = (int)std::lround(c->pos.zoom);
    return PTZFlags_All;
}

// Reads the 500-slot file, or creates it empty, and hands back the context's copy.
DEVICE_API int Device_PresetOpenConfig(Context* c, const char* fn, PresetConfig** config)
{
    if (!c || !fn || !config)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    c->presetFile = fn;
    FILE* f = fopen(fn, "rb");
    bool loaded = f && fread(&c->presets, sizeof(PresetConfig), 1, f) == 1;
    if (f)
        fclose(f);
    if (!loaded)
    {
        c->presets = PresetConfig{};
        int ret = save_presets(c);
        if (ret < 0)
            return ret;
    }
    *config = &c->presets;
    return 0;
}

DEVICE_API void Device_PresetCloseConfig(Context* c)
{
    if (!c)
        return;
    std::lock_guard<std::mutex> g(c->lock);
    save_presets(c);
    c->presetFile.clear();
}

DEVICE_API int Device_PresetSave(Context* c, Preset* preset, int presetId)
{
    if (!c || !preset)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    return preset_set(c, preset, presetId);
}

DEVICE_API int Device_PresetGoto(Context* c, int presetId)
{
    if (!c)
        return Error_Param;
    std::lock_guard<std::mutex> g(c->lock);
    return preset_goto(c, presetId);
}
