/*
 * View model for PTZ control bound through PropertyChanged: a speed, a backlight value, and
 * current and target P, T and Z. Every property except backlight notifies on set; backlight is a
 * plain auto property, so changes made to it in code do not refresh bound views.
 */
using MVVM;

namespace LanteRel.ViewDef
{
    public class PTZViewModel : BaseModel
    {
        private byte _ptzSpeed = 32;
        /// <summary>
        /// 1..64
        /// </summary>
        public byte ptzSpeed
        {
            get => _ptzSpeed;
            set
            {
                // Only ptzSpeed skips equal values; the six position setters notify on every set.
                if (value == _ptzSpeed) return;
                _ptzSpeed = value;
                OnPropertyChanged();
            }
        }

        public int backlight { get; set; }

        private int _curP, _curT, _curZ;
        public int curP
        {
            get => _curP;
            set { _curP = value; OnPropertyChanged(); }
        }
        public int curT
        {
            get => _curT;
            set { _curT = value; OnPropertyChanged(); }
        }
        public int curZ
        {
            get => _curZ;
            set { _curZ = value; OnPropertyChanged(); }
        }

        private int _toP, _toT, _toZ;
        public int toP
        {
            get => _toP;
            set { _toP = value; OnPropertyChanged(); }
        }
        public int toT
        {
            get => _toT;
            set { _toT = value; OnPropertyChanged(); }
        }
        public int toZ
        {
            get => _toZ;
            set { _toZ = value; OnPropertyChanged(); }
        }
    }
}
