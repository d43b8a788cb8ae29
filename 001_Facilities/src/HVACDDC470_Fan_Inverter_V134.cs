/*
 * Drives an animated air-handler panel for a fan-inverter controller. It starts and stops a supply
 * fan, four cooling stages, five heating stages and two steam elements, and updates dampers,
 * readings and step-count grids from strings. Host code reaches it through the BaseAnimation
 * overrides: Run switches every animated part at once, ControlByString switches one part or a
 * damper's visibility by name, and SetValueByString routes a named value to a setter. Each
 * animated part has a private flag holding its last commanded state. Its Ani_ method compares
 * against that flag, so the control only receives Run or Stop when the state actually changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using HVACControlLibrary;

namespace Facilities
{
    public partial class HVACDDC470_Fan_Inverter_V134 : BaseAnimation
    {
        /// <summary>
        /// Last state sent to the supply fan. It starts false, so a first Run(false) calls nothing
        /// and only Run(true) triggers the first start. The other flags below follow the same rule
        /// for their own part.
        /// </summary>
        private bool bSAFan = false;
        private bool bCooling1 = false;
        private bool bCooling2 = false;
        private bool bCooling3 = false;
        private bool bCooling4 = false;
        private bool bHeating1 = false;
        private bool bHeating2 = false;
        private bool bHeating3 = false;
        private bool bHeating4 = false;
        private bool bHeating5 = false;
        private bool bRunSteam1 = false;
        private bool bRunSteam2 = false;

        /// <summary>
        /// Sets the display name and registers nine names with their display labels. The keys are
        /// the same strings ControlByString accepts; Cooling3, Cooling4, Heating5 and the Show
        /// names are accepted there without an entry here.
        /// </summary>
        public HVACDDC470_Fan_Inverter_V134()
        {
            this.InitializeComponent();
            AniName = "DDC-470 공조기 팬 인버터 V1.34 컨트롤러";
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

        #region Animation
        /// <summary>
        /// Sends Run or Stop only on a change of state, then records it, so calling twice with true
        /// starts the fan once. Every Ani_ method below repeats this pattern for its own control.
        /// </summary>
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
        /// Same change-only switch for the first steam element; it calls Run or Stop without
        /// touching any visibility.
        /// </summary>
        private void Ani_Steam1(bool bRun)
        {
            if (bRunSteam1 != bRun)
            {
                if (bRun)
                {
                    Steam1.Run();
                }
                else
                {
                    Steam1.Stop();
                }
                bRunSteam1 = bRun;
            }
        }
        private void Ani_Steam2(bool bRun)
        {
            if (bRunSteam2 != bRun)
            {
                if (bRun)
                {
                    Steam2.Run();
                }
                else
                {
                    Steam2.Stop();
                }
                bRunSteam2 = bRun;
            }
        }
        #endregion

        #region Value Setter
        /// <summary>
        /// Text setters copy the string as given, with no parsing or formatting, so any units or
        /// decimals must already be in value.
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
        public void SetAO1Name(string value)
        {
            AO1Name.Text = value;
        }
        /// <summary>
        /// Parses value as a whole number before setting the damper opening. A value that fails to
        /// parse, such as "45.5", an empty string or null, leaves the previous opening unchanged.
        /// The parsed number is passed on without a range check.
        /// </summary>
        public void SetOADamper(string value)
        {
            int nValue = 0;
            if (Int32.TryParse(value, out nValue))
                OADamper.OpenValue = nValue;
        }
        /// <summary>
        /// Same parse-or-ignore rule as SetOADamper, applied to RADamper.
        /// </summary>
        public void SetRADamper(string value)
        {
            int nValue = 0;
            if (Int32.TryParse(value, out nValue))
                RADamper.OpenValue = nValue;
        }
        public void SetSADamper(string value)
        {
            int nValue = 0;
            if (Int32.TryParse(value, out nValue))
                SADamper.OpenValue = nValue;
        }
        /// <summary>
        /// Collapsed removes the damper from layout rather than only hiding it, so surrounding
        /// elements can shift when it is turned off.
        /// </summary>
        public void ShowOADamper(bool value)
        {
            if (value)
            {
                OADamper.Visibility = Visibility.Visible;
            }
            else
            {
                OADamper.Visibility = Visibility.Collapsed;
            }
        }
        public void ShowRADamper(bool value)
        {
            if (value)
            {
                RADamper.Visibility = Visibility.Visible;
            }
            else
            {
                RADamper.Visibility = Visibility.Collapsed;
            }
        }
        public void ShowSADamper(bool value)
        {
            if (value)
            {
                SADamper.Visibility = Visibility.Visible;
            }
            else
            {
                SADamper.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Takes one flag but shows or collapses both humidifier graphics and both of their labels
        /// together. There is no way here to show only the first.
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
                Humidifier1.Visibility = Visibility.Collapsed;
                Humidifier1Text.Visibility = Visibility.Collapsed;
                Humidifier2.Visibility = Visibility.Collapsed;
                Humidifier2Text.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Turns the number of heating stages into visible columns of grHeatingStep; unparsable
        /// input leaves the grid as it was.
        /// </summary>
        public void SetHeatingStep(string value)
        {
            int nValue = 0;
            if (Int32.TryParse(value, out nValue))
            {
                ShowColumnDefinitionCount(grHeatingStep, nValue);
            }
        }
        public void SetCoolingStep(string value)
        {
            int nValue = 0;
            if (Int32.TryParse(value, out nValue))
            {
                ShowColumnDefinitionCount(grCoolingStep, nValue);
            }
        }
        public void SetHumiStep(string value)
        {
            int nValue = 0;
            if (Int32.TryParse(value, out nValue))
            {
                ShowColumnDefinitionCount(grHumiStep, nValue);
            }
        }
        /// <summary>
        /// Gives the first count columns equal star width and the rest zero width, in column order.
        /// Example: with five columns and count 3, columns 0–2 get one third of the width each and
        /// columns 3 and 4 are hidden. A count of 0 or below hides all columns, and a count above
        /// the column total shows them all.
        /// </summary>
        private void ShowColumnDefinitionCount(Grid grid, int count)
        {
            int nCount = 0;
            GridLength star = new GridLength(1, GridUnitType.Star);
            GridLength zero = new GridLength(0);
            foreach (var column in grid.ColumnDefinitions)
            {
                // The postfix increment compares the column's zero-based index before advancing,
                // so exactly count columns pass.
                if (nCount++ < count)
                    column.Width = star;
                else
                    column.Width = zero;
            }
        }
        #endregion

        #region Facility 구현 메소드
        /// <summary>
        /// 시작/정지를 수행합니다.
        /// </summary>
        public override void Run(bool bRun)
        {
            // Applies the same state to all twelve animated parts in turn; parts already in that
            // state are skipped by their Ani_ methods.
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
        /// 이름을 참조해서 제어를 수행합니다.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            // Names not listed fall through to default and are ignored. The Show cases reuse bRun
            // as a visibility flag instead of a run state.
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
                case "ShowOADamper":
                    ShowOADamper(bRun);
                    break;
                case "ShowRADamper":
                    ShowRADamper(bRun);
                    break;
                case "ShowSADamper":
                    ShowSADamper(bRun);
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
            // Unknown property names are ignored. Text values go straight to the labels, while
            // damper and step values are parsed and dropped if they are not whole numbers.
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
                case "RADamper":
                    SetRADamper(value);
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
                case "HeatingStep":
                    SetHeatingStep(value);
                    break;
                case "CoolingStep":
                    SetCoolingStep(value);
                    break;
                case "HumiStep":
                    SetHumiStep(value);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
