/*
 * Animates one air-handling unit on a WPF panel from commands that arrive by property name.
 * ControlByString, or Run for all nine at once, routes on/off requests for the supply fan, two
 * coolers, four heaters and two steam units to guarded toggles. Each toggle starts or stops its
 * element only when the request differs from the cached flag. SetValueByString routes text
 * readouts, analog-output labels and four damper openings to setters, and further boolean commands
 * switch element visibility. The bool fields are the only state kept between calls, and they
 * mirror the last state sent to each guarded element.
 */
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using HVACControlLibrary;


namespace Facilities
{
    public partial class HVACV11_Damper_NS : BaseAnimation
    {
        #region "상태 저장 변수"
        /// <summary>
        /// Each flag holds the last state pushed to its element; because all start false, a first
        /// request to stop is skipped and only a request to run reaches the element.
        /// </summary>
        private bool bSAFan = false;
        private bool bCooling1 = false;
        private bool bCooling2 = false;
        private bool bHeating1 = false;
        private bool bHeating2 = false;
        private bool bHeating3 = false;
        private bool bHeating4 = false;
        private bool bRunSteam1 = false;
        private bool bRunSteam2 = false;

        #endregion

        /// <summary>
        /// Registers a display label for each of the nine run/stop elements, keyed by the same
        /// strings ControlByString switches on; the visibility, ERFan and humidifier commands are
        /// not registered here.
        /// </summary>
        public HVACV11_Damper_NS()
        {
            // Must run first so the named XAML elements used by every other method exist.
            InitializeComponent();
            AniName = "DDC-470 공조기 V1.1 컨트롤러 비표준 ";
            VarDictionary.Add("SAFan", "SA Fan");
            VarDictionary.Add("Cooling1", "냉방1");
            VarDictionary.Add("Cooling2", "냉방2");
            VarDictionary.Add("Heating1", "난방1");
            VarDictionary.Add("Heating2", "난방2");
            VarDictionary.Add("Heating3", "난방3");
            VarDictionary.Add("Heating4", "난방4");
            VarDictionary.Add("Steam1", "가습1");
            VarDictionary.Add("Steam2", "가습2");
        }


        /// <summary>
        /// Guarded toggle: two calls with true call SAFan.Run once, and a following call with false
        /// calls Stop once, so repeated identical commands cost nothing.
        /// </summary>
        private void Ani_SAFan(bool bRun)
        {
            if (bSAFan != bRun)
            {
                if (bRun)
                    SAFan.Run();
                else
                    SAFan.Stop();
                // The flag is updated only after Run or Stop returns, so if either throws the
                // cached state stays old and the next identical request is sent again.
                bSAFan = bRun;
            }
        }
        /// <summary>
        /// Same guarded pattern as the supply fan, driving Cooler1 from bCooling1.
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
        /// <summary>
        /// Heaters 1 to 4 each follow the same pattern with their own flag, so each can run
        /// independently of the others.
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
        /// <summary>
        /// Drives Steam1 from bRunSteam1; ControlByString reaches it through the key "Steam1".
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


        /// <summary>
        /// The string is shown exactly as given, with no parsing or unit formatting, so the caller
        /// supplies the final display text.
        /// </summary>
        public void SetTemper(string value)
        {
            txtTemper.Text = value;
        }
        public void SetHumi(string value)
        {
            txtHumi.Text = value;
        }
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

        /// <summary>
        /// Like the other readouts, an empty string simply clears the text.
        /// </summary>
        public void SetDehumidifying(string value)
        {
            txtDehumidifying.Text = value;
        }
        /// <summary>
        /// Sets the caption shown for the first analog output; AO2 to AO4 work the same way.
        /// </summary>
        public void SetAO1Name(string value)
        {
            AO1Name.Text = value;
        }
        public void SetAO2Name(string value)
        {
            AO2Name.Text = value;
        }
        public void SetAO3Name(string value)
        {
            AO3Name.Text = value;
        }
        public void SetAO4Name(string value)
        {
            AO4Name.Text = value;
        }

        /// <summary>
        /// Only whole-number text moves the damper: "50" sets 50, while "50.5", "" or null fail to
        /// parse and leave the previous opening in place; there is no range check, so "-10" or
        /// "250" pass through unchanged.
        /// </summary>
        public void SetOADamper(string value)
        {
            int openvalue = 0;
            if (int.TryParse(value, out openvalue))
                OADamper.OpenValue = openvalue;
        }
        public void SetEADamper(string value)
        {
            int openvalue = 0;
            if (int.TryParse(value, out openvalue))
                EADamper.OpenValue = openvalue;
        }
        public void SetRADamper(string value)
        {
            int openvalue = 0;
            if (int.TryParse(value, out openvalue))
                RADamper.OpenValue = openvalue;
        }
        public void SetSADamper(string value)
        {
            int openvalue = 0;
            if (int.TryParse(value, out openvalue))
                SADamper.OpenValue = openvalue;
        }
        /// <summary>
        /// Hidden keeps the damper's layout space, unlike Collapsed, so the rest of the diagram
        /// does not shift when it is turned off.
        /// </summary>
        public void ShowOADamper(bool value)
        {
            if (value)
                OADamper.Visibility = Visibility.Visible;
            else
                OADamper.Visibility = Visibility.Hidden;
        }
        public void ShowEADamper(bool value)
        {
            if (value)
                EADamper.Visibility = Visibility.Visible;
            else
                EADamper.Visibility = Visibility.Hidden;
        }
        public void ShowRADamper(bool value)
        {
            if (value)
                RADamper.Visibility = Visibility.Visible;
            else
                RADamper.Visibility = Visibility.Hidden;
        }
        public void ShowSADamper(bool value)
        {
            if (value)
                SADamper.Visibility = Visibility.Visible;
            else
                SADamper.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The exhaust fan and its caption are switched together so the label never shows without
        /// its fan.
        /// </summary>
        public void ShowEAFan(bool value)
        {
            if (value)
            {
                EAFan.Visibility = Visibility.Visible;
                EAFanText.Visibility = Visibility.Visible;
            }
            else
            {
                EAFan.Visibility = Visibility.Hidden;
                EAFanText.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Only the fan itself is toggled here; no caption is switched with it.
        /// </summary>
        public void ShowRAFan(bool value)
        {
            if (value)
                RAFan.Visibility = Visibility.Visible;
            else
                RAFan.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Showing unit 1 also hides unit 2 to give a one-humidifier layout, but hiding unit 1
        /// leaves unit 2 as it was.
        /// </summary>
        public void ShowHumidifier1(bool value)
        {
            if (value)
            {
                Humidifier1.Visibility = Visibility.Visible;
                Humidifier1Text.Visibility = Visibility.Visible;
                Humidifier2.Visibility = Visibility.Hidden;
                Humidifier2Text.Visibility = Visibility.Hidden;
            }
            else
            {
                Humidifier1.Visibility = Visibility.Hidden;
                Humidifier1Text.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Showing unit 2 also shows unit 1, and hiding hides both; order matters, since
        /// ShowHumidifier2(true) followed by ShowHumidifier1(true) ends with only unit 1 visible.
        /// </summary>
        public void ShowHumidifier2(bool value)
        {
            if (value)
            {
                Humidifier1.Visibility = Visibility.Visible;
                Humidifier1Text.Visibility = Visibility.Visible;
                Humidifier2.Visibility = Visibility.Visible;
                Humidifier2Text.Visibility = Visibility.Visible;
            }
            else
            {
                Humidifier1.Visibility = Visibility.Hidden;
                Humidifier1Text.Visibility = Visibility.Hidden;
                Humidifier2.Visibility = Visibility.Hidden;
                Humidifier2Text.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Starts or stops the return and exhaust fans as a pair. No cached flag guards this call,
        /// so every request reaches both fans, and visibility is not checked.
        /// </summary>
        public void ERAFanRunning(bool value)
        {
            if (value)
            {
                RAFan.Run();
                EAFan.Run();
            }
            else
            {
                RAFan.Stop();
                EAFan.Stop();
            }
        }

        /// <summary>
        /// Applies one state to the nine guarded elements only; the return and exhaust fans, the
        /// dampers and visibility are left untouched.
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
        /// <summary>
        /// Matching is exact and case-sensitive, and unknown names fall to the default branch and
        /// are ignored. The Show, Humidifier and ERFan keys reuse bRun as a visibility or pair-run
        /// switch rather than a guarded toggle.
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

                case "Steam1":
                    Ani_Steam1(bRun);
                    break;

                case "Steam2":
                    Ani_Steam2(bRun);
                    break;

                case "ShowOADamper":
                    ShowOADamper(bRun);
                    break;
                case "ShowEADamper":
                    ShowEADamper(bRun);
                    break;
                case "ShowRADamper":
                    ShowRADamper(bRun);
                    break;
                case "ShowSADamper":
                    ShowSADamper(bRun);
                    break;

                case "ShowRAFan":
                    ShowRAFan(bRun);
                    break;
                case "ShowEAFan":
                    ShowEAFan(bRun);
                    break;
                // "ERFan" drives both the return and exhaust fans through one command.
                case "ERFan":
                    ERAFanRunning(bRun);
                    break;
                case "Humidifier1":
                    ShowHumidifier1(bRun);
                    break;
                case "Humidifier2":
                    ShowHumidifier2(bRun);
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Routes a named value to its setter, again with exact matching and unknown names ignored;
        /// the damper keys parse their value as an integer, while all other keys display it as
        /// text.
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
                // The damper cases go through the TryParse setters, so bad text leaves the current
                // opening in place instead of throwing.
                case "RADamper":
                    SetRADamper(value);
                    break;
                case "EADamper":
                    SetEADamper(value);
                    break;
                case "SADamper":
                    SetSADamper(value);
                    break;
                case "OADamper":
                    SetOADamper(value);
                    break;
                case "AO1Name":
                    SetAO1Name(value);
                    break;
                case "AO2Name":
                    SetAO2Name(value);
                    break;
                case "AO3Name":
                    SetAO3Name(value);
                    break;
                case "AO4Name":
                    SetAO4Name(value);
                    break;

                default:
                    break;
            }
        }
    }
}
