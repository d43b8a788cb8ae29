/*
 * Drives a WPF animation panel for an air handling unit controller, with one supply fan, four
 * cooling stages, five heating stages and two humidifier outputs, plus text readouts for
 * temperature, humidity and four analog outputs. The constructor registers each on/off output tag
 * and its display label in the inherited VarDictionary. Callers then switch outputs either all at
 * once through Run or one at a time through ControlByString, and push readout text through
 * SetValueByString. Each output keeps its last state in a private flag, so an animation is started
 * or stopped only when the requested state actually changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{
    /// <summary>
    /// HVACV122.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HVACV122 : BaseAnimation
    {
        /// <summary>
        /// InitializeComponent has to run first, because the named elements (SAFan, Cooler1 and so
        /// on) that the Ani_ methods call are created by it.
        /// </summary>
        public HVACV122()
        {
            InitializeComponent();

            this.AniName = "DDC-470 공조기 V1.22 컨트롤러";

            //출력태그
            this.VarDictionary.Add("SAFan", "SA Fan");
            this.VarDictionary.Add("Cooling1", "냉방1");
            this.VarDictionary.Add("Cooling2", "냉방2");
            this.VarDictionary.Add("Cooling3", "냉방3");
            this.VarDictionary.Add("Cooling4", "냉방4");
            this.VarDictionary.Add("Heating1", "난방1");
            this.VarDictionary.Add("Heating2", "난방2");
            this.VarDictionary.Add("Heating3", "난방3");
            this.VarDictionary.Add("Heating4", "난방4");
            this.VarDictionary.Add("Heating5", "난방5");
            this.VarDictionary.Add("Steam1", "가습1");
            this.VarDictionary.Add("Steam2", "가습2");

        }

        /// <summary>
        /// These flags hold the last state sent to each animation element and start as false, so a
        /// first request to stop an output makes no call at all.
        /// </summary>
        bool bSAFan;
        bool bCooling1, bCooling2, bCooling3, bCooling4;
        bool bHeating1, bHeating2, bHeating3, bHeating4, bHeating5;
        bool bRunSteam1;
        bool bRunSteam2;

        /// <summary>
        /// The method acts only on a change of state. For example, calling it with true twice calls
        /// SAFan.Run once, and the second call does nothing until a false arrives and calls
        /// SAFan.Stop.
        /// </summary>
        private void Ani_SAFan(bool bRun)
        {
            if (bSAFan != bRun)
            {
                if (bRun)
                    SAFan.Run();
                else
                    SAFan.Stop();
                // The flag is updated after Run or Stop so that it matches what the element was
                // last told to do.
                bSAFan = bRun;
            }
        }
        /// <summary>
        /// Each of the four cooling stages follows the same pattern: its own flag guards the Run
        /// and Stop calls on its own element.
        /// </summary>
        private void Ani_Cooling1(bool bRun)
        {
            if (bCooling1 != bRun)
            {
                if (bRun)
                    Cooler1.Run();
                else
                    Cooler1.Stop();
                bCooling1 = bRun;
            }
        }

        private void Ani_Cooling2(bool bRun)
        {
            if (bCooling2 != bRun)
            {
                if (bRun)
                    Cooler2.Run();
                else
                    Cooler2.Stop();
                bCooling2 = bRun;
            }
        }

        private void Ani_Cooling3(bool bRun)
        {
            if (bCooling3 != bRun)
            {
                if (bRun)
                    Cooler3.Run();
                else
                    Cooler3.Stop();
                bCooling3 = bRun;
            }
        }

        private void Ani_Cooling4(bool bRun)
        {
            if (bCooling4 != bRun)
            {
                if (bRun)
                    Cooler4.Run();
                else
                    Cooler4.Stop();
                bCooling4 = bRun;
            }
        }


        /// <summary>
        /// Each of the five heating stages uses the same change-only guard as the cooling stages,
        /// each with its own flag and element.
        /// </summary>
        private void Ani_Heating1(bool bRun)
        {
            if (bHeating1 != bRun)
            {
                if (bRun)
                    Heater1.Run();
                else
                    Heater1.Stop();
                bHeating1 = bRun;
            }
        }

        private void Ani_Heating2(bool bRun)
        {
            if (bHeating2 != bRun)
            {
                if (bRun)
                    Heater2.Run();
                else
                    Heater2.Stop();
                bHeating2 = bRun;
            }
        }

        private void Ani_Heating3(bool bRun)
        {
            if (bHeating3 != bRun)
            {
                if (bRun)
                    Heater3.Run();
                else
                    Heater3.Stop();
                bHeating3 = bRun;
            }
        }

        private void Ani_Heating4(bool bRun)
        {
            if (bHeating4 != bRun)
            {
                if (bRun)
                    Heater4.Run();
                else
                    Heater4.Stop();
                bHeating4 = bRun;
            }
        }

        private void Ani_Heating5(bool bRun)
        {
            if (bHeating5 != bRun)
            {
                if (bRun)
                    Heater5.Run();
                else
                    Heater5.Stop();
                bHeating5 = bRun;
            }
        } 

        /// <summary>
        /// The two humidifier outputs keep their state in the bRunSteam flags rather than in fields
        /// named after the tag.
        /// </summary>
        private void Ani_Steam1(bool bRun)
        {
            if (bRunSteam1 != bRun)
            {
                if (bRun)                
                    Steam1.Run();
                else
                    Steam1.Stop();
                bRunSteam1 = bRun;
            }
        }
        private void Ani_Steam2(bool bRun)
        {
            if (bRunSteam2 != bRun)
            {
                if (bRun)
                    Steam2.Run();
                else
                    Steam2.Stop();
                bRunSteam2 = bRun;
            }
        }


        #region Set Setpoint, AO

        /// <summary>
        /// The value string is shown exactly as given, with no parsing, unit or rounding applied,
        /// so any formatting has to be done by the caller. As with any WPF element, these setters
        /// have to be called on the UI thread.
        /// </summary>
        public void SetTemper(string value)
        {
            txtTemper.Text = value;
        }

        public void SetHumi(string value)
        {
            txtHumi.Text = value;
        }


        /// <summary>
        /// AO1 to AO4 are readout texts only and do not start or stop any animation.
        /// </summary>
        public void SetAO1(string value)
        {
            txtAO1.Text = value;
        }

        public void SetAO2(string value)
        {
            txtAO2.Text = value;
        }

        public void SetAO3(string value)
        {
            txtAO3.Text = value;
        }

        public void SetAO4(string value)
        {
            txtAO4.Text = value;
        }

       
        #endregion
        
        /// <summary>
        /// Applies one state to all twelve outputs. Because each call is guarded, Run(true) on a
        /// unit whose outputs are already partly running starts only the ones that were stopped.
        /// </summary>
        public override void Run(bool bRun)
        {
            
            Ani_SAFan(bRun);
            Ani_Cooling1(bRun);
            Ani_Cooling2(bRun);
            Ani_Cooling3(bRun);
            Ani_Cooling4(bRun);
            Ani_Heating1(bRun);
            Ani_Heating2(bRun);
            Ani_Heating3(bRun);
            Ani_Heating4(bRun);
            Ani_Heating5(bRun);            
            Ani_Steam1(bRun);
            Ani_Steam2(bRun);
        }

        /// <summary>
        /// Switches one output by its tag key. The match is exact and case-sensitive, so a key such
        /// as "safan" or one not listed here is silently ignored.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "SAFan":
                    Ani_SAFan(bRun);
                    break;
                case "Cooling1":
                    Ani_Cooling1(bRun);
                    break;
                case "Cooling2":
                    Ani_Cooling2(bRun);
                    break;
                case "Cooling3":
                    Ani_Cooling3(bRun);
                    break;
                case "Cooling4":
                    Ani_Cooling4(bRun);
                    break;
                case "Heating1":
                    Ani_Heating1(bRun);
                    break;
                case "Heating2":
                    Ani_Heating2(bRun);
                    break;
                case "Heating3":
                    Ani_Heating3(bRun);
                    break;
                case "Heating4":
                    Ani_Heating4(bRun);
                    break;
                case "Heating5":
                    Ani_Heating5(bRun);
                    break;                
                case "Steam1":
                    Ani_Steam1(bRun);
                    break;
                case "Steam2":
                    Ani_Steam2(bRun);
                    break;
            }
        }

        /// <summary>
        /// Routes a readout value by key. These keys are not registered in VarDictionary, and an
        /// unknown key changes nothing.
        /// </summary>
        public override void SetValueByString(string prop, string value)
        {
            switch (prop)
            {                
                case "Temper":
                    SetTemper(value);
                    break;
                case "Humi":
                    SetHumi(value);
                    break;
                case "AO1":
                    SetAO1(value);
                    break;
                case "AO2":
                    SetAO2(value);
                    break;
                case "AO3":
                    SetAO3(value);
                    break;
                case "AO4":
                    SetAO4(value);
                    break;
            }
        }
    }
}
