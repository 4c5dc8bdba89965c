/*
 * Configuration parts in order; PartCount comes after the real parts and equals their number, 3.
 */
namespace LanteRel.ConfigDef
{
    /// <summary>
    /// <seealso cref="ConfigGroupModel.PartType"/>
    /// </summary>
    public enum ConfigPartType
    {
        Head,

        DeviceConfig,

        ImageConfig,

        PartCount,
    }
}
