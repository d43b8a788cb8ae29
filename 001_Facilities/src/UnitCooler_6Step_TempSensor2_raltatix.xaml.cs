/*
 * Shows one unit cooler as a WPF tile in which each of the five status tiles (run, cooling,
 * heating, defrost, alarm) carries an icon that switches between an on image and an off image. The
 * constructor loads the brushes from grMain, builds the ten icon images from pack URIs and then
 * paints the offline look. Only the set temperature is displayed, and the current temperature
 * passed in is discarded. SetControlState recolours the tiles and swaps the icons in one pass.
 * SetUnitEnable forwards the enabled flag to the fan element and keeps its own copy.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace Facilities
{
    /// <summary>
    /// UnitCooler_6Step_Sensor2_raltatix.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler_6Step_TempSensor2_raltatix : UnitCooler_6Step_Sensor
    {
        /// <summary>
        /// Backing field for IsUnitEnabled; it starts false until SetUnitEnable or the setter runs.
        /// </summary>
        bool _IsUnitEnabled;

        public UnitCooler_6Step_TempSensor2_raltatix()
        {
            InitializeComponent();
            // Has to run before SetControlState, since every case of the state switch reads both
            // the brushes and the icon images that this call assigns.
            SetColorsDefinition();
            // -1 selects the default case, so the tile starts offline with every icon on its off
            // image and the set temperature reading N/A.
            SetControlState(-1);
        }

        public override void Run(bool bRun)
        {
            // Drives only the fan element; the run tile, its label and its icon change only
            // through SetControlState.
            this.fan.IsRun = bRun;
        }

        /// <summary>
        /// Each FindResource lookup walks from grMain up through its ancestors to the application
        /// resources and throws when a key is missing; a resource of another type becomes null
        /// through the as cast.
        /// </summary>
        public override void SetColorsDefinition()
        {
            // Background Color
            this.BrWhite = this.grMain.FindResource("BrWhite") as SolidColorBrush;
            this.BrBlue = this.grMain.FindResource("BrBlue") as SolidColorBrush;
            this.BrOrange = this.grMain.FindResource("BrOrange") as SolidColorBrush;
            this.BrRed = this.grMain.FindResource("BrRed") as SolidColorBrush;
            this.BrGray = this.grMain.FindResource("BrGray") as SolidColorBrush;
            this.BrLine = this.grMain.FindResource("BrLine") as SolidColorBrush;

            // Tile Color
            this.BrTileBackground = this.grMain.FindResource("BrTileBackground") as SolidColorBrush;
            this.BrTitleForeground = this.grMain.FindResource("BrTitleForeground") as SolidColorBrush;

            this.BrTemperForeground = this.grMain.FindResource("BrTemperForeground") as SolidColorBrush;
            this.BrTemperSetForeground = this.grMain.FindResource("BrTemperSetForeground") as SolidColorBrush;
            this.txtDisabledForeground = this.grMain.FindResource("txtDisabledForeground") as SolidColorBrush;

            this.BrDisabledBackground = this.grMain.FindResource("BrDisabledBackground") as SolidColorBrush;
            this.BrDisplayBackground = this.grMain.FindResource("BrDisplayBackground") as SolidColorBrush;

            // Each pack URI names a resource compiled into the Facilities assembly under Images,
            // and a new set of images is created for every instance of the control. The five
            // on/off pairs, one per status tile, are what SetControlState switches between.
            this.BitmapRunOn = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Driving_On.png"));
            this.BitmapRunOff = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Driving_Off.png"));
            this.BitmapCoolingOn = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Cooling_On.png"));
            this.BitmapCoolingOff = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Cooling_Off.png"));
            this.BitmapHeatingOn = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Heating_On.png"));
            this.BitmapHeatingOff = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Heating_Off.png"));
            this.BitmapDefrostOn = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Defrosting_On.png"));
            this.BitmapDefrostOff = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Defrosting_Off.png"));
            this.BitmapAlarmOn = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Alarm_On.png"));
            this.BitmapAlarmOff = new BitmapImage(new Uri(@"pack://application:,,,/Facilities;component/Images/Sensor_Alarm_Off.png"));
        }

        /// <summary>
        /// This variant has no current-temperature display, so the value is ignored, and no case of
        /// SetControlState writes one either.
        /// </summary>
        public override void SetCurrentTemper(string value)
        {
        }

        public override void SetSettingTemper(string value)
        {
            // The text is shown as given; the default case replaces it with N/A, and the other
            // states leave that in place until this method is called again.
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
            // Every call sets every tile's background, text colour and icon, so the display
            // depends only on the latest state. In states 1 to 4 the run tile turns blue with its
            // on icon and exactly one mode tile lights up with its on icon, while the other three
            // take the disabled colours and their off icons.
            switch( state )
            {
                // When stopped, the run tile is grey with white text and still gets the on image;
                // the run off image is used only by the default case.
                case 0:
                    this.brOutline.BorderBrush = this.BrLine;
                    this.brRun.Background = this.BrGray;
                    this.txtRun.Foreground = this.BrWhite;
                    this.imgRun.Source = this.BitmapRunOn;
                    this.txtRun.Text = (string)this.Resources["stop2"];

                    this.brCooling.Background = this.BrDisabledBackground;
                    this.brHeating.Background = this.BrDisabledBackground;
                    this.brDefrost.Background = this.BrDisabledBackground;
                    this.brAlarm.Background = this.BrDisabledBackground;

                    this.txtHeating.Foreground = this.txtDisabledForeground;
                    this.txtCooling.Foreground = this.txtDisabledForeground;
                    this.txtDefrost.Foreground = this.txtDisabledForeground;
                    this.txtAlarm.Foreground = this.txtDisabledForeground;

                    this.imgCooling.Source = this.BitmapCoolingOff;
                    this.imgHeating.Source = this.BitmapHeatingOff;
                    this.imgDefrost.Source = this.BitmapDefrostOff;
                    this.imgAlarm.Source = this.BitmapAlarmOff;

                    break;
                    
                case 1:
                    this.brOutline.BorderBrush = this.BrLine;
                    this.brRun.Background = this.BrBlue;
                    this.brCooling.Background = this.BrBlue;
                    this.txtRun.Foreground = this.BrWhite;
                    this.imgRun.Source = this.BitmapRunOn;
                    this.txtCooling.Foreground = this.BrWhite;
                    this.imgCooling.Source = this.BitmapCoolingOn;
                    this.txtRun.Text = (string)this.Resources["run"];

                    this.brHeating.Background = this.BrDisabledBackground;
                    this.brDefrost.Background = this.BrDisabledBackground;
                    this.brAlarm.Background = this.BrDisabledBackground;

                    this.txtHeating.Foreground = this.txtDisabledForeground;
                    this.txtDefrost.Foreground = this.txtDisabledForeground;
                    this.txtAlarm.Foreground = this.txtDisabledForeground;

                    this.imgHeating.Source = this.BitmapHeatingOff;
                    this.imgDefrost.Source = this.BitmapDefrostOff;
                    this.imgAlarm.Source = this.BitmapAlarmOff;

                    break;
                case 2:
                    this.brOutline.BorderBrush = this.BrLine;
                    this.brRun.Background = this.BrBlue;
                    // Heating is the only mode tile painted orange; cooling and defrost both use
                    // blue, so their labels and icons are what tell them apart.
                    this.brHeating.Background = this.BrOrange;
                    this.txtRun.Foreground = this.BrWhite;
                    this.imgRun.Source = this.BitmapRunOn;
                    this.txtHeating.Foreground = this.BrWhite;
                    this.imgHeating.Source = this.BitmapHeatingOn;
                    this.txtRun.Text = (string)this.Resources["run"];

                    this.brCooling.Background = this.BrDisabledBackground;
                    this.brDefrost.Background = this.BrDisabledBackground;
                    this.brAlarm.Background = this.BrDisabledBackground;

                    this.txtCooling.Foreground = this.txtDisabledForeground;
                    this.txtDefrost.Foreground = this.txtDisabledForeground;
                    this.txtAlarm.Foreground = this.txtDisabledForeground;

                    this.imgCooling.Source = this.BitmapCoolingOff;
                    this.imgDefrost.Source = this.BitmapDefrostOff;
                    this.imgAlarm.Source = this.BitmapAlarmOff;
                    break;
                case 3: // 제상
                    this.brOutline.BorderBrush = this.BrLine;
                    this.brRun.Background = this.BrBlue;
                    this.brDefrost.Background = this.BrBlue; //제상
                    this.txtRun.Foreground = this.BrWhite;
                    this.imgRun.Source = this.BitmapRunOn;
                    this.txtDefrost.Foreground = this.BrWhite;//제상
                    this.imgDefrost.Source = this.BitmapDefrostOn;//제상
                    this.txtRun.Text = (string)this.Resources["run"];

                    this.brHeating.Background = this.BrDisabledBackground;
                    this.brCooling.Background = this.BrDisabledBackground;
                    this.brAlarm.Background = this.BrDisabledBackground;

                    this.txtHeating.Foreground = this.txtDisabledForeground;
                    this.txtCooling.Foreground = this.txtDisabledForeground;
                    this.txtAlarm.Foreground = this.txtDisabledForeground;

                    this.imgCooling.Source = this.BitmapCoolingOff;
                    this.imgHeating.Source = this.BitmapHeatingOff;
                    this.imgAlarm.Source = this.BitmapAlarmOff;
                    break;
                case 4:
                    // Alarm reddens the outer border as well as its own tile; every other case
                    // resets the border to BrLine, so the red outline lasts only while state 4 is
                    // current.
                    this.brOutline.BorderBrush = this.BrRed;
                    this.brRun.Background = this.BrBlue;
                    this.brAlarm.Background = this.BrRed;
                    this.txtRun.Foreground = this.BrWhite;
                    this.imgRun.Source = this.BitmapRunOn;
                    this.txtAlarm.Foreground = this.BrWhite;
                    this.imgAlarm.Source = this.BitmapAlarmOn;
                    this.txtRun.Text = (string)this.Resources["run"];

                    this.brHeating.Background = this.BrDisabledBackground;
                    this.brCooling.Background = this.BrDisabledBackground;
                    this.brDefrost.Background = this.BrDisabledBackground;

                    this.txtHeating.Foreground = this.txtDisabledForeground;
                    this.txtCooling.Foreground = this.txtDisabledForeground;
                    this.txtDefrost.Foreground = this.txtDisabledForeground;

                    this.imgCooling.Source = this.BitmapCoolingOff;
                    this.imgHeating.Source = this.BitmapHeatingOff;
                    this.imgDefrost.Source = this.BitmapDefrostOff;
                    break;
                // Offline greys all five tiles and switches every icon, including run, to its off
                // image. The run label keeps the previous state's text because only its colour
                // changes, and only the set temperature is reset to N/A, since no current
                // temperature is shown.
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

                    this.txtSettingTemper.Text = "N/A";
                     
                    this.imgRun.Source = this.BitmapRunOff;
                    this.imgCooling.Source = this.BitmapCoolingOff;
                    this.imgHeating.Source = this.BitmapHeatingOff;
                    this.imgDefrost.Source = this.BitmapDefrostOff;
                    this.imgAlarm.Source = this.BitmapAlarmOff;
                    break;
            }
        }
   

        public override void SetUnitEnable(bool use)
        {
            // The fan element receives the flag before the local copy is stored; nothing in this
            // control reads that copy to change how the tiles are painted.
            this.fan.SetUnitEnable(use);
            this.IsUnitEnabled = use;
        }

        /// <summary>
        /// A plain read and write of the field; setting it directly, unlike SetUnitEnable, does not
        /// reach the fan element.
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
    }
}
