/*
 * Shows one refrigeration controller's settings, live readings, alarm and output lamps and a
 * four-line trend graph, and lets the user change its settings. UpdateUI decodes each received
 * byte block by register number through Util.CalAddress, writes formatted text and lamp states,
 * and hands four readings to the graph, which is changed only on the plotter's dispatcher. Three
 * fields carry state from the last UpdateUI call into the click handlers: the LP scale and decimal
 * count taken from register 245, and whether register 204 selects temperature control. Click
 * handlers send changes by register number and read current values from controller.recent_data at
 * index register minus 200. InitializeUI blanks the texts and lamps.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;
using System.Windows.Threading;


namespace XProtocol.DetailView
{
    //간소형 스텝용ENGINEERING[V4., V5.6] :REC2020-117
    public partial class DV_SCCoolerStepPressureV456 : BaseDetailView
    {
        /// <summary>
        /// Points for the four graph series. The graph update trims expired points from the front
        /// of each series together, appends to the first three on every accepted sample, and
        /// appends to the fourth only while the OP input is in use.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Divisor for raw LP values and the number of digits shown. They start at ×10 and one
        /// decimal and are replaced on every UpdateUI call from register 245. The LP click handlers
        /// reuse them, so a value is written back at the same scale it is displayed with.
        /// </summary>
        private double lpMultiply = 10d;
        private int lpDecimalPlace = 1;
        /// <summary>
        /// True when register 204 is nonzero. It decides ℃ or Bar for the control-sensor reading
        /// and its calibration, both in UpdateUI and in btnSetupHPCal_Click, so it always reflects
        /// the last block received.
        /// </summary>
        private bool bUsedControlTemper = false;


        /// <summary>
        /// Builds the view without storing a controller or a name. Init still creates the graph
        /// series.
        /// </summary>
        public DV_SCCoolerStepPressureV456()
        {
            InitializeComponent();
            Init();
        }


        /// <summary>
        /// Stores the controller before Init, so that UpdateUI's protocol-key test and the click
        /// handlers can reach it. The given name goes into the header text block.
        /// </summary>
        public DV_SCCoolerStepPressureV456( Common.Controller ctrl, string controllerName )
        {
            InitializeComponent();

            //Base
            controller = ctrl;
            UpdateTextBlock( txtDetailController, controllerName );

            Init();
        }

        /// <summary>
        /// Creates the four empty series and attaches each one to the plotter with its color, a
        /// line width of 2 and a localized legend title. The series order here must match the order
        /// of values appended in UpdateRealtimeGraphCall: LP, control sensor, discharge
        /// temperature, OP.
        /// </summary>
        private void Init()
        {
            //RealtimeGraph
            Color[] colors = new Color[ 4 ] {
                                      Color.FromRgb( 255, 161, 0 ),
                                      Color.FromRgb( 75, 250, 6 ),
                                      Color.FromRgb( 255, 3, 199 ),
                                      Color.FromRgb(167, 150, 255) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // The second legend title joins the HP and control-temperature names. The second
            // series carries whichever sensor register 204 selects.
            realtimePlotter.AddLineGraph( CreateRealtimeGraphDataSource( rtgraph_col1 ), colors[ 0 ], 2, Res2Str( "lp" ) );
            realtimePlotter.AddLineGraph( CreateRealtimeGraphDataSource( rtgraph_col2 ), colors[ 1 ], 2, Res2Str( "hp" )+"/"+Res2Str( "control_temper" ) );
            realtimePlotter.AddLineGraph( CreateRealtimeGraphDataSource( rtgraph_col3 ), colors[ 2 ], 2, Res2Str( "discharge_temper" ) );
            realtimePlotter.AddLineGraph( CreateRealtimeGraphDataSource( rtgraph_col4 ), colors[ 3 ], 2, Res2Str( "op" ) );
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

        }


        /// <summary>
        /// Wraps one series in a data source. X is the item's Date converted through dateAxis, so
        /// points land on that axis's time scale, and Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource( ObservableCollection<RealtimeGraphItem> rates )
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>( rates );
            ds.SetXMapping( ci => dateAxis.ConvertToDouble( ci.Date ) );
            ds.SetYMapping( ci => ci.Rate );
            return ds;
        }



        /// <summary>
        /// Decodes setup registers 200–251, state registers 255–259 and 273, and readings 262–272
        /// from one block. A null or empty block leaves the display unchanged. Order matters: 245
        /// sets the LP scale before any LP value is formatted, 204 sets the control unit before 219
        /// and 263 are shown, and 210 sets the Mitsubishi flag before the step text from 265.
        /// </summary>
        public override void UpdateUI( byte[] data )
        {
            if( data == null )
                return;

            if( data.Length == 0 )
                return;

            short signedData = 0;
            ushort unsignedData = 0;
            string sText = string.Empty;

            double lpValue = 0, discValue = 0, hpValue = 0, opValue = 0;
            bool bUsedOP = false, bMitsubishiCompType = false;


            // Register 245 chooses the LP scale for the rest of this call and for the click
            // handlers. Zero means raw hundredths, so raw -85 reads "-0.85Bar". Any other value
            // means tenths, so raw 125 reads "12.5Bar".
            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 245 );
            if( 0 == unsignedData )
            {
                lpMultiply = 100d;
                lpDecimalPlace = 2;

                UpdateTextBlock( txtSetupPressure, "-1~9Bar" );
            }
            else
            {
                lpMultiply = 10d;
                lpDecimalPlace = 1;

                // The same protocol-key test appears in btnSetupPressure_Click, so the list text
                // offered there matches the range text shown here.
                if( controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV556001" )
                    UpdateTextBlock( txtSetupPressure, "-1~50Bar" );
                else
                    UpdateTextBlock( txtSetupPressure, "-1~35Bar" );
            }

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 200 );
            // Signed registers in tenths are multiplied by 0.1 and shown with one decimal. For
            // example, raw -45 becomes "-4.5℃".
            UpdateTextBlock( txtSetupTemper, $"{signedData * 0.1:F1}℃" );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 202 );
            // signedData is a short, so dividing it by the double lpMultiply gives a double. The
            // format string is assembled from lpDecimalPlace, for example "{0:F2}Bar" at the ×100
            // scale.
            UpdateTextBlock( txtSetupLP, string.Format( "{0:F" + lpDecimalPlace + "}Bar", signedData / lpMultiply ) );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 203 );
            UpdateTextBlock( txtSetupTemperDev, $"{signedData * 0.1:F1}℃" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 204 );
            // Register 204 picks the control sensor. Zero (pressure) shows the three pressure
            // setup rows at 40 pixels and collapses the temperature row to 0. Any other value does
            // the reverse. In both cases the titles, the unit of register 201 and
            // bUsedControlTemper follow the same choice.
            if( 0 == unsignedData )
            {
                SetRowDefinitionHeight( rdfSetupPressure1, 40, GridUnitType.Pixel );
                SetRowDefinitionHeight( rdfSetupPressure2, 40, GridUnitType.Pixel );
                SetRowDefinitionHeight( rdfSetupPressure3, 40, GridUnitType.Pixel );
                SetRowDefinitionHeight( rdfSetupTemper, 0, GridUnitType.Pixel );

                UpdateTextBlock( txtSetupControlSensor, Res2Str( "pressure" ) );
                UpdateTextBlock( txtCurControlSensorTitle, "HP" );
                UpdateTextBlock( txtSetupHPCalTitle, Res2Str( "hp_cal" ) );
                bUsedControlTemper = false;

                // Register 201 is always read in tenths. Only the unit suffix differs between the
                // two control modes.
                signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 201 );
                UpdateTextBlock( txtSetupHP, $"{signedData * 0.1:F1}Bar" );
            }
            else
            {
                SetRowDefinitionHeight( rdfSetupPressure1, 0, GridUnitType.Pixel );
                SetRowDefinitionHeight( rdfSetupPressure2, 0, GridUnitType.Pixel );
                SetRowDefinitionHeight( rdfSetupPressure3, 0, GridUnitType.Pixel );
                SetRowDefinitionHeight( rdfSetupTemper, 40, GridUnitType.Pixel );

                UpdateTextBlock( txtSetupControlSensor, Res2Str( "temper" ) );
                UpdateTextBlock( txtCurControlSensorTitle, Res2Str( "control_temper" ) );
                UpdateTextBlock( txtSetupHPCalTitle, Res2Str( "control_sensor_cal" ) );
                bUsedControlTemper = true;

                signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 201 );
                UpdateTextBlock( txtSetupHP, $"{signedData * 0.1:F1}℃" );
            }

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 205 );
            UpdateTextBlock( txtSetupAlarmHP, $"{signedData * 0.1:F1}Bar" );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 206 );
            UpdateTextBlock( txtSetupAlarmLP, $"{signedData * 0.1:F1}Bar" );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 207 );
            UpdateTextBlock( txtSetupDischargeHighTemper, $"{signedData * 0.1:F1}℃" );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 208 );
            UpdateTextBlock( txtSetupDischargeTemper, $"{signedData * 0.1:F1}℃" );

            // Zero is shown as standard operation. Every other value is shown as auto.
            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 209 );
            if( 0 == unsignedData )
                UpdateTextBlock( txtSetupOperation, Res2Str( "standard" ) );
            else
                UpdateTextBlock( txtSetupOperation, Res2Str( "auto" ) );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 210 );
            // Maps compressor types 0–7 to names, in the same order as the list in
            // btnSetupCompType_Click. Only type 0 sets bMitsubishiCompType, which later changes
            // the step percentages read from register 265.
            if( 0 == unsignedData ) { sText = Res2Str( "mitsubishi" ); bMitsubishiCompType = true; } else if( 1 == unsignedData ) { sText = Res2Str( "hitachi" ); } else if( 2 == unsignedData ) { sText = "REF"; } else if( 3 == unsignedData ) { sText = Res2Str( "roltech" ); } else if( 4 == unsignedData ) { sText = Res2Str( "fusheng" ); } else if( 5 == unsignedData ) { sText = Res2Str( "hanbell" ); } else if( 6 == unsignedData ) { sText = "HSN"; } else if( 7 == unsignedData ) { sText = "CSH";
            }
            UpdateTextBlock( txtSetupCompType, sText );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 211 );
            // Register 211 controls the OP input. A value of 1 shows the OP row at 40 pixels and
            // lets OP samples reach the fourth graph series. A value of 0 collapses the row and
            // keeps OP off the graph.
            if( 0 == unsignedData )
            {
                sText = Res2Str( "unused" );
                SetRowDefinitionHeight( rdfOP, 0, GridUnitType.Pixel );
                bUsedOP = false;
            }
            else if( 1 == unsignedData )
            {
                sText = Res2Str( "used" );
                SetRowDefinitionHeight( rdfOP, 40, GridUnitType.Pixel );
                bUsedOP = true;
            }
            UpdateTextBlock( txtSetupOP, sText );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 212 );
            // Timing registers from here on are unsigned and unscaled. The raw count is shown with
            // a localized unit, so raw 5 reads as 5 followed by the minute text.
            UpdateTextBlock( txtSetupRestartT, $"{unsignedData}{Res2Str( "minute" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 213 );
            UpdateTextBlock( txtSetupDeltaOP, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 214 );
            UpdateTextBlock( txtSetupStep1T, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 215 );
            UpdateTextBlock( txtSetupStep2T, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 216 );
            UpdateTextBlock( txtSetupStep3T, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 217 );
            UpdateTextBlock( txtSetupStep4T, $"{unsignedData}{Res2Str( "sec" )}" );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 218 );
            UpdateTextBlock( txtSetupLPCal, $"{signedData * 0.1:F1}Bar" );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 219 );
            if( bUsedControlTemper )
                UpdateTextBlock( txtSetupHPCal, $"{signedData * 0.1:F1}℃" );
            else
                UpdateTextBlock( txtSetupHPCal, $"{signedData * 0.1:F1}Bar" );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 220 );
            UpdateTextBlock( txtSetupDischargeCal, $"{signedData * 0.1:F1}℃" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 221 );
            UpdateTextBlock( txtSetupAlarmWaterFlow, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 222 );
            UpdateTextBlock( txtSetupAlarmOilLevel, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 223 );
            UpdateTextBlock( txtSetupAlarmLPCount, $"{unsignedData}{Res2Str( "count" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 224 );
            UpdateTextBlock( txtSetupAlarmHP2, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 225 );
            UpdateTextBlock( txtSetupAlarmDP, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 227 );
            UpdateTextBlock( txtSetupMinimumTime, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 228 );
            UpdateTextBlock( txtSetupISV2, $"{unsignedData}{Res2Str( "minute" )}" );

            // Registers 235 and 243 are shown as used or unused: 0 gives unused and 1 gives used.
            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 235 );
            if( 0 == unsignedData )
                sText = Res2Str( "unused" );
            else if( 1 == unsignedData )
                sText = Res2Str( "used" );
            UpdateTextBlock( txtSetupOilAccum, sText );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 237 );
            UpdateTextBlock( txtSetupAccumTime, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 239 );
            UpdateTextBlock( txtSetupCheckTime, $"{unsignedData}{Res2Str( "sec" )}" );

            // Zero means the feature is off and is shown as unused. Any other value is a time, so
            // raw 30 is shown as 30 with the second unit. Register 246 below follows the same
            // rule.
            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 242 );
            if( 0 == unsignedData )
                sText = Res2Str( "unused" );
            else
                sText = $"{unsignedData}{Res2Str( "sec" )}";
            UpdateTextBlock( txtSetupOutageRecovery, sText );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 243 );
            if( 0 == unsignedData )
                sText = Res2Str( "unused" );
            else if( 1 == unsignedData )
                sText = Res2Str( "used" );
            UpdateTextBlock( txtSetupInjection, sText );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 246 );
            if( 0 == unsignedData )
                sText = Res2Str( "unused" );
            else
                sText = $"{unsignedData}{Res2Str( "sec" )}";
            UpdateTextBlock( txtSetupISV, sText );

            // OP calibration and OP differential are in tenths of a bar. Their writers,
            // btnSetupOPCal_Click and btnSetupOPDP_Click, pass a scale of 10 to match.
            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 248 );
            UpdateTextBlock( txtSetupOPCal, $"{signedData * 0.1:F1}Bar" );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 249 );
            UpdateTextBlock( txtSetupOPDP, $"{signedData * 0.1:F1}Bar" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 250 );
            UpdateTextBlock( txtSetupAlarmOPDP, $"{unsignedData}{Res2Str( "sec" )}" );

            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 251 );
            // Register 251 packs two mode bits. Bit 0x0001 set means time stop mode, clear means
            // pressure. Bit 0x0002 set means LSV on DO13, clear means fan. btnSetupStopMode_Click
            // and btnSetupDO13_Click toggle these same bits.
            if( 0 < (unsignedData & 0x0001) )
                sText = Res2Str( "time" );
            else
                sText = Res2Str( "pressure" );
            UpdateTextBlock( txtSetupStopMode, sText );

            if( 0 < ( unsignedData & 0x0002 ) )
                sText = "LSV";
            else
                sText = Res2Str( "fan" );
            UpdateTextBlock( txtSetupDO13, sText );


            // The byte one past the position returned for register 255 carries the power state
            // handed to SetImagePowerButton. Bit 0x0010 of that same byte shows or hides the
            // remote-stop text.
            int rawPos = Util.CalAddress.mGetConverterAddressPos( 255 ) + 1;
            SetImagePowerButton( imgPower, data[ rawPos ], 1 );
            ShowControl( txtRemoteStop, ( 0 < ( data[ rawPos ] & 0x0010 ) ) );


            // Register 256 yields sixteen warning flags. The first eight come from the byte one
            // past its position, one bit per lamp.
            rawPos = Util.CalAddress.mGetConverterAddressPos( 256 ) + 1;
            SetLEDForWarning( data[ rawPos ], 0x0001, imgWarnHP );
            SetLEDForWarning( data[ rawPos ], 0x0002, imgWarnLP );
            SetLEDForWarning( data[ rawPos ], 0x0004, imgWarnCondenser );
            SetLEDForWarning( data[ rawPos ], 0x0008, imgWarnWaterFlow );
            SetLEDForWarning( data[ rawPos ], 0x0010, imgWarnCompOvercurrent );
            SetLEDForWarning( data[ rawPos ], 0x0020, imgWarnOilDPInput );
            SetLEDForWarning( data[ rawPos ], 0x0040, imgWarnLPSensor );
            SetLEDForWarning( data[ rawPos ], 0x0080, imgWarnHPSensor );

            // Stepping back one byte reads the byte at the register's own position, which holds
            // eight more warning flags.
            rawPos -= 1;
            SetLEDForWarning( data[ rawPos ], 0x0001, imgWarnOPSensor );
            SetLEDForWarning( data[ rawPos ], 0x0002, imgWarnControlSensor );
            SetLEDForWarning( data[ rawPos ], 0x0004, imgWarnDischargeSensor );
            SetLEDForWarning( data[ rawPos ], 0x0008, imgWarnRefrigerant );
            SetLEDForWarning( data[ rawPos ], 0x0010, imgWarnHPSwitch );
            SetLEDForWarning( data[ rawPos ], 0x0020, imgWarnOilLevel );
            SetLEDForWarning( data[ rawPos ], 0x0040, imgWarnReversePhase );
            SetLEDForWarning( data[ rawPos ], 0x0080, imgWarnDischargeHighTemper );

            // Only the low four bits of this byte of register 257 are mapped to lamps.
            rawPos = Util.CalAddress.mGetConverterAddressPos( 257 ) + 1;
            SetLEDForWarning( data[ rawPos ], 0x0001, imgWarnDischargeGas );
            SetLEDForWarning( data[ rawPos ], 0x0002, imgWarnPump );
            SetLEDForWarning( data[ rawPos ], 0x0004, imgWarnOilAccum );
            SetLEDForWarning( data[ rawPos ], 0x0008, imgWarnOilDP );

            // Registers 258 and 259 drive the fifteen output lamps through SetLEDForSystem, one
            // bit each. Bit 0x0080 of 259 is not shown.
            rawPos = Util.CalAddress.mGetConverterAddressPos( 258 ) + 1;
            SetLEDForSystem( data[ rawPos ], 0x0001, imgOutputMCMain );
            SetLEDForSystem( data[ rawPos ], 0x0002, imgOutputMCY );
            SetLEDForSystem( data[ rawPos ], 0x0004, imgOutputMCC );
            SetLEDForSystem( data[ rawPos ], 0x0008, imgOutputSV1 );
            SetLEDForSystem( data[ rawPos ], 0x0010, imgOutputSV2 );
            SetLEDForSystem( data[ rawPos ], 0x0020, imgOutputSV3 );
            SetLEDForSystem( data[ rawPos ], 0x0040, imgOutputSV4 );
            SetLEDForSystem( data[ rawPos ], 0x0080, imgOutputSV5 );

            rawPos = Util.CalAddress.mGetConverterAddressPos( 259 ) + 1;
            SetLEDForSystem( data[ rawPos ], 0x0001, imgOutputSV6 );
            SetLEDForSystem( data[ rawPos ], 0x0002, imgOutputCondenserFan1 );
            SetLEDForSystem( data[ rawPos ], 0x0004, imgOutputCondenserFan2 );
            SetLEDForSystem( data[ rawPos ], 0x0008, imgOutputCondenserFan3 );
            SetLEDForSystem( data[ rawPos ], 0x0010, imgOutputCondenserFan4 );
            SetLEDForSystem( data[ rawPos ], 0x0020, imgOutputPump );
            SetLEDForSystem( data[ rawPos ], 0x0040, imgOutputAlarm);


            // Each bit of register 273 gives one contact input's type: set shows "N.C", clear
            // shows "N.O". For example, 0x0005 makes compressor OCR and HP "N.C" and LP "N.O".
            // Bits above 0x0200 are not shown.
            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 273 );
            UpdateTextBlock( txtCPCompOCR, ( 0 < ( unsignedData & 0x0001 ) ) ? "N.C" : "N.O" );
            UpdateTextBlock( txtCPLP, ( 0 < ( unsignedData & 0x0002 ) ) ? "N.C" : "N.O" );
            UpdateTextBlock( txtCPHP, ( 0 < ( unsignedData & 0x0004 ) ) ? "N.C" : "N.O" );
            UpdateTextBlock( txtCPOLS, ( 0 < ( unsignedData & 0x0008 ) ) ? "N.C" : "N.O" );
            UpdateTextBlock( txtCPWFS, ( 0 < ( unsignedData & 0x0010 ) ) ? "N.C" : "N.O" );
            UpdateTextBlock( txtCPPump, ( 0 < ( unsignedData & 0x0020 ) ) ? "N.C" : "N.O" );
            UpdateTextBlock( txtCPReversePhase, ( 0 < ( unsignedData & 0x0040 ) ) ? "N.C" : "N.O" );
            UpdateTextBlock( txtCPCFO, ( 0 < ( unsignedData & 0x0080 ) ) ? "N.C" : "N.O" );
            UpdateTextBlock( txtCPRemote, ( 0 < ( unsignedData & 0x0100 ) ) ? "N.C" : "N.O" );
            UpdateTextBlock( txtCPOilDP, ( 0 < ( unsignedData & 0x0200 ) ) ? "N.C" : "N.O" );



            // The live LP reading uses the same scale as the LP setpoint. The result also becomes
            // the first graph value.
            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 262 );
            lpValue = (double)signedData / lpMultiply;
            UpdateTextBlock( txtCurLP, string.Format( "{0:F" + lpDecimalPlace + "}Bar", lpValue ) );

            // Despite its name, discValue holds the control-sensor reading from register 263. Its
            // unit follows bUsedControlTemper, and it feeds the second graph series.
            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 263 );
            discValue = (double)signedData * 0.1;
            if( bUsedControlTemper )
                UpdateTextBlock( txtCurControlSensor, $"{discValue:F1}℃" );
            else
                UpdateTextBlock( txtCurControlSensor, $"{discValue:F1}Bar" );

            // Despite its name, hpValue holds the discharge temperature from register 264, and it
            // feeds the third graph series.
            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 264 );
            hpValue = (double)signedData * 0.1;
            UpdateTextBlock( txtCurDischarge, $"{hpValue:F1}℃" );

            // OP from register 267 is always shown as text. It is graphed only when register 211
            // enabled OP in this same call.
            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 267 );
            opValue = (double)signedData * 0.1;
            UpdateTextBlock( txtCurOP, $"{opValue:F1}Bar" );

            // Register 265 is the current capacity step. 0 is waiting and 4 is 100%. Steps 1–3
            // read running, 40% and 70% for the Mitsubishi type, and 25%, 50% and 75% for every
            // other type.
            unsignedData = Util.CalAddress.mGetConverterAddrToUInt16( data, 265 );
            if( 0 == unsignedData )
                sText = Res2Str( "waiting" );
            else if( 1 == unsignedData )
            {
                if( bMitsubishiCompType )
                    sText = Res2Str( "running" );
                else
                    sText = "25%";
            }
            else if( 2 == unsignedData )
            {
                if( bMitsubishiCompType )
                    sText = "40%";
                else
                    sText = "50%";
            }
            else if( 3 == unsignedData )
            {
                if( bMitsubishiCompType )
                    sText = "70%";
                else
                    sText = "75%";
            }
            else if( 4 == unsignedData )
                sText = "100%";
                
            UpdateTextBlock( txtCurStep, sText );

            // The HP deviation in register 266 is in tenths of a bar. btnSetupHPDev_Click writes
            // it back with a scale of 10.
            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 266 );
            UpdateTextBlock( txtSetupHPDev, $"{signedData * 0.1:F1}Bar" );

            // The step 3 and step 4 in/out pressures in registers 269–272 follow the LP scale from
            // register 245, like the LP setpoint.
            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 269 );
            UpdateTextBlock( txtSetupStep3In, string.Format( "{0:F" + lpDecimalPlace + "}Bar", signedData / lpMultiply ) );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 270 );
            UpdateTextBlock( txtSetupStep3Out, string.Format( "{0:F" + lpDecimalPlace + "}Bar", signedData / lpMultiply ) );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 271 );
            UpdateTextBlock( txtSetupStep4In, string.Format( "{0:F" + lpDecimalPlace + "}Bar", signedData / lpMultiply ) );

            signedData = Util.CalAddress.mGetConverterAddrToInt16( data, 272 );
            UpdateTextBlock( txtSetupStep4Out, string.Format( "{0:F" + lpDecimalPlace + "}Bar", signedData / lpMultiply ) );


            // This queues one sample for the graph. The graph is updated later on the plotter's
            // dispatcher, not during this call.
            UpdateRealtimeGraph( lpValue, discValue, hpValue, opValue, bUsedOP );



        }


        /// <summary>
        /// Posts the update to the plotter's dispatcher with BeginInvoke and returns without
        /// waiting. This way the collections bound to the plotter are changed only on that
        /// dispatcher's thread. The four values and the flag are passed as arguments, so later
        /// calls cannot alter them.
        /// </summary>
        private void UpdateRealtimeGraph( double value1, double value2, double value3, double value4, bool bUsedOP )
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate( UpdateRealtimeGraphCall ),value1,value2,value3,value4,bUsedOP );
        }


        /// <summary>
        /// The delegate signature must match UpdateRealtimeGraphCall exactly, because BeginInvoke
        /// passes the five arguments positionally.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate( double value1, double value2, double value3, double value4, bool bUsedOP );
        /// <summary>
        /// Trims expired points, then appends one sample stamped with the current time. The window
        /// is RealtimeGraphWidth × 60 seconds; a width of 5, for example, drops points older than
        /// 300 seconds.
        /// </summary>
        private void UpdateRealtimeGraphCall( double value1, double value2, double value3, double value4,bool bUsedOP )
        {
            DateTime curDate = System.DateTime.Now;

            try
            {
                //Add items
                while( 0 < rtgraph_col1.Count )
                {
                    RealtimeGraphItem item = rtgraph_col1[ 0 ];
                    TimeSpan ts = System.DateTime.Now - item.Date;
                    if( ts.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60 )
                    {
                        if( rtgraph_col1 != null && rtgraph_col1.Count > 0 )
                            rtgraph_col1.RemoveAt( 0 );

                        if( rtgraph_col2 != null && rtgraph_col2.Count > 0 )
                            rtgraph_col2.RemoveAt( 0 );

                        if( rtgraph_col3 != null && rtgraph_col3.Count > 0 )
                            rtgraph_col3.RemoveAt( 0 );

                        if( rtgraph_col4 != null && rtgraph_col4.Count > 0 )
                            rtgraph_col4.RemoveAt( 0 );
                    }
                    else
                    {
                        break;
                    }
                }

                // If the clock has not moved past the newest point, for example two samples in the
                // same tick or a clock set backwards, the sample is dropped. This keeps X values
                // strictly increasing.
                if( rtgraph_col1.Count > 0 )
                {
                    RealtimeGraphItem item = rtgraph_col1[ rtgraph_col1.Count - 1 ];
                    if( curDate <= item.Date )
                        return;
                }

                rtgraph_col1.Add( new RealtimeGraphItem() { Date = curDate, Rate = value1 } );
                rtgraph_col2.Add( new RealtimeGraphItem() { Date = curDate, Rate = value2 } );
                rtgraph_col3.Add( new RealtimeGraphItem() { Date = curDate, Rate = value3 } );
                // The fourth series only grows while OP is in use, so its points are not added
                // when OP is off.
                if( bUsedOP )
                    rtgraph_col4.Add( new RealtimeGraphItem() { Date = curDate, Rate = value4 } );
            }
            catch( Exception ex )
            {
                // Exceptions are logged with their stack trace and not rethrown. The sample that
                // caused the exception is lost.
                Util.Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace );
            }
        }




        /// <summary>
        /// Toggles power. A null controller shows an error box and sends nothing. Otherwise it
        /// sends register 255 with the current value from recent_data[55] (255 − 200) and the same
        /// 1 that UpdateUI passes when drawing the button.
        /// </summary>
        private void imgPower_MouseUp( object sender, System.Windows.Input.MouseButtonEventArgs e )
        {
            if( controller == null )
            {
                System.Windows.MessageBox.Show( Res2Str( "control_invalid_controller" ), Res2Str( "error" ), MessageBoxButton.OK, MessageBoxImage.Hand );
                return;
            }

            SetupChangePowerValue( 255, (ushort)controller.recent_data[ 55 ], 1 );
        }

        /// <summary>
        /// HP setpoint register 201. The scale of 10 matches the tenths used for display, and the
        /// numeric bounds 0 to 30 are passed apart from the range text, so the two must be changed
        /// together.
        /// </summary>
        private void btnSetupHP_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:0~30.0{sUnit}";

            SetupControllerValue( sender, sUnit, 201, 10, sRange, 0, 30 );
        }

        /// <summary>
        /// LP setpoint register 202 is written with lpMultiply, so -1 to 10 Bar means raw -100 to
        /// 1000 at ×100. The range text switches to two decimals when lpDecimalPlace is 2.
        /// </summary>
        private void btnSetupLP_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = string.Empty;

            if( 1 < lpDecimalPlace )
                sRange = $"{Res2Str( "range" )}:-1.00~10.00{sUnit}";
            else
                sRange = $"{Res2Str( "range" )}:-1.0~10.0{sUnit}";

            SetupControllerValue( sender, sUnit, 202, lpMultiply, sRange, -1, 10 );
        }

        /// <summary>
        /// HP deviation register 266, in tenths, bounded 0 to 10.
        /// </summary>
        private void btnSetupHPDev_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:0~10.0{sUnit}";

            SetupControllerValue( sender, sUnit, 266, 10, sRange, 0, 10 );
        }

        /// <summary>
        /// Temperature setpoint register 200, in tenths, bounded -30 to 70.
        /// </summary>
        private void btnSetupTemper_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "℃";
            string sRange = $"{Res2Str( "range" )}:-30.0~70.0{sUnit}";

            SetupControllerValue( sender, sUnit, 200, 10, sRange, -30, 70 );
        }

        /// <summary>
        /// Temperature deviation register 203. Its lower bound is 0.1, not 0.
        /// </summary>
        private void btnSetupTemperDev_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "℃";
            string sRange = $"{Res2Str( "range" )}:0.1~10.0{sUnit}";

            SetupControllerValue( sender, sUnit, 203, 10, sRange, 0.1, 10 );
        }

        /// <summary>
        /// The Step3 and Step4 in and out values are written with the LP scale from register 245,
        /// so -1 to 10 Bar is sent as raw -100..1000 at ×100 or -10..100 at ×10.
        /// </summary>
        private void btnSetupStep3In_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:-1.00~10.00{sUnit}";

            SetupControllerValue( sender, sUnit, 269, lpMultiply, sRange, -1, 10 );
        }

        private void btnSetupStep3Out_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:-1.00~10.00{sUnit}";

            SetupControllerValue( sender, sUnit, 270, lpMultiply, sRange, -1, 10 );
        }

        private void btnSetupStep4In_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:-1.00~10.00{sUnit}";

            SetupControllerValue( sender, sUnit, 271, lpMultiply, sRange, -1, 10 );
        }

        private void btnSetupStep4Out_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:-1.00~10.00{sUnit}";

            SetupControllerValue( sender, sUnit, 272, lpMultiply, sRange, -1, 10 );
        }

        /// <summary>
        /// Minimum time register 227, in whole seconds with a scale of 1, bounded 0 to 300.
        /// </summary>
        private void btnSetupMinimumTime_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~300{sUnit}";
            SetupControllerValue( sender, sUnit, 227, 1, sRange, 0, 300 );
        }

        /// <summary>
        /// Offers pressure (0) or temperature (1) for register 204, starting from recent_data[4].
        /// The row layout and units only change when UpdateUI processes the next block.
        /// </summary>
        private void btnSetupControlSensor_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str( "pressure" ) );
            items.Add( 1, Res2Str( "temper" ) );

            SetupControllerListValue( sender, controller.recent_data[ 4 ], 204, true, items );
        }

        /// <summary>
        /// Alarm HP register 205, in tenths, bounded -1 to 30 and sent through
        /// ParameterSetupControllerValue like most parameter registers below.
        /// </summary>
        private void btnSetupAlarmHP_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:-1.0~30.0{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 205, 10, sRange, -1, 30 );
        }

        /// <summary>
        /// Alarm LP register 206, with the same scale and bounds as the HP alarm.
        /// </summary>
        private void btnSetupAlarmLP_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:-1.0~30.0{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 206, 10, sRange, -1, 30 );
        }

        /// <summary>
        /// Discharge high-temperature register 207, in tenths, bounded 0 to 150.
        /// </summary>
        private void btnSetupDischargeHighTemper_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "℃";
            string sRange = $"{Res2Str( "range" )}:0~150.0{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 207, 10, sRange, 0, 150 );
        }

        /// <summary>
        /// Discharge temperature register 208, in tenths, bounded 0 to 150.
        /// </summary>
        private void btnSetupDischargeTemper_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "℃";
            string sRange = $"{Res2Str( "range" )}:0~150.0{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 208, 10, sRange, 0, 150 );
        }

        /// <summary>
        /// Injection register 243 as used or unused, starting from recent_data[43].
        /// </summary>
        private void btnSetupInjection_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str( "unused" ) );
            items.Add( 1, Res2Str( "used" ) );

            SetupControllerListValue( sender, controller.recent_data[ 43 ], 243, true, items );
        }

        /// <summary>
        /// Operation register 209, starting from recent_data[9]. UpdateUI shows any nonzero value
        /// as auto.
        /// </summary>
        private void btnSetupOperation_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str( "standard" ) );
            items.Add( 1, Res2Str( "auto" ) );

            SetupControllerListValue( sender, controller.recent_data[ 9 ], 209, true, items );
        }

        /// <summary>
        /// The values 0–7 must stay aligned with UpdateUI's decoding of register 210. Value 0 alone
        /// switches the step text to the Mitsubishi set.
        /// </summary>
        private void btnSetupCompType_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str( "mitsubishi" ) );
            items.Add( 1, Res2Str( "hitachi" ) );
            items.Add( 2, "REF" );
            items.Add( 3, Res2Str( "roltech" ) );
            items.Add( 4, Res2Str( "fusheng" ) );
            items.Add( 5, Res2Str( "hanbell" ) );
            items.Add( 6, "HSN" );
            items.Add( 7, "CSH" );
            SetupControllerListValue( sender, controller.recent_data[ 10 ], 210, true, items );
        }

        /// <summary>
        /// Restart time register 212, in minutes, bounded 0 to 60.
        /// </summary>
        private void btnSetupRestartT_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "minute" );
            string sRange = $"{Res2Str( "range" )}:0~60{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 212, 1, sRange, 0, 60 );
        }

        /// <summary>
        /// Register 213, in seconds, bounded 0 to 100.
        /// </summary>
        private void btnSetupDeltaOP_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~100{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 213, 1, sRange, 0, 100 );
        }

        /// <summary>
        /// Step times for registers 214–217 share the same 0–300 second bounds.
        /// </summary>
        private void btnSetupStep1T_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~300{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 214, 1, sRange, 0, 300 );
        }

        private void btnSetupStep2T_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~300{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 215, 1, sRange, 0, 300 );
        }

        private void btnSetupStep3T_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~300{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 216, 1, sRange, 0, 300 );
        }

        private void btnSetupStep4T_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~300{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 217, 1, sRange, 0, 300 );
        }

        /// <summary>
        /// LP calibration register 218, in tenths, bounded ±9.9. It uses a fixed scale of 10 rather
        /// than lpMultiply.
        /// </summary>
        private void btnSetupLPCal_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:-9.9~9.9{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 218, 10, sRange, -9.9, 9.9 );
        }

        /// <summary>
        /// The unit follows bUsedControlTemper as set by the last UpdateUI call, matching the unit
        /// shown for register 219.
        /// </summary>
        private void btnSetupHPCal_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            if( bUsedControlTemper )
                sUnit = "℃";

            string sRange = $"{Res2Str( "range" )}:-9.9~9.9{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 219, 10, sRange, -9.9, 9.9 );
        }

        /// <summary>
        /// Registers 221, 222, 224 and 225 are alarm delays in seconds, each bounded 0 to 300.
        /// </summary>
        private void btnSetupAlarmWaterFlow_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~300{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 221, 1, sRange, 0, 300 );
        }

        private void btnSetupAlarmOilLevel_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~300{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 222, 1, sRange, 0, 300 );
        }

        /// <summary>
        /// LP alarm count register 223, bounded 1 to 300. Zero is offered as a separate unused
        /// choice, and the last argument is true when recent_data[23] currently holds 0.
        /// </summary>
        private void btnSetupAlarmLPCount_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "count" );
            string sRange = $"{Res2Str( "range" )}:1~300{sUnit}";

            SetupControllerValue_SingleMatchedValue( sender, sUnit, 223, 1, sRange, 1, 300, true, 0, Res2Str( "unused" ), ( 0 == controller.recent_data[ 23 ] ) );
        }

        private void btnSetupAlarmHP2_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~300{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 224, 1, sRange, 0, 300 );
        }

        private void btnSetupAlarmDP_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~300{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 225, 1, sRange, 0, 300 );
        }

        /// <summary>
        /// Discharge calibration register 220, in tenths, bounded ±9.9.
        /// </summary>
        private void btnSetupDischargeCal_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "℃";
            string sRange = $"{Res2Str( "range" )}:-9.9~9.9{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 220, 10, sRange, -9.9, 9.9 );
        }

        /// <summary>
        /// Outage recovery register 242 takes 1 to 250 seconds or 0 for unused, which matches how
        /// UpdateUI shows 0 as unused.
        /// </summary>
        private void btnSetupOutageRecovery_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:1~250{sUnit}";

            SetupControllerValue_SingleMatchedValue( sender, sUnit, 242, 1, sRange, 1, 250, true, 0, Res2Str( "unused" ), ( 0 == controller.recent_data[ 42 ] ) );
        }

        /// <summary>
        /// Oil accumulation register 235 as used or unused, starting from recent_data[35].
        /// </summary>
        private void btnSetupOilAccum_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str( "unused" ) );
            items.Add( 1, Res2Str( "used" ) );

            SetupControllerListValue( sender, controller.recent_data[ 35 ], 235, true, items );
        }

        /// <summary>
        /// Registers 237 and 239 are times in seconds, bounded 0 to 600.
        /// </summary>
        private void btnSetupAccumTime_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~600{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 237, 1, sRange, 0, 600 );
        }

        private void btnSetupCheckTime_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:0~600{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 239, 1, sRange, 0, 600 );
        }

        /// <summary>
        /// Sets the pressure range in register 245. The choice changes lpMultiply and
        /// lpDecimalPlace on the next UpdateUI call, and with them the LP handlers' scale. Item 1's
        /// text depends on the protocol key, as in UpdateUI.
        /// </summary>
        private void btnSetupPressure_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, "-1~9Bar" );
            if( controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV556001" )
                items.Add( 1, "-1~50Bar" );
            else
                items.Add( 1, "-1~35Bar" );

            SetupControllerListValue( sender, controller.recent_data[ 45 ], 245, true, items );
        }

        /// <summary>
        /// Register 246 takes 1 to 250 seconds, or 0 for unused, using the same pattern as register
        /// 242.
        /// </summary>
        private void btnSetupISV_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:1~250{sUnit}";

            SetupControllerValue_SingleMatchedValue( sender, sUnit, 246, 1, sRange, 1, 250, true, 0, Res2Str( "unused" ), ( 0 == controller.recent_data[ 46 ] ) );
        }

        /// <summary>
        /// Register 228, in minutes, bounded 1 to 60.
        /// </summary>
        private void btnSetupISV2_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "minute" );
            string sRange = $"{Res2Str( "range" )}:1~60{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 228, 1, sRange, 1, 60 );
        }

        /// <summary>
        /// OP use register 211. Turning it on shows the OP row and starts OP graph samples from the
        /// next block.
        /// </summary>
        private void btnSetupOP_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str( "unused" ) );
            items.Add( 1, Res2Str( "used" ) );

            SetupControllerListValue( sender, controller.recent_data[ 11 ], 211, true, items );
        }

        /// <summary>
        /// OP differential register 249, in tenths, bounded 1 to 20.
        /// </summary>
        private void btnSetupOPDP_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:1.0~20.0{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 249, 10, sRange, 1, 20 );
        }

        /// <summary>
        /// OP calibration register 248, in tenths, bounded ±9.9.
        /// </summary>
        private void btnSetupOPCal_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = "Bar";
            string sRange = $"{Res2Str( "range" )}:-9.9~9.9{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 248, 10, sRange, -9.9, 9.9 );
        }

        /// <summary>
        /// OP alarm delay register 250, in seconds, bounded 1 to 600.
        /// </summary>
        private void btnSetupAlarmOPDP_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            string sUnit = Res2Str( "sec" );
            string sRange = $"{Res2Str( "range" )}:1~600{sUnit}";

            ParameterSetupControllerValue( sender, sUnit, 250, 1, sRange, 1, 600 );
        }

        /// <summary>
        /// Reads bit 0x0001 of register 251 from recent_data[51] (251 − 200) and passes its
        /// inverse. The labels go pressure for the cleared bit and time for the set bit, the same
        /// meaning UpdateUI uses.
        /// </summary>
        private void btnSetupStopMode_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            ushort address = 251;
            int flag = 0x0001;
            bool bSelected = ( 0 < ( controller.recent_data[ address - 200 ] & flag ) );

            SetupBitControl( Res2Str( "stop_mode" ), address, flag, !bSelected, Res2Str( "pressure" ), Res2Str( "time" ), true );
        }

        /// <summary>
        /// Uses bit 0x0002 of the same register 251. Fan means cleared and LSV means set.
        /// </summary>
        private void btnSetupDO13_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            ushort address = 251;
            int flag = 0x0002;
            bool bSelected = ( 0 < ( controller.recent_data[ address - 200 ] & flag ) );

            SetupBitControl( "DO13", address, flag, !bSelected, Res2Str( "fan" ), "LSV", true );
        }

        /// <summary>
        /// Resets the power button, hides remote stop, and clears every output and warning lamp by
        /// passing zero value and zero mask to SetLEDForSystem. It then empties all texts. Graph
        /// points and the scale and control-mode fields are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton( imgPower, 0, 0 );
            ShowControl( txtRemoteStop, false );

            SetLEDForSystem( 0, 0, imgOutputAlarm );
            SetLEDForSystem( 0, 0, imgOutputCondenserFan1 );
            SetLEDForSystem( 0, 0, imgOutputCondenserFan2 );
            SetLEDForSystem( 0, 0, imgOutputCondenserFan3 );
            SetLEDForSystem( 0, 0, imgOutputCondenserFan4 );
            SetLEDForSystem( 0, 0, imgOutputMCC );
            SetLEDForSystem( 0, 0, imgOutputMCMain );
            SetLEDForSystem( 0, 0, imgOutputMCY );
            SetLEDForSystem( 0, 0, imgOutputPump );
            SetLEDForSystem( 0, 0, imgOutputSV1 );
            SetLEDForSystem( 0, 0, imgOutputSV2 );
            SetLEDForSystem( 0, 0, imgOutputSV3 );
            SetLEDForSystem( 0, 0, imgOutputSV4 );
            SetLEDForSystem( 0, 0, imgOutputSV5 );
            SetLEDForSystem( 0, 0, imgOutputSV6 );

            SetLEDForSystem( 0, 0, imgWarnCompOvercurrent );
            SetLEDForSystem( 0, 0, imgWarnCondenser );
            SetLEDForSystem( 0, 0, imgWarnControlSensor );
            SetLEDForSystem( 0, 0, imgWarnDischargeHighTemper );
            SetLEDForSystem( 0, 0, imgWarnDischargeSensor );
            SetLEDForSystem( 0, 0, imgWarnHP );
            SetLEDForSystem( 0, 0, imgWarnHPSensor );
            SetLEDForSystem( 0, 0, imgWarnHPSwitch );
            SetLEDForSystem( 0, 0, imgWarnLP );
            SetLEDForSystem( 0, 0, imgWarnLPSensor );
            SetLEDForSystem( 0, 0, imgWarnOilDP );
            SetLEDForSystem( 0, 0, imgWarnOilLevel );
            SetLEDForSystem( 0, 0, imgWarnOPSensor );
            SetLEDForSystem( 0, 0, imgWarnRefrigerant );
            SetLEDForSystem( 0, 0, imgWarnReversePhase );
            SetLEDForSystem( 0, 0, imgWarnWaterFlow );
            SetLEDForSystem( 0, 0, imgWarnDischargeGas );
            SetLEDForSystem( 0, 0, imgWarnOilDPInput );
            SetLEDForSystem( 0, 0, imgWarnPump );
            SetLEDForSystem( 0, 0, imgWarnOilAccum );

            UpdateTextBlock( txtCPCFO, "" );
            UpdateTextBlock( txtCPCompOCR, "" );
            UpdateTextBlock( txtCPHP, "" );
            UpdateTextBlock( txtCPLP, "" );
            UpdateTextBlock( txtCPOilDP, "" );
            UpdateTextBlock( txtCPOLS, "" );
            UpdateTextBlock( txtCPPump, "" );
            UpdateTextBlock( txtCPRemote, "" );
            UpdateTextBlock( txtCPReversePhase, "" );
            UpdateTextBlock( txtCPWFS, "" );

            UpdateTextBlock( txtCurControlSensor, "" );
            UpdateTextBlock( txtCurControlSensorTitle, "" );
            UpdateTextBlock( txtCurDischarge, "" );
            UpdateTextBlock( txtCurLP, "" );
            UpdateTextBlock( txtCurStep, "" );
            UpdateTextBlock( txtCurOP, "" );

            UpdateTextBlock( txtSetupAccumTime, "" );
            UpdateTextBlock( txtSetupAlarmDP, "" );
            UpdateTextBlock( txtSetupAlarmHP, "" );
            UpdateTextBlock( txtSetupAlarmHP2, "" );
            UpdateTextBlock( txtSetupAlarmLP, "" );
            UpdateTextBlock( txtSetupAlarmLPCount, "" );
            UpdateTextBlock( txtSetupAlarmOilLevel, "" );
            UpdateTextBlock( txtSetupAlarmWaterFlow, "" );
            UpdateTextBlock( txtSetupCheckTime, "" );
            UpdateTextBlock( txtSetupCompType, "" );
            UpdateTextBlock( txtSetupControlSensor, "" );
            UpdateTextBlock( txtSetupDeltaOP, "" );
            UpdateTextBlock( txtSetupDischargeCal, "" );
            UpdateTextBlock( txtSetupDischargeHighTemper, "" );
            UpdateTextBlock( txtSetupDischargeTemper, "" );
            UpdateTextBlock( txtSetupHP, "" );
            UpdateTextBlock( txtSetupHPCal, "" );
            UpdateTextBlock( txtSetupHPCalTitle, "" );
            UpdateTextBlock( txtSetupHPDev, "" );
            UpdateTextBlock( txtSetupInjection, "" );
            UpdateTextBlock( txtSetupISV, "" );
            UpdateTextBlock( txtSetupLP, "" );
            UpdateTextBlock( txtSetupLPCal, "" );
            UpdateTextBlock( txtSetupMinimumTime, "" );
            UpdateTextBlock( txtSetupOilAccum, "" );
            UpdateTextBlock( txtSetupOperation, "" );
            UpdateTextBlock( txtSetupOutageRecovery, "" );
            UpdateTextBlock( txtSetupPressure, "" );
            UpdateTextBlock( txtSetupRestartT, "" );
            UpdateTextBlock( txtSetupStep1T, "" );
            UpdateTextBlock( txtSetupStep2T, "" );
            UpdateTextBlock( txtSetupStep3In, "" );
            UpdateTextBlock( txtSetupStep3Out, "" );
            UpdateTextBlock( txtSetupStep3T, "" );
            UpdateTextBlock( txtSetupStep4In, "" );
            UpdateTextBlock( txtSetupStep4Out, "" );
            UpdateTextBlock( txtSetupStep4T, "" );
            UpdateTextBlock( txtSetupTemper, "" );
            UpdateTextBlock( txtSetupTemperDev, "" );
            UpdateTextBlock( txtSetupISV2, "" );
            UpdateTextBlock( txtSetupOP, "" );
            UpdateTextBlock( txtSetupOPCal, "" );
            UpdateTextBlock( txtSetupOPDP, "" );
            UpdateTextBlock( txtSetupAlarmOPDP, "" );
            UpdateTextBlock( txtSetupDO13, "" );
            UpdateTextBlock( txtSetupStopMode, "" );
        }
    }
}
