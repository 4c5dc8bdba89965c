/*
 * Output request of two ints, 8 bytes. The ConstFlags bits 1, 2, 4, 8 and 16 OR into flags; Light
 * | Alarm gives 9.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct xxxgpiooutput
    {
        public const int ConstFlags_Light = 1;
        public const int ConstFlags_Ledy = 1 << 1;
        public const int ConstFlags_Ledb = 1 << 2;
        public const int ConstFlags_Alarm = 1 << 3;
        public const int ConstFlags_Buzz = 1 << 4;

        /// GPIO_OUTPUT_FLAGS
        public int flags;

        /// xxx_gpio_output_type_t
        public int value;
    }
}
