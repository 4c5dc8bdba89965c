/*
 * Two alarm channel settings, each with a value, a type and a byte time.
 */
namespace LanteRel.SDKDef
{
    public struct GpioAlarm
    {
        public xxxgpioalarmvalue value0;
        public xxxgpioalarmtype type0;
        public byte time0;
        public xxxgpioalarmvalue value1;
        public xxxgpioalarmtype type1;
        public byte time1;
    }
}
