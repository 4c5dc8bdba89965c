/*
 * Two xUnit tests round-trip the config wrappers through a 4096-byte unmanaged block. The first
 * sets every ClsDeviceConfig field, expects one PropertyChanged per field in setting order and
 * none when the same values are set again, then marshals _bin and reads it into a fresh wrapper
 * with Ptr2Cls. The second checks that ClsHead refuses a missing folder and an over-long one
 * without notifying, accepts a real folder and a flag change, and that Bin2Cls restores both.
 * Unmanaged blocks and the temporary folder are released in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using LanteRel.ConfigDef;
using LanteRel.CoreDef;
using LanteRel.SDKDef;
using Xunit;

namespace LanteRel.Tests
{
    // 系统配置 (job 9): what the property grid edits reaches the part that ConfigService writes
    // to LanteRel.bin and hands to the device, and is read back at the next start.
    public class ConfigTests
    {
        /// <summary>
        /// Each struct is checked to fit first, because StructureToPtr writes Marshal.SizeOf bytes
        /// whatever the block's size.
        /// </summary>
        private const int ConstPartSize = 4096;

        [Fact]
        public void DeviceConfigEditsReachThePartAndAreReadBack()
        {
            var cls = new ClsDeviceConfig();
            // Give _bin the defaults Reset sets before any edits.
            cls._bin.Reset();
            var changed = new List<string>();
            cls.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            cls.ir_ip = "127.0.0.1";
            cls.vis_ip = "127.0.0.2";
            cls.vis_username = "admin";
            cls.vis_password = "secret";
            cls.ptzconntype = EPtzConnType.EPtzConnType_VIS;
            cls.timeout = 2500;
            Assert.Equal(new[] { "ir_ip", "vis_ip", "vis_username", "vis_password", "ptzconntype", "timeout" }, changed);

            // the same values again change nothing, so 系统配置 writes nothing on close
            changed.Clear();
            cls.ir_ip = "127.0.0.1";
            cls.ptzconntype = EPtzConnType.EPtzConnType_VIS;
            cls.timeout = 2500;
            Assert.Empty(changed);

            // ConfigService.ConfigPart writes _bin into its 4096-byte part; the next start reads it back
            IntPtr part = Marshal.AllocHGlobal(ConstPartSize);
            try
            {
                Assert.True(Marshal.SizeOf<DeviceConfig>() <= ConstPartSize);
                Assert.True(Marshal.SizeOf<ImageConfig>() <= ConstPartSize);
                // false because the block is fresh from AllocHGlobal and holds no old structure
                // whose contents need freeing.
                Marshal.StructureToPtr(cls._bin, part, false);
                var next = new ClsDeviceConfig();
                next.Ptr2Cls(part);
                Assert.Equal("127.0.0.1", next.ir_ip);
                Assert.Equal("127.0.0.2", next.vis_ip);
                Assert.Equal("admin", next.vis_username);
                Assert.Equal("secret", next.vis_password);
                Assert.Equal(EPtzConnType.EPtzConnType_VIS, next.ptzconntype);
                Assert.Equal(2500, next.timeout);
            }
            finally
            {
                Marshal.FreeHGlobal(part);
            }
        }

        [Fact]
        public void HeadTakesOnlyAnExistingFolderAndIsReadBack()
        {
            var head = new ClsHead();
            Assert.Equal(20230116, head._bin.FileVersion);
            string before = head.Data_SaveDir;
            int notified = 0;
            head.PropertyChanged += (s, e) => notified++;

            string dir = Directory.CreateTempSubdirectory().FullName;
            try
            {
                // a missing folder, and one too long for the 1024-character field, are refused
                head.Data_SaveDir = Path.Combine(dir, "missing");
                // Five nested 250-character names add 5 × 251 = 1255 characters, so the path
                // exceeds what the 1024-character field holds, 1023 plus its terminator.
                string tooLong = Directory.CreateDirectory(Path.Combine(dir,
                    new string('a', 250), new string('b', 250), new string('c', 250), new string('d', 250), new string('e', 250))).FullName;
                Assert.True(tooLong.Length >= 1024);
                head.Data_SaveDir = tooLong;
                Assert.Equal(before, head.Data_SaveDir);
                Assert.Equal(0, notified);

                head.Data_SaveDir = dir;
                head.IR_TempStream = false;
                // Only the two accepted changes notified.
                Assert.Equal(2, notified);

                IntPtr part = Marshal.AllocHGlobal(ConstPartSize);
                try
                {
                    Assert.True(Marshal.SizeOf<BinHead>() <= ConstPartSize);
                    Marshal.StructureToPtr(head._bin, part, false);
                    // Bin2Cls takes a BinHead by ref, so the block is first read into a local.
                    var bin = Marshal.PtrToStructure<BinHead>(part);
                    var next = new ClsHead();
                    next.Bin2Cls(ref bin);
                    Assert.Equal(dir, next.Data_SaveDir);
                    Assert.False(next.IR_TempStream);
                }
                finally
                {
                    Marshal.FreeHGlobal(part);
                }
            }
            finally
            {
                // Recursive, so the nested long folders go too.
                Directory.Delete(dir, true);
            }
        }
    }
}
