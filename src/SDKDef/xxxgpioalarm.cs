/*
 * Two alarm slots, each a value, a manual or auto type and a time byte, six bytes in all.
 */
namespace LanteRel.SDKDef
{
    public struct xxxgpioalarm
    {
        /// xxx_gpio_alarm_value_t
        public xxxgpioalarmvalue value0;
        public xxxgpioalarmtype type0;
        public byte time0;

        /// xxx_gpio_alarm_value_t
        public xxxgpioalarmvalue value1;
        public xxxgpioalarmtype type1;
        public byte time1;
    }
}
