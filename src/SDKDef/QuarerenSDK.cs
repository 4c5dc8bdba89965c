/*
 * Wraps native camera discovery: the native call returns a list linked through pNext, and the
 * public method copies each node into a managed DiscoverCameraResp2, collects them, then frees the
 * native list. With nothing found the head is null, the loop never runs and an empty array comes
 * back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public static class QuarerenSDK
    {
        /// <summary>
        /// Returns the head of a native list linked through pNext, or NULL when none was found.
        /// </summary>
        [DllImport("QuarerenSDK.dll", EntryPoint = "Quareren_DiscoverCameras2", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr discoverCameras2(int timeout);

        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Quareren_FreeDiscoverCameras2(ref IntPtr pp);

        /// <param name="timeout">单位: 秒</param>
        public static DiscoverCameraResp2[] Quareren_DiscoverCameras2(int timeout)
        {
            var list = new List<DiscoverCameraResp2>();
            IntPtr head = discoverCameras2(timeout);
            for (IntPtr p = head; IntPtr.Zero != p;)
            {
                var resp = Marshal.PtrToStructure<DiscoverCameraResp2>(p);
                list.Add(resp);
                // Each copy's pNext still points into the native list, which is freed below, so it
                // must not be followed afterwards.
                p = resp.pNext;
            }
            if (IntPtr.Zero != head)
                Quareren_FreeDiscoverCameras2(ref head);
            return list.ToArray();
        }
    }
}
