/*
 * Wraps device, image, visible-light, preset and test settings as bindable models for a property
 * grid. Each class keeps raw structs from LanteRel.SDKDef, or private fields, and exposes them as
 * properties. Most setters drop unchanged or out-of-range values, write the stored field, then
 * raise OnPropertyChanged from BaseModel. Bin2Cls and Ptr2Cls load a whole struct at once, either
 * from a managed value or from unmanaged memory. The accessors do unit conversions, such as tenths
 * of a degree, so the struct keeps the raw encoding.
 */
using MVVM;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using LanteRel.SDKDef;

namespace LanteRel.CoreDef
{
    //设备参数

    public class ClsDeviceConfig : BaseModel
    {
        /// <summary>
        /// Backing struct that every property reads and writes directly, so the grid shows whatever
        /// Bin2Cls or Ptr2Cls last loaded here.
        /// </summary>
        internal DeviceConfig _bin;

        [PropertyOrder(0), DisplayName("红外IP"), Description()]
        public string ir_ip
        {
            set
            {
                // Returning early on an equal value skips the change notification, so an unchanged
                // value triggers no redundant grid refresh.
                if (value == _bin.ir_ip) return;
                _bin.ir_ip = value;
                OnPropertyChanged("ir_ip");
            }

            get => _bin.ir_ip;
        }

        [PropertyOrder(1), DisplayName("可见光IP"), Description()]
        public string vis_ip
        {
            set
            {
                if (value == _bin.vis_ip) return;
                _bin.vis_ip = value;
                OnPropertyChanged("vis_ip");
            }

            get => _bin.vis_ip;
        }

        [PropertyOrder(2), DisplayName("可见光用户名"), Description()]
        public string vis_username
        {
            set
            {
                if (value == _bin.vis_username) return;
                _bin.vis_username = value;
                OnPropertyChanged("vis_username");
            }

            get => _bin.vis_username;
        }

        [PropertyOrder(3), DisplayName("可见光密码"), Description()]
        public string vis_password
        {
            set
            {
                if (value == _bin.vis_password) return;
                _bin.vis_password = value;
                OnPropertyChanged("vis_password");
            }

            get => _bin.vis_password;
        }

        [PropertyOrder(4), DisplayName("云台连接方式"), Description()]
        public EPtzConnType ptzconntype
        {
            set
            {
                // The struct stores the enum as an int, so the comparison is done after the cast.
                // The getter casts back, so an int with no matching member comes out as an unnamed
                // enum value.
                int v= (int)value;
                if (v == _bin.ptzconntype) return;
                _bin.ptzconntype = v;
                OnPropertyChanged("ptzconntype");
            }

            get =>(EPtzConnType) _bin.ptzconntype;
        }

        [PropertyOrder(5), DisplayName("云台控制超时(毫秒)"), Description()]
        public int timeout
        {
            set
            {
                if (value == _bin.timeout) return;
                _bin.timeout = value;
                OnPropertyChanged("timeout");
            }

            get => _bin.timeout;
        }

        /// <summary>
        /// Replaces the backing struct but raises no PropertyChanged, so bound views must be
        /// refreshed separately after loading.
        /// </summary>
        public void Bin2Cls(ref DeviceConfig bin)
        {
            _bin = bin;
        }

        public void Ptr2Cls(System.IntPtr ptr)
        {
            // Marshal.PtrToStructure builds a new managed value from the memory at ptr, which must
            // hold a DeviceConfig layout. Later setter changes only touch this managed value, not
            // the memory at ptr.
            _bin = Marshal.PtrToStructure<DeviceConfig>(ptr);
        }
    }

    [CategoryOrder("图像", 1), CategoryOrder("温宽调节", 2), CategoryOrder("温度标记", 3)]
    public class ClsImageConfig : BaseModel
    {
        /// <summary>
        /// Raw image settings. The palette is a byte at the top level, and the stretch and
        /// color-temperature fields live in the nested sc member.
        /// </summary>
        internal ImageConfig _bin;

        /// <summary>
        /// Cached Color forms of the two marker colors, which the struct stores as ints. They are
        /// only in sync after Bin2Cls or Ptr2Cls, or after the color setters.
        /// </summary>
        Color _ctColor0;
        Color _ctColor1;

        [Category("图像"), PropertyOrder(0), DisplayName("调色板"), Description()]
        public xxxpalette Image_PaletteType
        {
            set
            {
                // The palette is stored as a byte, so the comparison and the write both use the
                // cast value.
                byte val = (byte)value;
                if (val == _bin.palette_type) return;
                _bin.palette_type = val;
                OnPropertyChanged("Image_PaletteType");
            }

            get => (xxxpalette)_bin.palette_type;
        }

        [Category("图像"), PropertyOrder(1), DisplayName("算法类型"), Description()]
        public strech_type Image_StrechType
        {
            set
            {
                if (value == _bin.sc.strech_type) return;
                _bin.sc.strech_type = value;
                OnPropertyChanged("Image_StrechType");
            }

            get => _bin.sc.strech_type;
        }

        [Category("图像"), PropertyOrder(2), DisplayName("增益"), Description("取值范围[0.1, 10]; 增益越大, 细节越多, 噪点越大")]
        public float Image_Gain
        {
            set
            {
                if (value == _bin.sc.gain) return;
                // The open bounds 0.09 and 10.01 let the documented ends 0.1 and 10 through. A
                // value outside them, such as 10.5, is dropped silently and the grid keeps the old
                // gain.
                if (!(value > 0.09 && value < 10.01)) return;
                _bin.sc.gain = value;
                OnPropertyChanged("Image_Gain");
            }

            get => _bin.sc.gain;
        }

        [Category("图像"), PropertyOrder(3), DisplayName("DDE等级"), Description("取值范围[0, 8], 0代表关闭; 凸显细节, 失去温度与灰度的单调关系")]
        public byte Image_DDELevel
        {
            set
            {
                if (value == _bin.sc.dde_level) return;
                // Only levels 0 to 8 are stored, where 0 means the feature is off per the
                // description. A value such as 9 is ignored.
                if (value < 0 || value > 8) return;
                _bin.sc.dde_level = value;
                OnPropertyChanged("Image_DDELevel");
            }

            get => _bin.sc.dde_level;
        }

        [Category("温宽调节"), PropertyOrder(0), DisplayName("调节开关"), Description("单位: ℃")]
        public bool Image_ManEnable
        {
            set
            {
                // The bool is stored as the byte 1 or 0, while the getter treats any nonzero byte
                // as true.
                byte v = value ? (byte)1 : (byte)0;
                if (v == _bin.sc.man_enable) return;
                _bin.sc.man_enable = v;
                OnPropertyChanged("Image_ManEnable");
            }

            get => _bin.sc.man_enable != 0;
        }

        [Category("温宽调节"), PropertyOrder(1), DisplayName("手动低温"), Description("单位: ℃")]
        public float Image_ManTemp0
        {
            set
            {
                // The temperature is stored as a short in tenths of a degree. The range check runs
                // before the cast so large values are rejected instead of wrapping. The cast
                // truncates toward zero: 25.37 becomes 253.7, then 253, and reads back as 25.3.
                float val = value * 10f;
                if (val > 32767 || val < -32768) return;
                short v = (short)val;
                if (v == _bin.sc.man_temp0) return;
                _bin.sc.man_temp0 = v;
                OnPropertyChanged("Image_ManTemp0");
            }

            get => _bin.sc.man_temp0 / 10f;
        }

        [Category("温宽调节"), PropertyOrder(2), DisplayName("手动高温"), Description("单位: ℃")]
        public float Image_ManTemp1
        {
            set
            {
                // Same tenths-of-a-degree encoding and truncation as Image_ManTemp0. Nothing
                // checks that the high temperature exceeds the low one.
                float val = value * 10f;
                if (val > 32767 || val < -32768) return;
                short v = (short)val;
                if (v == _bin.sc.man_temp1) return;
                _bin.sc.man_temp1 = v;
                OnPropertyChanged("Image_ManTemp1");
            }

            get => _bin.sc.man_temp1 / 10f;
        }

        [Category("温度标记"), PropertyOrder(0), DisplayName("类型"), Description("高温: 高于温度1, 用颜色1\r\n低温: 低于温度1, 用颜色1\r\n区间内: 介于[温度1, 温度2], 用颜色1\r\n区间外: 低于温度1, 用颜色1; 高于温度2,用颜色2")]
        public ColorTempType Image_ctType
        {
            set
            {
                if (value == _bin.sc.ct_type) return;
                _bin.sc.ct_type = value;
                OnPropertyChanged("Image_ctType");
            }

            get => _bin.sc.ct_type;
        }

        [Category("温度标记"), PropertyOrder(1), DisplayName("温度1"), Description("单位: ℃")]
        public float Image_ctTemp0
        {
            set
            {
                float val = value * 10f;
                if (val > 32767 || val < -32768) return;
                short v = (short)val;
                if (v == _bin.sc.ct_temp0) return;
                // After conversion, only 0 to 1000 tenths are kept, which is 0 to 100 ℃. For
                // example 120.0 becomes 1200 and is rejected, and -5 becomes -50 and is rejected.
                if (v < 0 || v > 1000) return;
                _bin.sc.ct_temp0 = v;
                OnPropertyChanged("Image_ctTemp0");
            }

            get => _bin.sc.ct_temp0 / 10f;
        }

        [Category("温度标记"), PropertyOrder(2), DisplayName("颜色1"), Description()]
        public Color Image_ctColor0
        {
            set
            {
                // Change detection uses the cached Color rather than the struct int. The struct is
                // written through QuarerenUtil.color2int before the cache is updated.
                if (value == _ctColor0) return;
                _bin.sc.ct_color0 = QuarerenUtil.color2int(value);
                _ctColor0 = value;
                OnPropertyChanged("Image_ctColor0");
            }

            get => _ctColor0;
        }

        [Category("温度标记"), PropertyOrder(3), DisplayName("温度2"), Description("单位: ℃")]
        public float Image_ctTemp1
        {
            set
            {
                float val = value * 10f;
                if (val > 32767 || val < -32768) return;
                short v = (short)val;
                if (v == _bin.sc.ct_temp1) return;
                // Same 0 to 100 ℃ limit as temperature 1. The order of the two temperatures is not
                // enforced here.
                if (v < 0 || v > 1000) return;
                _bin.sc.ct_temp1 = v;
                OnPropertyChanged("Image_ctTemp1");
            }

            get => _bin.sc.ct_temp1 / 10f;
        }

        [Category("温度标记"), PropertyOrder(4), DisplayName("颜色2"), Description()]
        public Color Image_ctColor1
        {
            set
            {
                if (value == _ctColor1) return;
                _bin.sc.ct_color1 = QuarerenUtil.color2int(value);
                _ctColor1 = value;
                OnPropertyChanged("Image_ctColor1");
            }

            get => _ctColor1;
        }

        public void Bin2Cls(ref ImageConfig bin)
        {
            _bin = bin;
            // Rebuilds the cached colors from the struct ints. Without this, the color getters
            // would keep returning the colors from before the load.
            _ctColor0 = QuarerenUtil.int2color(_bin.sc.ct_color0);
            _ctColor1 = QuarerenUtil.int2color(_bin.sc.ct_color1);
        }

        public void Ptr2Cls(System.IntPtr ptr)
        {
            // Marshals a fresh ImageConfig copy from ptr, then refreshes the cached colors just as
            // Bin2Cls does.
            _bin = Marshal.PtrToStructure<ImageConfig>(ptr);
            _ctColor0 = QuarerenUtil.int2color(_bin.sc.ct_color0);
            _ctColor1 = QuarerenUtil.int2color(_bin.sc.ct_color1);
        }
    }

    [CategoryOrder("补光", 0)]
    public class ClsVISParam : BaseModel
    {
        /// <summary>
        /// Four separate structs back this model. Only the supplement-light struct has a bulk
        /// loader here; the others change only through their properties.
        /// </summary>
        internal HKISAPI_SupplementLight _SupplementLight;
        internal HKISAPI_ZoomFocus _ZoomFocus;
        internal HKISAPI_Exposure _Exposure;
        internal HKISAPI_Iris _Iris;

        [Category("补光"), PropertyOrder(0), DisplayName("补光模式"), Description()]
        public ESupplementLightMode supplementLightMode
        {
            set
            {
                // enum_set reports whether anything changed, and a notification is raised only
                // when it returns true.
                if (_SupplementLight.enum_set(value))
                    OnPropertyChanged("supplementLightMode");
            }

            get
            {
                // Starts at close, which is what the getter returns if enum_get leaves v
                // unassigned.
                ESupplementLightMode v = ESupplementLightMode.close;
                _SupplementLight.enum_get(ref v);
                return v;
            }
        }

        [Category("补光"), PropertyOrder(1), DisplayName("亮度调节模式"), Description()]
        public EMixedLightBrightnessRegulatMode mixedLightBrightnessRegulatMode
        {
            set
            {
                if (_SupplementLight.enum_set(value))
                    OnPropertyChanged("mixedLightBrightnessRegulatMode");
            }

            get
            {
                EMixedLightBrightnessRegulatMode v = EMixedLightBrightnessRegulatMode.auto;
                _SupplementLight.enum_get(ref v);
                return v;
            }
        }

        [Category("补光"), PropertyOrder(2), DisplayName("白光"), Description()]
        public int whiteLightBrightness
        {
            set
            {
                // Brightness is limited to 0 to 100. Out-of-range or unchanged values are ignored
                // without notification.
                if (value < 0 || value > 100 || value == _SupplementLight.whiteLightBrightness) return;
                _SupplementLight.whiteLightBrightness = value;
                OnPropertyChanged("whiteLightBrightness");
            }

            get => _SupplementLight.whiteLightBrightness;
        }

        [Category("补光"), PropertyOrder(3), DisplayName("红外"), Description()]
        public int irLightBrightness
        {
            set
            {
                if (value < 0 || value > 100 || value == _SupplementLight.irLightBrightness) return;
                _SupplementLight.irLightBrightness = value;
                OnPropertyChanged("irLightBrightness");
            }

            get => _SupplementLight.irLightBrightness;
        }

        /// <summary>
        /// Replaces the struct, then notifies all four properties that read from it so bound views
        /// re-read them.
        /// </summary>
        public void Set_SupplementLight(ref HKISAPI_SupplementLight bin)
        {
            _SupplementLight = bin;

            // These strings must match the property names exactly, or the matching bound view will
            // not update.
            string[] ss = new string[]
            {
                "supplementLightMode",
                "mixedLightBrightnessRegulatMode",
                "whiteLightBrightness",
                "irLightBrightness"
            };

            for (int i = 0; i < ss.Length; i++)
            {
                OnPropertyChanged(ss[i]);
            }
        }

        public int Zoom
        {
            set
            {
                // Zoom and focus have no range check, so any int is stored.
                if (value == _ZoomFocus.pqrsZoom) return;
                _ZoomFocus.pqrsZoom = value;
                OnPropertyChanged("Zoom");
            }

            get => _ZoomFocus.pqrsZoom;
        }

        public int Focus
        {
            set
            {
                if (value == _ZoomFocus.mnstFocus) return;
                _ZoomFocus.mnstFocus = value;
                OnPropertyChanged("Focus");
            }

            get => _ZoomFocus.mnstFocus;
        }

        public string ExposureType
        {
            set
            {
                // String equality is by value, so assigning an identical string raises no
                // notification.
                if (value == _Exposure.ExposureType) return;
                _Exposure.ExposureType = value;
                OnPropertyChanged("ExposureType");
            }

            get => _Exposure.ExposureType;
        }

        public int IrisLevel
        {
            set
            {
                if (value == _Iris.IrisLevel) return;
                _Iris.IrisLevel = value;
                OnPropertyChanged("IrisLevel");
            }

            get => _Iris.IrisLevel;
        }
    }

    // 预置位
    public class ClsPreset : BaseModel
    {
        /// <summary>
        /// Presets are read-only to bindings; their values change only through Bin2Cls.
        /// </summary>
        internal Preset _bin;

        /// <summary>
        /// 槽位号, DeviceView 设置
        /// </summary>
        public int ext_index;

        public string name => _bin.name;

        public int pan => _bin.pan;

        public int tilt => _bin.tilt;

        public int zoom => _bin.zoom;

        /// <summary>
        /// After replacing the struct, raises a notification for each of the four read-only
        /// properties. ext_index is left untouched.
        /// </summary>
        public void Bin2Cls(ref Preset bin)
        {
            _bin = bin;
            OnPropertyChanged("name");
            OnPropertyChanged("pan");
            OnPropertyChanged("tilt");
            OnPropertyChanged("zoom");
        }
    }

    public class ClsTestInfo : BaseModel
    {
        private byte _PresetStart;
        [PropertyOrder(0), DisplayName("预置位-起"), Description()]
        public byte PresetStart
        {
            set
            {
                // Keeps start below end and both below 200. The check compares against PresetEnd,
                // so with the defaults 1 and 2, setting start to 5 is rejected until end is first
                // raised above 5.
                if (value < 0 || value >= 200 || value == _PresetStart || value >= PresetEnd) return;
                _PresetStart = value;
                OnPropertyChanged("PresetStart");
            }

            get => _PresetStart;
        }

        private byte _PresetEnd;
        [PropertyOrder(1), DisplayName("预置位-止"), Description()]
        public byte PresetEnd
        {
            set
            {
                // Mirrors the start rule: end must exceed start. To move the range lower, lower
                // start first.
                if (value < 0 || value >= 200 || value == _PresetEnd || value <= _PresetStart) return;
                _PresetEnd = value;
                OnPropertyChanged("PresetEnd");
            }

            get => _PresetEnd;
        }

        private int _Interval;
        [PropertyOrder(2), DisplayName("调用间隔"), Description()]
        public int Interval
        {
            set
            {
                // The interval is limited to 1 to 1000; the unit is not stated in this code.
                if (value < 1 || value > 1000 || value == _Interval) return;
                _Interval = value;
                OnPropertyChanged("Interval");
            }

            get => _Interval;
        }

        /// <summary>
        /// Writes the fields directly, bypassing the setter checks and notifications. The defaults
        /// 1, 2 and 10 already satisfy start &lt; end and the interval range.
        /// </summary>
        public ClsTestInfo()
        {
            _PresetStart = 1;
            _PresetEnd = 2;
            _Interval = 10;
        }
    }
}
