namespace LanteRel.SDKDef
{
    public enum MixMode
    {
        MixMode_IR, // 鍙氨绾?
        MixMode_VIS, // 鍙鍏?
        MixMode_DSX, // 绔栨彃
        MixMode_BLEND, // 铻嶅悎
        MixMode_PIP, // 鐢讳腑鐢?
    }
}
