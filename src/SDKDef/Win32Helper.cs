/*
 * Declares C runtime functions for raw memory and stdio file access. A block from calloc is zeroed
 * and goes back through free from the same runtime; a stream from _wfopen, which takes UTF-16 path
 * and mode strings, is driven by fread, fwrite, fseek and fflush and closed with fclose.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <summary>
    /// C runtime (msvcrt.dll)
    /// </summary>
    public static class Win32Helper
    {
        /// <summary>
        /// Returns IntPtr.Zero when the block cannot be allocated.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr calloc(nuint num, nuint size);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void free(IntPtr ptr);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr _wfopen(string filename, string mode);

        /// <summary>
        /// Returns the number of whole items read, fewer than count at end of file or on error.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nuint fread(IntPtr buffer, nuint size, nuint count, IntPtr stream);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nuint fwrite(IntPtr buffer, nuint size, nuint count, IntPtr stream);

        /// <summary>
        /// offset is a 32-bit int; origin 0, 1 and 2 mean start, current position and end.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int fseek(IntPtr stream, int offset, int origin);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int fflush(IntPtr stream);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int fclose(IntPtr stream);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr memset(IntPtr dest, int c, nint count);
    }
}
