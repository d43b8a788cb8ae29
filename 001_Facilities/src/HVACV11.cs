/*
 * Drives an animated air-handler panel with RA and SA fans, one cooler, one heater and one steam
 * element, plus text readouts for dampers, temperatures, humidities and control outputs. Run
 * switches all five animated parts, ControlByString switches one by name, and SetValueByString
 * routes a named string to its label. Each animated part keeps a private flag of its last
 * commanded state, and the Ani_ methods call Run or Stop only when that state changes. Readouts
 * are plain text; nothing here parses or checks a value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using HVACControlLibrary;

namespace Facilities
{
    public partial class HVACV11 : BaseAnimation
    {
        /// <summary>
        /// Last commanded state of each part. All start false, so a first Run(false) calls nothing
        /// and the first Run(true) starts every part.
        /// </summary>
        private bool bRAFan = false;
        private bool bSAFan = false;
        private bool bCooling = false;
        private bool bHeating = false;
        private bool bRunSteam = false;

        /// <summary>
        /// Registers exactly the five names ControlByString accepts, each paired with a display
        /// label for the host.
        /// </summary>
        public HVACV11()
        {
            this.InitializeComponent();
            AniName = "DDC-470 공조기 V1.1 컨트롤러 ";
            VarDictionary.Add("RAFan", "RA Fan");
            VarDictionary.Add("SAFan", "SA Fan");
            VarDictionary.Add("Cooling", "냉방");
            VarDictionary.Add("Heating", "난방");
            VarDictionary.Add("Steam", "가습");
        }

        #region Animation
        /// <summary>
        /// Calls Run or Stop only when the requested state differs from the stored one, then stores
        /// it, so repeated identical calls do nothing. The four other Ani_ methods follow this
        /// pattern.
        /// </summary>
        private void Ani_RAFan(bool bRun)
        {
            if(bRAFan!=bRun)
            {
                if (bRun)
                    RAFan.Run();
                else
                    RAFan.Stop();
                bRAFan = bRun;
            }
        }
        private void Ani_SAFan(bool bRun)
        {
            if (bSAFan != bRun)
            {
                if (bRun)
                    SAFan.Run();
                else
                    SAFan.Stop();
                bSAFan = bRun;
            }
        }
        private void Ani_Cooling(bool bRun)
        {
            if (bCooling != bRun)
            {
                if (bRun)
                    Cooler.Run();
                else
                    Cooler.Stop();
                bCooling = bRun;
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
        /// <summary>
        /// Unlike the other parts, the steam element is also shown or hidden as it starts and
        /// stops. Hidden keeps its layout space, so the panel does not shift when it stops.
        /// </summary>
        private void Ani_Steam(bool bRun)
        {
            if (bRunSteam != bRun)
            {
                if (bRun)
                {
                    Steam.Visibility = Visibility.Visible;
                    Steam.Run();
                }
                else
                {
                    Steam.Visibility = Visibility.Hidden;
                    Steam.Stop();
                }
                bRunSteam = bRun;
            }
        }
        #endregion

        #region Value Setter
        /// <summary>
        /// Damper positions are shown as raw text here, not parsed into numbers. Every setter in
        /// this region copies the string unchanged into its label.
        /// </summary>
        public void SetEADamper(string value)
        {
            txtEADamper.Text = value;
        }
        public void SetOADamper(string value)
        {
            txtOADamper.Text = value;
        }
        public void SetTemper(string value)
        {
            txtTemper.Text = value;
        }
        public void SetHumi(string value)
        {
            txtHumi.Text = value;
        }
        /// <summary>
        /// The EA, OA and mixed air readings each have their own temperature and humidity label,
        /// set independently of the main readings.
        /// </summary>
        public void SetEATemper(string value)
        {
            txtEATemper.Text = value;
        }
        public void SetEAHumi(string value)
        {
            txtEAHumi.Text = value;
        }
        public void SetOATemper(string value)
        {
            txtOATemper.Text = value;
        }
        public void SetOAHumi(string value)
        {
            txtOAHumi.Text = value;
        }
        public void SetMixedTemper(string value)
        {
            txtMixedTemper.Text = value;
        }
        public void SetMixedHumi(string value)
        {
            txtMixedHumi.Text = value;
        }
        /// <summary>
        /// The Cooling, Heating, Humidifying and Dehumidifying readouts take whatever text the host
        /// sends, so any units or percent signs must already be in value.
        /// </summary>
        public void SetCooling(string value)
        {
            txtCooling.Text = value;
        }
        public void SetHeating(string value)
        {
            txtHeating.Text = value;
        }
        public void SetHumidifying(string value)
        {
            txtHumidifying.Text = value;
        }
        public void SetDehumidifying(string value)
        {
            txtDehumidifying.Text = value;
        }
        #endregion

        #region Facility 구현 메소드
        /// <summary>
        /// 시작/정지를 수행합니다.
        /// </summary>
        public override void Run(bool bRun)
        {
            // Sets the same state on all five parts in order; parts already in that state are
            // skipped by their Ani_ methods.
            Ani_RAFan(bRun);
            Ani_SAFan(bRun);
            Ani_Cooling(bRun);
            Ani_Heating(bRun);
            Ani_Steam(bRun);
        }
        /// <summary>
        /// 이름을 참조해서 제어를 수행합니다.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            // Names other than the five registered ones fall to the default case and are ignored.
            switch (prop)
            {
                case "RAFan": 
                    Ani_RAFan(bRun);
                    break;
                case "SAFan":
                    Ani_SAFan(bRun);
                    break;
                case "Cooling":
                    Ani_Cooling(bRun);
                    break;
                case "Heating":
                    Ani_Heating(bRun);
                    break;
                case "Steam":
                    Ani_Steam(bRun);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 속성의 이름을 참조해서 값을 설정합니다.
        /// </summary>
        public override void SetValueByString(string prop, string value)
        {
            // Maps fourteen property names to their setters. An unknown name changes nothing, and
            // no value is validated before it is displayed.
            switch (prop)
            {
                case "EADamper":
                    SetEADamper(value);
                    break;
                case "OADamper":
                    SetOADamper(value);
                    break;
                case "Temper":
                    SetTemper(value);
                    break;
                case "Humi":
                    SetHumi(value);
                    break;
                case "EATemper":
                    SetEATemper(value);
                    break;
                case "EAHumi":
                    SetEAHumi(value);
                    break;
                case "OATemper":
                    SetOATemper(value);
                    break;
                case "OAHumi":
                    SetOAHumi(value);
                    break;
                case "MixedTemper":
                    SetMixedTemper(value);
                    break;
                case "MixedHumi":
                    SetMixedHumi(value);
                    break;
                case "Cooling":
                    SetCooling(value);
                    break;
                case "Heating":
                    SetHeating(value);
                    break;
                case "Humidifying":
                    SetHumidifying(value);
                    break;
                case "Dehumidifying":
                    SetDehumidifying(value);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
