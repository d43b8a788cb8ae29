/*
 * Drives an air-handler diagram whose fans, coolers, heaters and steam humidifiers animate, whose
 * dampers open to a set amount, and whose text labels show live readings. External code reaches it
 * through the BaseAnimation overrides: Run switches every device at once, ControlByString switches
 * one device or damper visibility by key, and SetValueByString routes a string value to a setter
 * by key. Each device's running state is kept in a private flag, so Run and Stop are only issued
 * to a device when its state actually changes. Numeric inputs arrive as strings and are parsed
 * before use; text that does not parse is ignored and leaves the diagram unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// HVACV112_Damper.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HVACV112_Damper : BaseAnimation
    {
        /// <summary>
        /// The constructor must run InitializeComponent first, because the named elements used by
        /// every other method exist only after it returns.
        /// </summary>
        public HVACV112_Damper()
        {
            InitializeComponent();
            AniName = "DDC-470 공조기 V1.1 컨트롤러 비표준 ";

            // Registers nine keys with display labels; every key here is also accepted by
            // ControlByString, which additionally handles Cooling3, Cooling4, Heating5 and the
            // four Show damper keys.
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
        /// Last state sent to each animated element; all start false, matching a diagram that has
        /// never been told to run.
        /// </summary>
        bool bSAFan = false;
        bool bCooling1 = false;
        bool bCooling2 = false;
        bool bCooling3 = false;
        bool bCooling4 = false;
        bool bHeating1 = false;
        bool bHeating2 = false;
        bool bHeating3 = false;
        bool bHeating4 = false;
        bool bHeating5 = false;
        bool bRunSteam1 = false;
        bool bRunSteam2 = false;

        /// <summary>
        /// Each Ani_ method is edge-triggered: it calls Run or Stop only when the requested state
        /// differs from its flag, then records the new state. Calling with the same value twice
        /// does nothing, and calling with false before any true does not call Stop.
        /// </summary>
        private void Ani_SAFan(bool bRun) { if (bSAFan != bRun) { if (bRun) SAFan.Run(); else SAFan.Stop(); bSAFan = bRun; } }
        private void Ani_Cooling1(bool bRun) { if (bCooling1 != bRun) { if (bRun) Cooler1.Run(); else Cooler1.Stop(); bCooling1 = bRun; } }
        private void Ani_Cooling2(bool bRun) { if (bCooling2 != bRun) { if (bRun) Cooler2.Run(); else Cooler2.Stop(); bCooling2 = bRun; } }
        private void Ani_Cooling3(bool bRun) { if (bCooling3 != bRun) { if (bRun) Cooler3.Run(); else Cooler3.Stop(); bCooling3 = bRun; } }
        private void Ani_Cooling4(bool bRun) { if (bCooling4 != bRun) { if (bRun) Cooler4.Run(); else Cooler4.Stop(); bCooling4 = bRun; } }
        private void Ani_Heating1(bool bRun) { if (bHeating1 != bRun) { if (bRun) Heater1.Run(); else Heater1.Stop(); bHeating1 = bRun; } }
        private void Ani_Heating2(bool bRun) { if (bHeating2 != bRun) { if (bRun) Heater2.Run(); else Heater2.Stop(); bHeating2 = bRun; } }
        private void Ani_Heating3(bool bRun) { if (bHeating3 != bRun) { if (bRun) Heater3.Run(); else Heater3.Stop(); bHeating3 = bRun; } }
        private void Ani_Heating4(bool bRun) { if (bHeating4 != bRun) { if (bRun) Heater4.Run(); else Heater4.Stop(); bHeating4 = bRun; } }
        private void Ani_Heating5(bool bRun) { if (bHeating5 != bRun) { if (bRun) Heater5.Run(); else Heater5.Stop(); bHeating5 = bRun; } }
        private void Ani_Steam1(bool bRun) { if (bRunSteam1 != bRun) { if (bRun) Steam1.Run(); else Steam1.Stop(); bRunSteam1 = bRun; } }
        private void Ani_Steam2(bool bRun) { if (bRunSteam2 != bRun) { if (bRun) Steam2.Run(); else Steam2.Stop(); bRunSteam2 = bRun; } }

        /// <summary>
        /// These setters copy the string into the label as is, with no parsing or formatting, so an
        /// empty string clears the label.
        /// </summary>
        public void SetTemper(string value){ txtTemper.Text = value; }
        public void SetHumi(string value){ txtHumi.Text = value; }
        public void SetCooling(string value){ txtCooling.Text = value; }
        public void SetHeating(string value){ txtHeating.Text = value; }
        public void SetHumidifying(string value){ txtHumidifying.Text = value; }
        public void SetDehumidifying(string value){ txtDehumidifying.Text = value; }
        public void SetAO1Name(string value){ AO1Name.Text = value; }
        public void SetAO2Name(string value){ AO2Name.Text = value; }
        public void SetAO3Name(string value){ AO3Name.Text = value; }
        public void SetAO4Name(string value){ AO4Name.Text = value; }
        /// <summary>
        /// The damper setters only assign OpenValue when the string parses as an integer; "45" sets
        /// 45, while "45.5" or "" keeps the previous opening. No range is enforced here.
        /// </summary>
        public void SetOADamper(string value) { int nValue = 0; if(int.TryParse(value, out nValue)) OADamper.OpenValue = nValue; }
        public void SetEADamper(string value) { int nValue = 0; if(int.TryParse(value, out nValue)) EADamper.OpenValue = nValue; }
        public void SetRADamper(string value) { int nValue = 0; if(int.TryParse(value, out nValue)) RADamper.OpenValue = nValue; }
        public void SetSADamper(string value) { int nValue = 0; if(int.TryParse(value, out nValue)) SADamper.OpenValue = nValue; }
        /// <summary>
        /// Collapsed, not Hidden, so a hidden damper also gives up its layout space.
        /// </summary>
        public void ShowOADamper(bool value) { if (value) OADamper.Visibility = Visibility.Visible; else OADamper.Visibility = Visibility.Collapsed; }
        public void ShowEADamper(bool value) { if (value) EADamper.Visibility = Visibility.Visible; else EADamper.Visibility = Visibility.Collapsed; }
        public void ShowRADamper(bool value) { if (value) RADamper.Visibility = Visibility.Visible; else RADamper.Visibility = Visibility.Collapsed; }
        public void ShowSADamper(bool value) { if (value) SADamper.Visibility = Visibility.Visible; else SADamper.Visibility = Visibility.Collapsed; }
        /// <summary>
        /// One flag shows or collapses both humidifier shapes and both of their labels together.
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
        /// The step setters parse the count and pass it to ShowColumnDefinitionCount; an unparsable
        /// value leaves the current column widths as they are.
        /// </summary>
        public void SetHeatingStep(string value)
        {
            int nValue = 0;
            if (int.TryParse(value, out nValue))
            {
                ShowColumnDefinitionCount(grHeatingStep, nValue);
            }
        }
        public void SetCoolingStep(string value)
        {
            int nValue = 0;
            if (int.TryParse(value, out nValue))
            {
                ShowColumnDefinitionCount(grCoolingStep, nValue);
            }
        }
        public void SetHumiStep(string value)
        {
            int nValue = 0;
            if (int.TryParse(value, out nValue))
            {
                ShowColumnDefinitionCount(grHumiStep, nValue);
            }
        }

        /// <summary>
        /// Shows the first count columns of the grid and collapses the rest. With five columns and
        /// count 3, columns 0 to 2 get star width and share the space equally, and columns 3 and 4
        /// get width 0. A count of 0 or less collapses all columns, and a count above the column
        /// total shows all of them.
        /// </summary>
        private void ShowColumnDefinitionCount(Grid grid, int count)
        {
            int index = 0;
            // The two GridLength values are built once and reused for every column instead of per
            // iteration.
            GridLength star1 = new GridLength(1, GridUnitType.Star);
            GridLength length0 = new GridLength(0);
            foreach (ColumnDefinition definition in grid.ColumnDefinitions)
            {
                // The post-increment compares the column's zero-based position before advancing,
                // so exactly the first count columns take the star branch.
                if (index++ < count)
                    definition.Width = star1;
                else
                    definition.Width = length0;
            }
        }

        /// <summary>
        /// Sends the same state to all twelve devices, so Run(false) stops everything that is
        /// currently running and Run(true) starts everything, each call passing through the change
        /// check.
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
        /// Keys must match exactly, including case; an unknown key is ignored without error.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "SAFan": Ani_SAFan(bRun); break;
                case "Cooling1": Ani_Cooling1(bRun); break;
                case "Cooling2": Ani_Cooling2(bRun); break;
                case "Cooling3": Ani_Cooling3(bRun); break;
                case "Cooling4": Ani_Cooling4(bRun); break;
                case "Heating1": Ani_Heating1(bRun); break;
                case "Heating2": Ani_Heating2(bRun); break;
                case "Heating3": Ani_Heating3(bRun); break;
                case "Heating4": Ani_Heating4(bRun); break;
                case "Heating5": Ani_Heating5(bRun); break;
                case "Steam1": Ani_Steam1(bRun); break;
                case "Steam2": Ani_Steam2(bRun); break;

                // For these keys the bool is used as a visibility flag rather than a running
                // state.
                case "ShowOADamper": ShowOADamper(bRun); break;
                case "ShowEADamper": ShowEADamper(bRun); break;
                case "ShowRADamper": ShowRADamper(bRun); break;
                case "ShowSADamper": ShowSADamper(bRun); break;
            }
        }

        /// <summary>
        /// Maps a key to its setter; matching is exact and case-sensitive, and an unrecognised key
        /// changes nothing.
        /// </summary>
        public override void SetValueByString(string prop, string value)
        {
            switch (prop)
            {
                case "Temper": SetTemper(value); break;
                case "Humi": SetHumi(value); break;
                case "Cooling": SetCooling(value); break;
                case "Heating": SetHeating(value); break;
                case "Humidifying": SetHumidifying(value); break;
                case "Dehumidifying": SetDehumidifying(value); break;
                case "RADamper": SetRADamper(value); break;
                case "EADamper": SetEADamper(value); break;
                case "SADamper": SetSADamper(value); break;
                case "OADamper": SetOADamper(value); break;
                case "AO1Name": SetAO1Name(value); break;
                case "AO2Name": SetAO2Name(value); break;
                case "AO3Name": SetAO3Name(value); break;
                case "AO4Name": SetAO4Name(value); break;
                case "HeatingStep": SetHeatingStep(value); break;
                case "CoolingStep": SetCoolingStep(value); break;
                case "HumiStep": SetHumiStep(value); break;
            }
        }
    }
}
