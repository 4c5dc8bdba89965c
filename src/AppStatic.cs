/*
 * Holds app-wide constants and file locations, and guards the device SDK's process-wide init and
 * release. Each path is built on first read and cached. Config, FileBin and FilePresetConfig chain
 * from Exe, so the configuration files sit in a LanteRel-Config folder beside the entry assembly,
 * and the log goes to a Log folder there. Init and Free share the _isInited flag, which makes
 * repeated calls do nothing and pairs each successful Init with one Free.
 */
using System;
using System.IO;
using System.Reflection;
using LanteRel.SDKDef;

namespace LanteRel
{
    public class AppStatic
    {
        public const string ConstAppName = "LanteRel";

        private static string _exe;
        public static string Exe
        {
            get
            {
                if (_exe == null)
                {
                    // Uses the entry assembly's directory rather than the working directory, so
                    // paths stay the same however the program is launched.
                    _exe = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                }
                return _exe;
            }
        }

        private static string _config;
        public static string Config
        {
            get
            {
                if (_config == null)
                {
                    _config = Exe + "/LanteRel-Config";
                }
                return _config;
            }
        }

        private static string _fileBin;
        public static string FileBin
        {
            get
            {
                if (_fileBin == null)
                {
                    _fileBin = Config + "/LanteRel.bin";
                }
                return _fileBin;
            }
        }

        private static string _filePresetConfig;
        public static string FilePresetConfig
        {
            get
            {
                if (_filePresetConfig == null)
                {
                    _filePresetConfig = Config + "/PresetConfig.bin";
                }
                return _filePresetConfig;
            }
        }

        private static string _fileLog;
        public static string FileLog
        {
            get
            {
                if (_fileLog == null)
                {
                    _fileLog = Exe + "/Log/LanteRel.log";
                }
                return _fileLog;
            }
        }

        public const int ConstVIS_WidthDefault = 1920;
        public const int ConstVIS_HeightDefault = 1080;
        public const int ConstIR_WidthDefault = 384;
        public const int ConstIR_HeightDefault = 288;
        /// <summary>
        /// 1048576 is 1024 * 1024 bytes.
        /// </summary>
        public const int ConstPtrBufferSize = 1048576;

        public static void Init()
        {
            if (_isInited)
            {
                return;
            }
            int ret = LibPTZ.Device_InitSDK();
            // Only negative return codes count as failure; zero and positive pass. On a throw
            // _isInited stays false, so a later Init tries again.
            if (0 > ret)
            {
                throw new Exception(string.Format("Device_InitSDK, ret {0}", ret));
            }
            _isInited = true;
        }

        public static void Free()
        {
            if (_isInited == false)
            {
                return;
            }
            LibPTZ.Device_FreeSDK();
            // The flag is cleared after release, so a later Init initializes the SDK again.
            _isInited = false;
        }

        private static bool _isInited;
    }
}
