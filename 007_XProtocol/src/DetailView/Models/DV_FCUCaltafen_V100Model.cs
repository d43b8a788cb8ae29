using XProtocol.ProcessProtocol;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the Caltafen FCU V100 view (nothing defined it). The values are read through the
    /// controller's handler (PT_FCU_CALTAFEN_V100), whose buffer holds the coils, the discrete
    /// inputs, 10 holding and 10 input registers. The view's coil map is 0 run/stop, 1 lock,
    /// 2 swing; it writes the set temperature to holding register 0 (whole degrees), the
    /// operating mode to holding register 1 and the fan speed to holding register 2; the handler
    /// shows input register 1 as the measured temperature. SetOPMode and SetWindSpeed are the
    /// texts of the view's mode and fan speed lists for those codes.
    /// </summary>
    public class DV_FCUCaltafen_V100Model : DetailViewModelBase
    {
        public bool Run { get; set; }
        public bool Lock { get; set; }
        public string SetSwing { get; set; }
        public double NumericTemp { get; set; }
        public int SetNumericOPMode { get; set; }
        public int SetNumericWindSpeed { get; set; }
        public int SetNumericTemp { get; set; }
        public string SetOPMode { get; set; }
        public string SetWindSpeed { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length < 45) return;

            Run = PT_FCU_CALTAFEN_V100.GetCoilData(data, 0);
            Lock = PT_FCU_CALTAFEN_V100.GetCoilData(data, 1);
            SetSwing = PT_FCU_CALTAFEN_V100.GetCoilData(data, 2) ? "ON" : "OFF";
            NumericTemp = PT_FCU_CALTAFEN_V100.GetInputData(data, 1);
            SetNumericOPMode = PT_FCU_CALTAFEN_V100.GetHoldingData(data, 1);
            SetNumericWindSpeed = PT_FCU_CALTAFEN_V100.GetHoldingData(data, 2);
            SetNumericTemp = PT_FCU_CALTAFEN_V100.GetHoldingData(data, 0);

            switch (SetNumericOPMode)
            {
                case 0: SetOPMode = Res2Str("cooling"); break;
                case 1: SetOPMode = Res2Str("heating"); break;
                case 2: SetOPMode = Res2Str("air_blow"); break;
                default: SetOPMode = string.Empty; break;
            }

            switch (SetNumericWindSpeed)
            {
                case 0: SetWindSpeed = Res2Str("stop"); break;
                case 1: SetWindSpeed = Res2Str("low"); break;
                case 2: SetWindSpeed = Res2Str("mid"); break;
                case 3: SetWindSpeed = Res2Str("high"); break;
                case 4: SetWindSpeed = Res2Str("auto"); break;
                default: SetWindSpeed = string.Empty; break;
            }

            OnPropertyChanged("");
        }

        public void Init()
        {
            Run = false;
            Lock = false;
            SetSwing = "OFF";
            NumericTemp = 0;
            SetNumericOPMode = 0;
            SetNumericWindSpeed = 0;
            SetNumericTemp = 0;
            SetOPMode = string.Empty;
            SetWindSpeed = string.Empty;

            OnPropertyChanged("");
        }
    }
}
