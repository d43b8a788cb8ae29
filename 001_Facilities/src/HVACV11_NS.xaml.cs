/*
 * Animates an air-handling unit with nine on/off parts (a supply fan, two coolers, four heaters
 * and two steam elements) and six text readouts. A caller can switch every part at once through
 * Run, or one part at a time through ControlByString using the keys registered in VarDictionary.
 * Readouts are set through SetValueByString or the public setters. Each part has a cached flag, so
 * its Run or Stop is called only when the requested state differs from the last one applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{
    /// <summary>
    /// HVACV11_NS.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HVACV11_NS : BaseAnimation
    {
        /// <summary>
        /// Each flag holds the last state passed to its element and starts as false, so a first
        /// request to stop does nothing.
        /// </summary>
        bool bSAFan;
        bool bCooling1;
        bool bCooling2;
        bool bHeating1;
        bool bHeating2;
        bool bHeating3;
        bool bHeating4;
        bool bRunSteam1;
        bool bRunSteam2;

        public HVACV11_NS()
        {
            InitializeComponent();

            AniName = "DDC-470 공조기 V1.1 컨트롤러 비표준 ";

            // These keys are the strings ControlByString matches: nameof(SAFan) gives "SAFan" and
            // nameof(Steam1) gives "Steam1". The other keys are literals because they differ from
            // the element names; for example, "Cooling1" drives Cooler1.
            VarDictionary.Add(nameof(SAFan), "SA Fan");
            VarDictionary.Add("Cooling1", "냉방1");
            VarDictionary.Add("Cooling2", "냉방2");
            VarDictionary.Add("Heating1", "난방1");
            VarDictionary.Add("Heating2", "난방2");
            VarDictionary.Add("Heating3", "난방3");
            VarDictionary.Add("Heating4", "난방4");
            VarDictionary.Add(nameof(Steam1), "가습1");
            VarDictionary.Add(nameof(Steam2), "가습2");
        }

        private void Ani_SAFan(bool bRun)
        {
            // Example: with bSAFan false, two Run(true) calls in a row start the fan once, because
            // the second call finds the flag already true and returns.
            if (this.bSAFan != bRun)
            {
                if (bRun)
                    this.SAFan.Run();
                else
                    this.SAFan.Stop();

                // The flag is set only after Run or Stop returns, so if that call throws, the old
                // state stays and the next request tries again.
                this.bSAFan = bRun;
            }
        }

        private void Ani_Cooling1(bool bRun)
        {
            if (this.bCooling1 != bRun)
            {
                if (bRun)
                    this.Cooler1.Run();
                else
                    this.Cooler1.Stop();

                this.bCooling1 = bRun;
            }
        }

        private void Ani_Cooling2(bool bRun)
        {
            if (this.bCooling2 != bRun)
            {
                if (bRun)
                    this.Cooler2.Run();
                else
                    this.Cooler2.Stop();

                this.bCooling2 = bRun;
            }
        }

        private void Ani_Heating1(bool bRun)
        {
            if (this.bHeating1 != bRun)
            {
                if (bRun)
                    this.Heater1.Run();
                else
                    this.Heater1.Stop();

                this.bHeating1 = bRun;
            }
        }

        private void Ani_Heating2(bool bRun)
        {
            if (this.bHeating2 != bRun)
            {
                if (bRun)
                    this.Heater2.Run();
                else
                    this.Heater2.Stop();

                this.bHeating2 = bRun;
            }
        }

        private void Ani_Heating3(bool bRun)
        {
            if (this.bHeating3 != bRun)
            {
                if (bRun)
                    this.Heater3.Run();
                else
                    this.Heater3.Stop();

                this.bHeating3 = bRun;
            }
        }

        private void Ani_Heating4(bool bRun)
        {
            if (this.bHeating4 != bRun)
            {
                if (bRun)
                    this.Heater4.Run();
                else
                    this.Heater4.Stop();

                this.bHeating4 = bRun;
            }
        }

        private void Ani_Steam1(bool bRun)
        {
            // The steam flags use a bRun prefix, but the guard works the same way as the other
            // parts.
            if (this.bRunSteam1 != bRun)
            {
                if (bRun)
                    this.Steam1.Run();
                else
                    this.Steam1.Stop();

                this.bRunSteam1 = bRun;
            }
        }

        private void Ani_Steam2(bool bRun)
        {
            if (this.bRunSteam2 != bRun)
            {
                if (bRun)
                    this.Steam2.Run();
                else
                    this.Steam2.Stop();

                this.bRunSteam2 = bRun;
            }
        }

        /// <summary>
        /// The text is shown exactly as given, with no formatting or unit added.
        /// </summary>
        public void SetTemper(string value)
        {
            this.txtTemper.Text = value;
        }

        public void SetHumi(string value)
        {
            this.txtHumi.Text = value;
        }

        public void SetCooling(string value)
        {
            this.txtCooling.Text = value;
        }

        public void SetHeating(string value)
        {
            this.txtHeating.Text = value;
        }

        public void SetHumidifying(string value)
        {
            this.txtHumidifying.Text = value;
        }

        public void SetDehumidifying(string value)
        {
            this.txtDehumidifying.Text = value;
        }

        /// <summary>
        /// Applies one state to all nine parts in the order fan, coolers, heaters, steam. Parts
        /// already in that state are skipped by their own guards.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_SAFan(bRun);

            Ani_Cooling1(bRun);
            Ani_Cooling2(bRun);

            Ani_Heating1(bRun);
            Ani_Heating2(bRun);
            Ani_Heating3(bRun);
            Ani_Heating4(bRun);

            Ani_Steam1(bRun);
            Ani_Steam2(bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            // The switch matches exact, case-sensitive strings, and an unknown name falls to
            // default and changes nothing. Each case calls one guarded toggle, so the other parts
            // keep their state.
            switch (prop)
            {
                case nameof(SAFan): Ani_SAFan(bRun); break;
                case "Cooling1": Ani_Cooling1(bRun); break;
                case "Cooling2": Ani_Cooling2(bRun); break;
                case "Heating1": Ani_Heating1(bRun); break;
                case "Heating2": Ani_Heating2(bRun); break;
                case "Heating3": Ani_Heating3(bRun); break;
                case "Heating4": Ani_Heating4(bRun); break;
                case nameof(Steam1): Ani_Steam1(bRun); break;
                case nameof(Steam2): Ani_Steam2(bRun); break;
                default:
                    break;
            }
        }

        public override void SetValueByString(string prop, string value)
        {
            // These keys are separate from the control keys and are not in VarDictionary. An
            // unmatched key has no case and is ignored.
            switch (prop)
            {
                case "Temper": SetTemper(value); break;
                case "Humi": SetHumi(value); break;

                case "Cooling": SetCooling(value); break;
                case "Heating": SetHeating(value); break;

                case "Humidifying": SetHumidifying(value); break;
                case "Dehumidifying": SetDehumidifying(value); break;
            }
        }
    }
}
