/*
 * Supplement-light settings in native order: two ANSI mode strings of at most 31 characters and
 * two int brightness values. The enum_set overloads write an enum's name and return false when the
 * field already held it, so a caller can tell whether anything changed; the enum_get overloads
 * parse the field back and leave the caller's value alone when parsing fails.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <summary>
    /// The modes are held as the strings that their enum names spell.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct HKISAPI_SupplementLight
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string supplementLightMode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mixedLightBrightnessRegulatMode;

        public int whiteLightBrightness;

        public int irLightBrightness;

        public bool enum_set(ESupplementLightMode v)
        {
            string s = v.ToString();
            // Being a struct method, this changes only the instance it is called on, not a copy's
            // source.
            if (s == supplementLightMode) return false;
            supplementLightMode = s;
            return true;
        }

        public bool enum_set(EMixedLightBrightnessRegulatMode v)
        {
            string s = v.ToString();
            if (s == mixedLightBrightnessRegulatMode) return false;
            mixedLightBrightnessRegulatMode = s;
            return true;
        }

        public void enum_get(ref ESupplementLightMode v)
        {
            if (Enum.TryParse(supplementLightMode, out ESupplementLightMode m))
                v = m;
        }

        public void enum_get(ref EMixedLightBrightnessRegulatMode v)
        {
            if (Enum.TryParse(mixedLightBrightnessRegulatMode, out EMixedLightBrightnessRegulatMode m))
                v = m;
        }
    }
}
