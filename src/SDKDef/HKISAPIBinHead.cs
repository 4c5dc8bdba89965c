/*
 * Four ints: type, mode, request size and returned response size.
 */
namespace LanteRel.SDKDef
{
    public struct HKISAPIBinHead
    {
        public int type;
        public int mode;
        public int reqSize;
        public int respSizeReturn;
    }
}
