/*
 * Shows one unit cooler as a WPF tile with a title, the current and set temperatures, a fan
 * element and five status tiles for run, cooling, heating, defrost and alarm. The constructor
 * loads the brushes from the grMain resources and then paints the offline look, so the tile starts
 * greyed with both temperatures reading N/A. Callers then push data in through SetUnitName,
 * SetCurrentTemper, SetSettingTemper, Run and SetControlState, each of which writes straight to
 * its named element. The enabled flag is the only value the control keeps for itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Facilities
{
    /// <summary>
    /// UnitCooler_6Step_Sensor1.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler_6Step_TempSensor1 : UnitCooler_6Step_Sensor
    {
        /// <summary>
        /// Backing field for IsUnitEnabled; a bool field starts false, so the unit reads as
        /// disabled until SetUnitEnable or the setter runs.
        /// </summary>
        bool _IsUnitEnabled;

        public UnitCooler_6Step_TempSensor1()
        {
            InitializeComponent();
            // Must come before SetControlState, because every case of the state switch assigns the
            // brush fields that this call fills.
            SetColorsDefinition();
            // -1 falls to the default case and gives the offline look until a real state arrives;
            // any value outside 0 to 4 does the same.
            SetControlState(-1);
        }

        public override void Run(bool bRun)
        {
            // Only the fan element's running flag changes here; the run tile and its label are
            // driven separately by SetControlState.
            this.fan.IsRun = bRun;
        }

        /// <summary>
        /// FindResource searches grMain, then its ancestors and the application resources, and
        /// throws if a key is found nowhere; the as cast turns a resource of another type into null
        /// instead of failing here.
        /// </summary>
        public override void SetColorsDefinition()
        {
            // Background Color
            this.BrWhite = this.grMain.FindResource("BrWhite") as SolidColorBrush;
            this.BrBlue = this.grMain.FindResource("BrBlue") as SolidColorBrush;
            this.BrOrange = this.grMain.FindResource("BrOrange") as SolidColorBrush;
            this.BrRed = this.grMain.FindResource("BrRed") as SolidColorBrush;
            this.BrGray = this.grMain.FindResource("BrGray") as SolidColorBrush;
            this.BrLine = this.grMain.FindResource( "BrLine" ) as SolidColorBrush;

            // Tile Color
            this.BrTileBackground = this.grMain.FindResource("BrTileBackground") as SolidColorBrush;
            this.BrTitleForeground = this.grMain.FindResource("BrTitleForeground") as SolidColorBrush;

            this.BrTemperForeground = this.grMain.FindResource("BrTemperForeground") as SolidColorBrush;
            this.BrTemperSetForeground = this.grMain.FindResource("BrTemperSetForeground") as SolidColorBrush;
            this.txtDisabledForeground = this.grMain.FindResource("txtDisabledForeground") as SolidColorBrush;

            this.BrDisabledBackground = this.grMain.FindResource("BrDisabledBackground") as SolidColorBrush;
            this.BrDisplayBackground = this.grMain.FindResource("BrDisplayBackground") as SolidColorBrush;
        }

        public override void SetCurrentTemper(string value)
        {
            // The text is shown exactly as given; the default case of SetControlState overwrites
            // it with N/A and states 0 to 4 never restore it, so a caller must send the value
            // again once the unit is back online.
            this.txtCurrentTemper.Text = value;
        }

        public override void SetSettingTemper(string value)
        {
            this.txtSettingTemper.Text = value;
        }

        public override void SetUnitName(string name)
        {
            this.txtTitle.Text = name;
        }

        /*
        정  지 : State  0
        냉방 중 : State  1
        난방 중 : State  2
        제상 중 : State  3
        경  보 중 : State  4
        Offline : 그 외
        */
        public override void SetControlState(int state)
        {
            // Every call sets every tile's background and text colour, so the result depends only
            // on the latest state. In states 1 to 4 the run tile is blue with white text, and
            // exactly one mode tile lights up while the other three are greyed.
            switch (state)
            {
                // In the stopped state the run tile turns BrGray but keeps white text, so it still
                // looks active, unlike the greyed mode tiles.
                case 0:
                    this.brOutline.BorderBrush = this.BrLine;
                    this.brRun.Background = this.BrGray;
                    this.txtRun.Foreground = this.BrWhite;
                    // Unlike FindResource, the Resources indexer reads only this control's own
                    // dictionary; a missing key yields null, and casting null to string blanks the
                    // label instead of throwing.
                    this.txtRun.Text = (string)this.Resources["stop2"];

                    this.brCooling.Background = this.BrDisabledBackground;
                    this.brHeating.Background = this.BrDisabledBackground;
                    this.brDefrost.Background = this.BrDisabledBackground;
                    this.brAlarm.Background = this.BrDisabledBackground;

                    this.txtHeating.Foreground = this.txtDisabledForeground;
                    this.txtCooling.Foreground = this.txtDisabledForeground;
                    this.txtDefrost.Foreground = this.txtDisabledForeground;
                    this.txtAlarm.Foreground = this.txtDisabledForeground;

                    break;
                    
                case 1:
                    this.brOutline.BorderBrush = this.BrLine;
                    this.brRun.Background = this.BrBlue;
                    this.brCooling.Background = this.BrBlue;
                    this.txtRun.Foreground = this.BrWhite;
                    this.txtCooling.Foreground = this.BrWhite;
                    this.txtRun.Text = (string)this.Resources["run"];

                    this.brHeating.Background = this.BrDisabledBackground;
                    this.brDefrost.Background = this.BrDisabledBackground;
                    this.brAlarm.Background = this.BrDisabledBackground;

                    this.txtHeating.Foreground = this.txtDisabledForeground;
                    this.txtDefrost.Foreground = this.txtDisabledForeground;
                    this.txtAlarm.Foreground = this.txtDisabledForeground;
                    break;

                case 2:
                    this.brOutline.BorderBrush = this.BrLine;
                    this.brRun.Background = this.BrBlue;
                    this.brHeating.Background = this.BrOrange;
                    this.txtRun.Foreground = this.BrWhite;
                    this.txtHeating.Foreground = this.BrWhite;
                    this.txtRun.Text = (string)this.Resources["run"];

                    this.brCooling.Background = this.BrDisabledBackground;
                    this.brDefrost.Background = this.BrDisabledBackground;
                    this.brAlarm.Background = this.BrDisabledBackground;

                    this.txtCooling.Foreground = this.txtDisabledForeground;
                    this.txtDefrost.Foreground = this.txtDisabledForeground;
                    this.txtAlarm.Foreground = this.txtDisabledForeground;
                    break;
                case 3:
                    this.brOutline.BorderBrush = this.BrLine;
                    this.brRun.Background = this.BrBlue;
                    this.brDefrost.Background = this.BrBlue;
                    this.txtRun.Foreground = this.BrWhite;
                    this.txtDefrost.Foreground = this.BrWhite;
                    this.txtRun.Text = (string)this.Resources["run"];

                    this.brHeating.Background = this.BrDisabledBackground;
                    this.brCooling.Background = this.BrDisabledBackground;
                    this.brAlarm.Background = this.BrDisabledBackground;

                    this.txtHeating.Foreground = this.txtDisabledForeground;
                    this.txtCooling.Foreground = this.txtDisabledForeground;
                    this.txtAlarm.Foreground = this.txtDisabledForeground;
                    break;
                case 4:
                    // Only the alarm state reddens the outer border, and every other case sets it
                    // back to BrLine, so the red outline lasts only while state 4 is current.
                    this.brOutline.BorderBrush = this.BrRed;
                    this.brRun.Background = this.BrBlue;
                    this.brAlarm.Background = this.BrRed;
                    this.txtRun.Foreground = this.BrWhite;
                    this.txtAlarm.Foreground = this.BrWhite;
                    this.txtRun.Text = (string)this.Resources["run"];

                    this.brHeating.Background = this.BrDisabledBackground;
                    this.brCooling.Background = this.BrDisabledBackground;
                    this.brDefrost.Background = this.BrDisabledBackground;

                    this.txtHeating.Foreground = this.txtDisabledForeground;
                    this.txtCooling.Foreground = this.txtDisabledForeground;
                    this.txtDefrost.Foreground = this.txtDisabledForeground;
                    break;
                // Unlike state 0, the run tile and its text are greyed here as well. The run label
                // keeps the text of the previous state because only its colour changes.
                default:
                    this.brOutline.BorderBrush = this.BrLine;
                    this.brRun.Background = this.BrDisabledBackground;
                    this.brCooling.Background = this.BrDisabledBackground;
                    this.brHeating.Background = this.BrDisabledBackground;
                    this.brDefrost.Background = this.BrDisabledBackground;
                    this.brAlarm.Background = this.BrDisabledBackground;

                    this.txtRun.Foreground = this.txtDisabledForeground;
                    this.txtHeating.Foreground = this.txtDisabledForeground;
                    this.txtCooling.Foreground = this.txtDisabledForeground;
                    this.txtDefrost.Foreground = this.txtDisabledForeground;
                    this.txtAlarm.Foreground = this.txtDisabledForeground;

                    this.txtCurrentTemper.Text = "N/A";
                    this.txtSettingTemper.Text = "N/A";
                    break;
            }
        }



        public override void SetUnitEnable(bool use)
        {
            // The fan element gets the flag first and the local copy is stored after; nothing in
            // this control reads that copy to repaint the tiles.
            this.fan.SetUnitEnable(use);
            this.IsUnitEnabled = use;
        }

        /// <summary>
        /// Setting this directly, unlike calling SetUnitEnable, leaves the fan element unchanged.
        /// </summary>
        public override bool IsUnitEnabled
        {
            get
            {
                return this._IsUnitEnabled;
            }
            set
            {
                this._IsUnitEnabled = value;
            }
        }

        /// <summary>
        /// The control stays unchanged for any property name and flag.
        /// </summary>
        public override void ControlByString( string prop, bool bRun )
        {
           
        }

        public override void SetValueByString( string prop, string value )
        {   
        }
    }
}
