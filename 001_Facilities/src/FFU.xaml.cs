/*
 * Drives an FFU display control whose fan and heater animations are switched together by Run or
 * one at a time by name through ControlByString. Four text readouts are set by name through
 * SetValueByString. The bFan and bHeating flags hold each animation's last state, so a repeated
 * command with the same value does nothing.
 */
namespace Facilities
{
    /// <summary>
    /// FFU.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FFU : BaseAnimation
    {
        /// <summary>
        /// Starts false, so a first Ani_Fan(false) does not call Fan.Stop.
        /// </summary>
        private bool bFan;
        private bool bHeating;

        public FFU()
        {
            InitializeComponent();

            AniName = "FFU 컨트롤러 ";

            // These keys match the names ControlByString handles.
            VarDictionary.Add("Fan",        "Fan");
            VarDictionary.Add("Heating",    "난방");
        }

        private void Ani_Fan(bool bRun)
        {
            // Only a change of state reaches Run or Stop; calling Ani_Fan(true) twice runs the fan
            // once.
            if (bFan != bRun)
            {
                if (bRun)
                    Fan.Run();
                else
                    Fan.Stop();

                bFan = bRun;
            }
        }

        private void Ani_Heating(bool bRun)
        {
            if (bHeating != bRun)
            {
                if (bRun)
                    Heater.Run();
                else
                    Heater.Stop();

                bHeating = bRun;
            }
        }

        public void SetTemper(string value)
        {
            txtTemper.Text = value;
        }

        public void SetHumi(string value)
        {
            txtHumi.Text = value;
        }

        public void SetOutput(string value)
        {
            txtOutput.Text = value;
        }

        public void SetDP(string value)
        {
            txtDP.Text = value;
        }

        public override void Run(bool bRun)
        {
            // Here the fan and heater always switch together.
            Ani_Fan(bRun);
            Ani_Heating(bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            // Names that match no case are ignored.
            switch(prop)
            {
                case "Fan": Ani_Fan(bRun); break;
                case "Heating": Ani_Heating(bRun); break;
            }
        }

        public override void SetValueByString(string prop, string value)
        {
            // Names that match no case leave every readout unchanged.
            switch (prop)
            {
                case "Temper": SetTemper(value); break;
                case "Humi":   SetHumi(value); break;
                case "Output": SetOutput(value); break;
                case "DP":     SetDP(value); break;
            }
        }

        /// <summary>
        /// Sets the speed directly, without checking or changing bFan.
        /// </summary>
        public void FanSpeed(double speed)
        {
            Fan.Speed(speed);
        }
    }
}
