/*
 * Extended blackbody correction settings: enable flag, temp, and a circular region given by x, y
 * and radius.
 */
using System;

namespace LanteRel.SDKDef
{
    /// <seealso cref="CtlXType.CtlXType_GetExtBbConfig"/>
    /// <seealso cref="CtlXType.CtlXType_SetExtBbConfig"/>
    public struct ExtBbConfig
    {
        public UInt16    enable;	//1 启动黑体矫正
        public Int16     temp;
        public UInt16    x;
        public UInt16    y;
        public UInt16    radius;
    }
}
