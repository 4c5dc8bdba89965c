/*
 * Keeps the configuration file as one fixed-size native buffer in memory and mirrors it on disk
 * through C runtime file calls. The file holds three 4096-byte parts, head, device config and
 * image config, at offsets 0, 4096 and 8192, 12288 bytes in all. The constructor reads the file
 * into the buffer, resets it to defaults when the head's version differs, and decodes each part
 * into its Cls object. ConfigPart later writes back one part, and SaveConfig closes the file and
 * frees the buffer.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using LanteRel.CoreDef;
using LanteRel.ResourceDef;
using LanteRel.SDKDef;

namespace LanteRel.ConfigDef
{
    public class ConfigService
    {
        public ConfigService()
        {
            // Entries must follow the order of ConfigPartType, since both arrays are indexed by
            // its values.
            ConstSize_Array = new int[] { ConstHead_Size, ConstDeviceConfig_Size, ConstImageConfig_Size };
            ConstOffset_Array = new int[(int)ConfigPartType.PartCount];
            ConstOffset_Array[(int)ConfigPartType.Head] = 0;
            for (int i = 1; i < (int)ConfigPartType.PartCount; i++)
            {
                // Each offset is the previous offset plus the previous size: 0, then 0+4096=4096,
                // then 4096+4096=8192.
                ConstOffset_Array[i] = ConstOffset_Array[i - 1] + ConstSize_Array[i - 1];
            }
            // calloc zero-fills, so on a new or short file the bytes that fread does not fill stay
            // zero.
            _ptrBuffer = Win32Helper.calloc(1u, ConstFileSize);
            // "rb+" opens an existing file for update without truncating it; only if that fails is
            // an empty file created with "wb+".
            _ptrFile = Win32Helper._wfopen(AppStatic.FileBin, "rb+");
            if (IntPtr.Zero == _ptrFile)
            {
                _ptrFile = Win32Helper._wfopen(AppStatic.FileBin, "wb+");
            }
            if (IntPtr.Zero == _ptrBuffer || IntPtr.Zero == _ptrFile)
            {
                if (IntPtr.Zero != _ptrFile)
                    Win32Helper.fclose(_ptrFile);
                Win32Helper.free(_ptrBuffer);
                throw new Exception("_wfopen, calloc, error");
            }
            Win32Helper.fread(_ptrBuffer, ConstFileSize, 1u, _ptrFile);
            // Rewinds to the start so that resetConfig's full-buffer write lands at offset 0.
            Win32Helper.fseek(_ptrFile, 0, 0);
            _clsHead = new ClsHead();
            _clsDeviceConfig = new ClsDeviceConfig();
            _clsImageConfig = new ClsImageConfig();
            _clsHead._bin = Marshal.PtrToStructure<BinHead>(_ptrBuffer);
            // A new file reads as all zeros, so its version cannot match and defaults get written.
            if (_clsHead._bin.FileVersion != ConstBinHead_FileVersion)
            {
                resetConfig();
            }
            nint ptr = _ptrBuffer + ConstOffset_Array[(int)ConfigPartType.DeviceConfig];
            _clsDeviceConfig.Ptr2Cls(ptr);
            ptr = _ptrBuffer + ConstOffset_Array[(int)ConfigPartType.ImageConfig];
            _clsImageConfig.Ptr2Cls(ptr);
            initConfig();
        }

        public void ConfigPart(ConfigPartType partType)
        {
            int index = (int)partType;
            int offset = ConstOffset_Array[index];
            int size = ConstSize_Array[index];
            var ptr = _ptrBuffer + offset;
            // Zeroing first clears leftover bytes past the marshaled struct; that struct's
            // marshaled size must not exceed the part size.
            Win32Helper.memset(ptr, 0, size);
            if (partType == ConfigPartType.Head)
            {
                Marshal.StructureToPtr(_clsHead._bin, ptr, false);
            }
            else if (partType == ConfigPartType.DeviceConfig)
            {
                Marshal.StructureToPtr(_clsDeviceConfig._bin, ptr, false);
            }
            else if (partType == ConfigPartType.ImageConfig)
            {
                Marshal.StructureToPtr(_clsImageConfig._bin, ptr, false);
            }
            // Origin 0 measures from the file start; if the seek fails, the buffer is updated but
            // the file is not.
            if (0 == Win32Helper.fseek(_ptrFile, offset, 0))
            {
                Win32Helper.fwrite(ptr, (uint)size, 1, _ptrFile);
                Win32Helper.fflush(_ptrFile);
            }
        }

        public void SaveConfig()
        {
            // Repeat calls do nothing. ConfigPart must not be called afterwards, since both
            // pointers are then zero.
            if (IntPtr.Zero == _ptrFile)
            {
                return;
            }
            Win32Helper.fclose(_ptrFile);
            _ptrFile = IntPtr.Zero;
            Win32Helper.free(_ptrBuffer);
            _ptrBuffer = IntPtr.Zero;
        }

        private void resetConfig()
        {
            nint ptr = _ptrBuffer;
            Win32Helper.memset(ptr, 0, ConstFileSize);
            _clsHead._bin.Reset();
            ptr = _ptrBuffer + ConstOffset_Array[(int)ConfigPartType.Head];
            Marshal.StructureToPtr(_clsHead._bin, ptr, false);
            _clsDeviceConfig._bin.Reset();
            ptr = _ptrBuffer + ConstOffset_Array[(int)ConfigPartType.DeviceConfig];
            Marshal.StructureToPtr(_clsDeviceConfig._bin, ptr, false);
            _clsImageConfig._bin.Reset();
            ptr = _ptrBuffer + ConstOffset_Array[(int)ConfigPartType.ImageConfig];
            Marshal.StructureToPtr(_clsImageConfig._bin, ptr, false);
            // save
            Win32Helper.fwrite(_ptrBuffer, ConstFileSize, 1, _ptrFile);
        }

        private void initConfig()
        {
            string dir = _clsHead.Data_SaveDir;
            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
            }
            catch (Exception e)
            {
                LogUtil.Error(e.Message);
            }
        }

        internal const int ConstBinHead_FileVersion = 20230116;
        private const int ConstHead_Size = 4096;
        public const int ConstDeviceConfig_Size = 4096, ConstImageConfig_Size = 4096;
        private const int ConstFileSize = ConstHead_Size + ConstDeviceConfig_Size + ConstImageConfig_Size;
        private readonly int[] ConstSize_Array;
        private readonly int[] ConstOffset_Array;
        private nint _ptrFile;
        private nint _ptrBuffer;
        internal readonly ClsHead _clsHead;
        internal readonly ClsDeviceConfig _clsDeviceConfig;
        internal readonly ClsImageConfig _clsImageConfig;
    }
}
