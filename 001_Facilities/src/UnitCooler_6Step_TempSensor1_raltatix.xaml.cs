/*
 * Shows one six-step unit cooler as a tile. The constructor loads the tile's brushes from grMain
 * resources and then paints an initial state through SetControlState(-1). Later calls set the
 * title and the set-point text, switch the fan animation through Run, and pass the enable flag to
 * the fan while keeping a copy. Every SetControlState call repaints all status borders and label
 * colours, so only the latest state shows. The current temperature and the string-based setters
 * take no action here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;

namespace Facilities
{
    public partial class UnitCooler_6Step_TempSensor1_raltatix : UnitCooler_6Step_Sensor
    {
        public UnitCooler_6Step_TempSensor1_raltatix()
        {
            // This call must come first: SetColorsDefinition looks resources up on grMain, which
            // exists only after the XAML is loaded.
            InitializeComponent();
            // Brushes must be loaded before SetControlState runs, or it would assign null brushes
            // to the borders and labels.
            SetColorsDefinition();
            // Starts from state -1. Unless a ControlState member has that value, this falls to the
            // default branch, which shows the tile with disabled colours and "N/A" as the set
            // point.
            SetControlState(-1);
        }
        /// <summary>
        /// Only the fan animation follows this flag; the status colours change only through
        /// SetControlState.
        /// </summary>
        public override void Run(bool bRun)
        {
            fan.IsRun = bRun;
        }
        public override void SetColorsDefinition()
        {
            // FindResource searches grMain, its ancestors and the application resources, and
            // throws if a key is missing. The as cast yields null for a resource that is not a
            // SolidColorBrush.
            BrWhite = grMain.FindResource("BrWhite") as SolidColorBrush;
            BrBlue = grMain.FindResource("BrBlue") as SolidColorBrush;
            BrOrange = grMain.FindResource("BrOrange") as SolidColorBrush;
            BrRed = grMain.FindResource("BrRed") as SolidColorBrush;
            BrGray = grMain.FindResource("BrGray") as SolidColorBrush;
            BrLine = grMain.FindResource("BrLine") as SolidColorBrush;
            BrTileBackground = grMain.FindResource("BrTileBackground") as SolidColorBrush;
            BrTitleForeground = grMain.FindResource("BrTitleForeground") as SolidColorBrush;
            BrTemperForeground = grMain.FindResource("BrTemperForeground") as SolidColorBrush;
            BrTemperSetForeground = grMain.FindResource("BrTemperSetForeground") as SolidColorBrush;
            txtDisabledForeground = grMain.FindResource("txtDisabledForeground") as SolidColorBrush;
            BrDisabledBackground = grMain.FindResource("BrDisabledBackground") as SolidColorBrush;
            BrDisplayBackground = grMain.FindResource("BrDisplayBackground") as SolidColorBrush;
        }
        /// <summary>
        /// The current temperature is accepted and dropped, so the tile shows no live reading.
        /// </summary>
        public override void SetCurrentTemper(string value)
        {
        }
        public override void SetSettingTemper(string value)
        {
            // The text is shown exactly as passed, with no formatting or unit added.
            txtSettingTemper.Text = value;
        }

        public override void SetUnitName(string name)
        {
            txtTitle.Text = name;
        }

        /// <summary>
        /// Each running branch colours brRun and one indicator and sets the other indicators to the
        /// disabled brushes. For example, Heat turns brRun blue and brHeating orange with white
        /// text, while cooling, defrost and alarm get disabled colours. Only Alarm turns the
        /// outline red; every other branch resets it to BrLine.
        /// </summary>
        public override void SetControlState(int state)
        {

            switch (state)
            {
                case (int)HVACControlLibrary.UnitCooler6Step.ControlState.Stop:
                    brOutline.BorderBrush = BrLine;
                    brRun.Background = BrGray;
                    txtRun.Foreground = BrWhite;
                    // Run texts come from this control's own resources: Stop uses the "stop2" key
                    // and each running state uses "run".
                    txtRun.Text = (string)this.Resources["stop2"];
                    brCooling.Background = BrDisabledBackground;
                    brHeating.Background = BrDisabledBackground;
                    brDefrost.Background = BrDisabledBackground;
                    brAlarm.Background = BrDisabledBackground;
                    txtHeating.Foreground = txtDisabledForeground;
                    txtCooling.Foreground = txtDisabledForeground;
                    txtDefrost.Foreground = txtDisabledForeground;
                    txtAlarm.Foreground = txtDisabledForeground;
                    break;
                case (int)HVACControlLibrary.UnitCooler6Step.ControlState.Run:
                    brOutline.BorderBrush = BrLine;
                    brRun.Background = BrBlue;
                    brCooling.Background = BrBlue;
                    txtRun.Foreground = BrWhite;
                    txtCooling.Foreground = BrWhite;
                    txtRun.Text = (string)this.Resources["run"];
                    brHeating.Background = BrDisabledBackground;
                    brDefrost.Background = BrDisabledBackground;
                    brAlarm.Background = BrDisabledBackground;
                    txtHeating.Foreground = txtDisabledForeground;
                    txtDefrost.Foreground = txtDisabledForeground;
                    txtAlarm.Foreground = txtDisabledForeground;
                    break;

                case (int)HVACControlLibrary.UnitCooler6Step.ControlState.Heat:
                    brOutline.BorderBrush = BrLine;
                    brRun.Background = BrBlue;
                    brHeating.Background = BrOrange;
                    txtRun.Foreground = BrWhite;
                    txtHeating.Foreground = BrWhite;
                    txtRun.Text = (string)this.Resources["run"];
                    brCooling.Background = BrDisabledBackground;
                    brDefrost.Background = BrDisabledBackground;
                    brAlarm.Background = BrDisabledBackground;
                    txtCooling.Foreground = txtDisabledForeground;
                    txtDefrost.Foreground = txtDisabledForeground;
                    txtAlarm.Foreground = txtDisabledForeground;
                    break;

                case (int)HVACControlLibrary.UnitCooler6Step.ControlState.Defrost:
                    brOutline.BorderBrush = BrLine;
                    brRun.Background = BrBlue;
                    brDefrost.Background = BrBlue;
                    txtRun.Foreground = BrWhite;
                    txtDefrost.Foreground = BrWhite;
                    txtRun.Text = (string)this.Resources["run"];
                    brHeating.Background = BrDisabledBackground;
                    brCooling.Background = BrDisabledBackground;
                    brAlarm.Background = BrDisabledBackground;
                    txtHeating.Foreground = txtDisabledForeground;
                    txtCooling.Foreground = txtDisabledForeground;
                    txtAlarm.Foreground = txtDisabledForeground;
                    break;

                case (int)HVACControlLibrary.UnitCooler6Step.ControlState.Alarm:
                    brOutline.BorderBrush = BrRed;
                    brRun.Background = BrBlue;
                    brAlarm.Background = BrRed;
                    txtRun.Foreground = BrWhite;
                    txtAlarm.Foreground = BrWhite;
                    txtRun.Text = (string)this.Resources["run"];
                    brHeating.Background = BrDisabledBackground;
                    brCooling.Background = BrDisabledBackground;
                    brDefrost.Background = BrDisabledBackground;
                    txtHeating.Foreground = txtDisabledForeground;
                    txtCooling.Foreground = txtDisabledForeground;
                    txtDefrost.Foreground = txtDisabledForeground;
                    break;
                // This branch leaves txtRun.Text at its previous value and overwrites the set
                // point with "N/A". No other branch restores that text, so a later
                // SetSettingTemper call is needed to show a value again.
                default:    //Disabled
                    brOutline.BorderBrush = BrLine;
                    brRun.Background = BrDisabledBackground;
                    brCooling.Background = BrDisabledBackground;
                    brHeating.Background = BrDisabledBackground;
                    brDefrost.Background = BrDisabledBackground;
                    brAlarm.Background = BrDisabledBackground;
                    txtRun.Foreground = txtDisabledForeground;
                    txtHeating.Foreground = txtDisabledForeground;
                    txtCooling.Foreground = txtDisabledForeground;
                    txtDefrost.Foreground = txtDisabledForeground;
                    txtAlarm.Foreground = txtDisabledForeground;
                    txtSettingTemper.Text = "N/A";
                    break;
            }

        }

        /// <summary>
        /// Setting the flag does not repaint the tile; the colours change only through a separate
        /// SetControlState call.
        /// </summary>
        public override void SetUnitEnable(bool use)
        {
            fan.SetUnitEnable(use);
            IsUnitEnabled = use;
        }

        /// <summary>
        /// This field and override replace the base property, so values stored here do not reach
        /// the base class's _IsUnitEnabled.
        /// </summary>
        bool _IsUnitEnabled;
        public override bool IsUnitEnabled
        {
            get { return _IsUnitEnabled; }
            set
            { _IsUnitEnabled = value; }
        }

        /// <summary>
        /// Both string-driven entry points accept a property name but take no action in this tile.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {

        }
        public override void SetValueByString(string prop, string value)
        {

        }
    }

}
