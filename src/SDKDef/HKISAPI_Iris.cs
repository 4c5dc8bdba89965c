/*
 * Holds one int, the iris level, with default sequential layout.
 */
namespace LanteRel.SDKDef
{
    public struct HKISAPI_Iris
    {
        public int IrisLevel;
    }
}
