/*
 * Wraps the BinHead struct stored in the config file's head part and exposes its fields as
 * change-notifying properties for a property grid. Bin2Cls copies FileVersion directly but routes
 * the other fields through the setters, so their checks and notifications apply to loaded values.
 */
using System.ComponentModel;
using System.IO;
using MVVM;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace LanteRel.ConfigDef
{
    public class ClsHead : BaseModel
    {
        public ClsHead()
        {
            _bin.Reset();
        }

        internal BinHead _bin;

        public void Bin2Cls(ref BinHead bin)
        {
            _bin.FileVersion = bin.FileVersion;
            Data_SaveDir = bin.Data_SaveDir;
            IR_TempStream = bin.IR_TempStream;
        }

        [PropertyOrder(1), DisplayName("数据保存目录"), Description]
        public string Data_SaveDir
        {
            get => _bin.Data_SaveDir;
            set
            {
                // Accepts only a new path shorter than 1024 characters that names an existing
                // directory; any other value is ignored without notice and the old one kept.
                if (value != _bin.Data_SaveDir 
                    && value.Length < 1024
                    && Directory.Exists(value))
                {
                    _bin.Data_SaveDir = value;
                    OnPropertyChanged();
                }
            }
        }

        [PropertyOrder(1), DisplayName("红外温度流"), Description]
        public bool IR_TempStream
        {
            get => _bin.IR_TempStream;
            set
            {
                if (value != _bin.IR_TempStream)
                {
                    _bin.IR_TempStream = value;
                    OnPropertyChanged();
                }
            }
        }
    }
}
