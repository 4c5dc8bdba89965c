/*
 * Native entry points of QuarerenSDK.dll, all cdecl, for palette data, measurement, temperature
 * scaling, image transforms and the caliVerify family. mtCreate makes a context from a width and
 * height; mtReload and mtCheck take it first, and mtFree takes it by reference. Frame data travel
 * as raw dfh and dfd pointers passed straight through to mtGetResult, mtCheck and Alg_Transform.
 * Two pairs of declarations bind one native function under two C# names, differing only in whether
 * the caller passes a raw pointer or a struct marshalled by reference.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public static class QuarerenAlg
    {
        /// <summary>
        /// paletteCount is by reference so the native side can set it alongside the returned
        /// pointer.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Quareren_AllocPaletteData(
            ref int paletteCount);

        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Quareren_FreePaletteData(ref IntPtr pp);

        /// <summary>
        /// The header and data pointers pass untouched; mea and result are ref structs, marshalled
        /// in and out.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mtGetResult(IntPtr dfh, // Data File Header
            IntPtr dfd, // Data File Data
            ref xxxmeasure mea, // Measure Parameters
            ref xxxresult result);

        /// <summary>
        /// Same shape as mtGetResult without the measure parameters.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mtGetResult_GMO(IntPtr dfh,
            IntPtr dfd,
            ref xxxresult result);
        /// <summary>
        /// The returned context is the handle that mtReload and mtCheck take as their first
        /// argument.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr mtCreate(int width, int height);

        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void mtFree(ref IntPtr pp);
        /// <summary>
        /// Raw-pointer form: the caller owns and lays out the template memory behind ptrMT.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mtReload(IntPtr context, IntPtr ptrMT);

        /// <summary>
        /// EntryPoint binds this to the same native mtReload, marshalling a MeasureTemplate by
        /// reference instead of a raw pointer.
        /// </summary>
        [DllImport("QuarerenSDK.dll", EntryPoint = "mtReload", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mtReload2(IntPtr context,
            ref MeasureTemplate mt);

        /// <summary>
        /// Raw-pointer form of the check; the caller provides the result memory behind ptrMTR.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mtCheck(IntPtr context, IntPtr dfh, IntPtr dfd, IntPtr ptrMTR);

        /// <summary>
        /// EntryPoint binds this to the same native mtCheck, with MeasureTemplateResult marshalled
        /// by reference.
        /// </summary>
        [DllImport("QuarerenSDK.dll", EntryPoint = "mtCheck", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mtCheck2(IntPtr context, IntPtr dfh, IntPtr dfd, ref MeasureTemplateResult mtr);
        // scale晤서귀앙1,2,4
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Alg_ScaleTemp(int scale, ushort srcWidth, ushort srcHeight, IntPtr srcData, IntPtr dstData);

        // 鐐圭爺
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Alg_Transform(IntPtr dfh, IntPtr dfd, IntPtr tmp, int transformType);

        /// <summary>
        /// Both strings go out as ANSI char pointers through LPStr; caliVerifyCust, caliVerifyC2m
        /// and caliVerifyGaoWen share this exact signature.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int caliVerify(
            [MarshalAsAttribute(UnmanagedType.LPStr)]
            string filename,

            [MarshalAsAttribute(UnmanagedType.LPStr)]
            string camera_id);


        // 鏍″嚜鍧忕偣
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int caliVerifyBad(
            [MarshalAsAttribute(UnmanagedType.LPStr)]
            string filename,

            ref bad_file_header bfh);


        // 鏍″嚜GB2
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int caliVerifyCust(
            [MarshalAsAttribute(UnmanagedType.LPStr)]
            string filename,

            [MarshalAsAttribute(UnmanagedType.LPStr)]
            string camera_id);


        /// <summary>
        /// MarshalAs is the same attribute as MarshalAsAttribute elsewhere, so this marshals
        /// exactly like its siblings.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int caliVerifyC2m(
            [MarshalAs(UnmanagedType.LPStr)]
            string filename,

            [MarshalAs(UnmanagedType.LPStr)]
            string camera_id);


        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int caliVerifyGaoWen(
            [MarshalAsAttribute(UnmanagedType.LPStr)]
            string filename,

            [MarshalAsAttribute(UnmanagedType.LPStr)]
            string camera_id);
    }
}
