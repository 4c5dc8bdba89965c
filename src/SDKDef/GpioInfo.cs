/*
 * 16-byte layout holding the configured types of two GPIO inputs and two outputs.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct GpioInfo
    {
        public xxxgpioinputtype Input0;
        public xxxgpioinputtype Input1;
        public xxxgpiooutputtype Output0;
        public xxxgpiooutputtype Output1;
    }
}
