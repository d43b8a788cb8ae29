/*
 * Shows one controller's live state and settings in a panel and hands setting changes to
 * base-class setup helpers. UpdateUI decodes a byte frame into setting texts, status and warning
 * LEDs, animation states and current readings. Most fields are 16-bit words stored high byte first
 * at data[1 + 2k + 2] and data[1 + 2k + 3]. The decoded temperature and humidity are then queued
 * onto two time-windowed line graphs on the plotter's dispatcher. Init must run after
 * InitializeComponent, because it binds the graph collections that UpdateRealtimeGraphCall fills.
 * The click handlers pass a parameter code of 200 + k and read word k from controller.recent_data;
 * InitializeUI blanks the view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using System.Windows.Media;
using System.Windows.Threading;

using Common;

using Facilities;

namespace XProtocol.DetailView
{
  /// <summary>
  /// XProtocol Detail View for UC2013T_1C_HSV31
  /// </summary>
  public partial class DV_UC2013T_1C_HSV31 : BaseDetailView
  {
    /// <summary>
    /// Line colours by series: index 0 is paired with the temperature graph and index 1 with the
    /// humidity graph in Init.
    /// </summary>
    private Color[] rt_colors = null;
    /// <summary>
    /// Temperature points for the realtime graph. They are appended only inside
    /// UpdateRealtimeGraphCall on the plotter's dispatcher and are trimmed from the front as they
    /// age out of the window.
    /// </summary>
    private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
    /// <summary>
    /// Humidity points. This collection gets one item each time rtgraph_col1 does, with the same
    /// Date, so both series trim alike and stay aligned point for point.
    /// </summary>
    private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

    /// <summary>
    /// constructor
    /// </summary>
    public DV_UC2013T_1C_HSV31()
    {
      // Init reads realtimePlotter and dateAxis, so the XAML must be loaded first.
      InitializeComponent();

      Init();
    }

    /// <summary>
    /// Sets controller before Init so the click handlers can read its recent_data. The
    /// parameterless constructor leaves controller unassigned, which is why the two mouse handlers
    /// test it for null.
    /// </summary>
    public DV_UC2013T_1C_HSV31(Controller ctrl, string controllerName)
    {
      InitializeComponent();

      controller = ctrl;

      UpdateTextBlock(txtDetailController, controllerName);
      Init();
    }

    /// <summary>
    /// Creates both series and registers them with realtimePlotter. This has to happen before the
    /// first UpdateUI, because UpdateRealtimeGraphCall reads and appends to rtgraph_col1 and
    /// rtgraph_col2 and would otherwise meet null collections.
    /// </summary>
    private void Init()
    {
      rt_colors = new Color[2];

      rt_colors[0] = Color.FromRgb(0xFF, 0xA1, 0x00);
      rt_colors[1] = Color.FromRgb(0x4B, 0xFA, 0x06);

      rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

      // Thickness 2; the legend text for each line comes from Res2Str.
      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource( rtgraph_col1 ),
        rt_colors[0],
        2,
        Res2Str( "temper" ) );

      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource( rtgraph_col2 ),
        rt_colors[1],
        2,
        Res2Str( "humi" ) );
      realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
    }

    /// <summary>
    /// Maps each item to a point: X is its Date converted through dateAxis and Y is its Rate. Both
    /// mappings read the items at plotting time, so points added later to the collection use the
    /// same conversion.
    /// </summary>
    protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
    {
      EnumerableDataSource<RealtimeGraphItem> ii = new EnumerableDataSource<RealtimeGraphItem>(rates);
      ii.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
      ii.SetYMapping(ci => ci.Rate);

      return ii;
    }

    /// <summary>
    /// data type : refer to XProtocolManager
    /// </summary>
    /// <param name="data"></param>
    public override void UpdateUI(byte[] data)
    {
      // Only null and empty frames are rejected here. The highest byte read is data[82] (1 + 81),
      // so a frame needs at least 83 bytes.
      if( data == null ) return;
      if( data.Length == 0 ) return;

      // Scratch buffer reused for every word. The frame puts the high byte first, so the later
      // byte goes to index 0 and the earlier one to index 1 for BitConverter on a little-endian
      // host.
      byte[] byValue = new byte[2];
      UInt16 set_data = 0;
      Int16 recent_data = 0;

      double dbl_data = 0.0;

      double graph_temper = 0;
      double graph_humi = 0;

      string disp_str = "";

      #region SET STATUS

      #region SET - TEMPER
      // Example: data[3] = 0xFF and data[4] = 0x38 give byValue {0x38, 0xFF}. That is Int16 -200,
      // which scales by 0.1 to -20 and displays as -20℃.
      byValue[0] = data[1 + 3];
      byValue[1] = data[1 + 2];
      recent_data = BitConverter.ToInt16(byValue, 0);
      dbl_data = recent_data * 0.1;
      disp_str = dbl_data.ToString() + "℃";
      UpdateTextBlock(txtSetupTemper, disp_str);
      #endregion

      #region SET - COOLING METRIC
      // The cooling and heating tolerances use the same signed, tenths encoding as the set
      // temperature.
      byValue[0] = data[1 + 5];
      byValue[1] = data[1 + 4];
      recent_data = BitConverter.ToInt16(byValue, 0);
      dbl_data = recent_data * 0.1;
      disp_str = dbl_data.ToString() + "℃";
      UpdateTextBlock(txtSetupCoolingTolerance, disp_str);
      #endregion

      #region SET - HEATING METRIC
      byValue[0] = data[1 + 7];
      byValue[1] = data[1 + 6];
      recent_data = BitConverter.ToInt16(byValue, 0);
      dbl_data = recent_data * 0.1;
      disp_str = dbl_data.ToString() + "℃";
      UpdateTextBlock( txtSetupHeatingTolerance, disp_str );
      #endregion

      #region SET - DECREASE TIME OF DEFROSTING CYCLE
      // Read unsigned. A zero word shows the 'unused' text instead of 0 hours, the same state
      // btnSetupDefrostCycle_Click reports through recent_data[0x03] == 0.
      byValue[0] = data[1 + 9];
      byValue[1] = data[1 + 8];
      set_data = BitConverter.ToUInt16(byValue, 0);
      if (set_data == 0)
        disp_str = Res2Str("unused");
      else
        disp_str = set_data.ToString() + Res2Str("hours");
      UpdateTextBlock( txtSetupDefrostCycle, disp_str );
      #endregion

      #region SET - DURATION OF DEFROSTING CYCLE
      // The defrost duration has no zero case, so 0 is shown as 0 minutes.
      byValue[0] = data[1 + 11];
      byValue[1] = data[1 + 10];
      set_data = BitConverter.ToUInt16(byValue, 0);
      disp_str = set_data.ToString() + Res2Str("minute");
      UpdateTextBlock( txtSetupDefrostTime, disp_str );
      #endregion

      #region SET - AIR BLOWING DELAY
      // The seconds text is built first, but a zero word replaces it with 'unused'. The cooling
      // delay below follows the same pattern.
      byValue[0] = data[1 + 13];
      byValue[1] = data[1 + 12];
      set_data = BitConverter.ToUInt16(byValue, 0);
      disp_str = set_data.ToString() + Res2Str("sec");
      if (set_data == 0)
        UpdateTextBlock(txtSetupAirBlowDelay, Res2Str("unused"));
      else
        UpdateTextBlock(txtSetupAirBlowDelay, disp_str);
      #endregion

      #region SET - COOLING DELAY
      byValue[0] = data[1 + 15];
      byValue[1] = data[1 + 14];
      set_data = BitConverter.ToUInt16(byValue, 0);
      disp_str = set_data.ToString() + Res2Str("sec");
      if (set_data == 0)
        UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
      else
        UpdateTextBlock(txtSetupCoolingDelay, disp_str);
      #endregion

      #region SET - LOW TEMPERATURE ALARM
      // Read unsigned, so the value can't go negative and the <= 0 test only catches a zero word.
      // Rounding to two places removes binary tails such as 0.30000000000000004 from 3 * 0.1
      // before ToString.
      byValue[0] = data[1 + 17];
      byValue[1] = data[1 + 16];
      set_data = BitConverter.ToUInt16(byValue, 0);
      dbl_data = set_data * 0.1;
      dbl_data = System.Math.Round(dbl_data, 2);
      if (dbl_data <= 0)
        disp_str = Res2Str("unused");
      else
        disp_str = dbl_data.ToString() + "℃";
      UpdateTextBlock(txtSetupLowTemper, disp_str);
      #endregion

      #region SET - HIGH TEMPERATURE ALARM
      byValue[0] = data[1 + 19];
      byValue[1] = data[1 + 18];
      set_data = BitConverter.ToUInt16(byValue, 0);
      dbl_data = set_data * 0.1;
      dbl_data = System.Math.Round(dbl_data, 2);
      if (dbl_data <= 0)
        disp_str = Res2Str("unused");
      else
        disp_str = dbl_data.ToString() + "℃";
      UpdateTextBlock(txtSetupHighTemper, disp_str);
      #endregion

      #region SET - DEFROSTING TYPE
      // Only the low byte of the word is tested. Values other than 0, 1 and 2 leave the previous
      // text in place, and the same holds for the air-blowing type below.
      if (data[1 + 21] == 0)
        UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
      else if (data[1 + 21] == 1)
        UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
      else if (data[1 + 21] == 2)
        UpdateTextBlock(txtSetupDefrostType, Res2Str("comp_run_time"));
      #endregion

      #region SET - AIR BLOWING TYPE
      if (data[1 + 23] == 0)
        UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
      else if (data[1 + 23] == 1)
        UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
      else if (data[1 + 23] == 2)
        UpdateTextBlock(txtSetupAirBlowType, Res2Str("mixing"));
      #endregion

      #region SET - PUMP DOWN TIME
      byValue[0] = data[1 + 25];
      byValue[1] = data[1 + 24];
      set_data = BitConverter.ToUInt16(byValue, 0);
      // A zero word is shown as the literal LP rather than as seconds. This matches the text
      // btnSetupPumpDown_Click passes as its matched value.
      if (set_data == 0)
        UpdateTextBlock(txtSetupPumpDown, "LP");
      else
        UpdateTextBlock(txtSetupPumpDown, set_data.ToString() + Res2Str("sec"));
      #endregion

      #region SET - TEMPERATURE CORRECTION
      // The correction is a single signed byte. 0xF6 casts to -10 and shows as -1℃, so negative
      // corrections keep their sign.
      sbyte sby_temper = (sbyte)data[1 + 27];
      dbl_data = sby_temper * 0.1;
      disp_str = dbl_data.ToString() + "℃";
      UpdateTextBlock(txtSetupTemperCal, disp_str);
      #endregion

      #region SET - COMP ALARM TIME
      // A single byte in seconds; zero means 'unused'.
      if (data[1 + 29] == 0) disp_str = Res2Str("unused");
      else disp_str = data[1 + 29].ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupCompWarning, disp_str);
      #endregion

      #region SET - LP ALARM TIME
      // Values 1 to 59 are seconds, and 60 and above are minutes offset by 59. So 60 shows 1
      // minute and 119 shows 60 minutes, matching the keys btnSetupLP_Click builds.
      if (data[1 + 31] == 0) disp_str = Res2Str("unused");
      else if (data[1 + 31] <= 59)
        disp_str = data[1 + 31].ToString() + Res2Str("sec");
      else
        disp_str = ( data[1 + 31] - 59 ).ToString() + Res2Str("minute");
      UpdateTextBlock( txtSetupLP, disp_str );
      #endregion

      #region SET - DEFROSTING ENDING USE
      // Any nonzero byte counts as 'used'; only 0 and 1 are offered by
      // btnSetupDefrostEndingUse_Click.
      if (data[1 + 33] == 0) disp_str = Res2Str("unused");
      else disp_str = Res2Str("used");
      UpdateTextBlock(txtSetupDefrostEndingUse, disp_str);
      #endregion

      #region SET - DEFROSTING ENDING TEMPERATURE
      byValue[0] = data[1 + 35];
      byValue[1] = data[1 + 34];
      recent_data = BitConverter.ToInt16(byValue, 0);
      dbl_data = recent_data * 0.1;
      disp_str = dbl_data.ToString() + "℃";
      UpdateTextBlock(txtSetupDefrostEndingTemper, disp_str);
      #endregion

      #region SET - DEFROSTING SENSOR TEMPERATURE CORRECTION
      // Same signed single-byte tenths as the temperature correction; sby_temper is reused.
      sby_temper = (sbyte)data[1 + 37];
      dbl_data = sby_temper * 0.1;
      disp_str = dbl_data.ToString() + "℃";
      UpdateTextBlock(txtSetupDefrostSensorTemperCal, disp_str);
      #endregion

      #endregion

      // START STATUS
      #region START STATUS - POWER
      SetImagePowerButton(imgPower, (byte)data[1 + 39], 1);
      #endregion

      #region START STATUS - DEFROST
      // Mask 2 is the same bit imgForcedDefrost_MouseUp passes to SetupChangeDefrostValue, just as
      // mask 1 pairs imgPower with SetupChangePowerValue.
      SetImageDefrostButton(imgForcedDefrost, (byte)data[1 + 39], 2);
      #endregion

      #region START STATUS - SYSTEM - DEFROST
      // data[1 + 39] is the low byte of the status word. Bit 1 feeds the power image, 2 defrost, 4
      // solenoid, 8 compressor, 16 fan output, 32 defrost output and 64 room heater. Bit 1 of
      // data[1 + 38] feeds the humidifier output LED.
      SetLEDForSystem(data[1 + 39], 2, imgSystemDefrost);
      #endregion

      #region START STATUS - SYSTEM - SOLENOID VALVE
      SetLEDForSystem(data[1 + 39], 4, imgSystemSol);

      SetLEDForSystem(data[1 + 39], 8, imgSystemComp);

      SetLEDForSystem(data[1 + 39], 16, imgSystemFanOut);

      SetLEDForSystem(data[1 + 39], 32, imgSystemDefrostOut);

      SetLEDForSystem(data[1 + 39], 64, imgSystemRoomHeaterOut);

      SetLEDForSystem(data[1 + 38], 1, imgSystemHumiOut);
      #endregion

      #region START STATUS - ANIMATION - DEFROST

      // The defrost animation runs when any one of bits 0x02, 0x20 or 0x40 is set, so the
      // room-heater output also starts it.
      if ((data[1 + 39] & 0x02) > 0 ||
        (data[1 + 39] & 0x20) > 0 ||
        (data[1 + 39] & 0x40) > 0)
        UpdateAnimation( ani, "Defrost", true );
      else
        UpdateAnimation( ani, "Defrost", false );

      #region ANIMATION - SOLENOID
      if ((data[1 + 39] & 0x04) > 0)
        UpdateAnimation( ani, "SolenoidValve", true );
      else
        UpdateAnimation( ani, "SolenoidValve", false );
      #endregion
      #region ANIMATION - COMPRESSOR
      // The compressor and condenser animations are driven together by bit 0x08.
      if ((data[1 + 39] & 0x08) > 0)
      {
        UpdateAnimation( ani, "Compressor", true );
        UpdateAnimation( ani, "Condensor", true );
      }
      else
      {
        UpdateAnimation( ani, "Compressor", false );
        UpdateAnimation( ani, "Condensor", false );
      }
      #endregion
      #region ANIMATION - PIPE
      // The pipe animates while either the solenoid bit 0x04 or the compressor bit 0x08 is set.
      if ((data[1 + 39] & 0x04) > 0 ||
        (data[1 + 39] & 0x08) > 0)
        UpdateAnimation( ani, "Pipe", true );
      else
        UpdateAnimation( ani, "Pipe", false );
      #endregion
      #region ANIMATION - EVAPORATOR
      // The evaporator follows bit 0x10, the same bit as the fan output LED.
      if ((data[1 + 39] & 0x10) > 0)
        UpdateAnimation( ani, "Evaporator", true );
      else
        UpdateAnimation( ani, "Evaporator", false );
      #endregion

      #endregion

      #region ERROR  STATUS -LED
      #region WARNING - THERMISTOR SENSOR TROUBLE
      // Warning flags span two bytes. data[1 + 41] carries eight, masks 1 through 128, and data[1
      // + 40] carries six, masks 1 through 32; each mask is paired with one LED.
      SetLEDForWarning(data[1 + 41], 1, imgWarnTHSensor);

      #endregion

      #region WARNING - FAN TROUBLE
      SetLEDForWarning(data[1 + 41], 2, imgWarnFan);

      #endregion

      #region WARNING - COMP TROUBLE
      SetLEDForWarning(data[1 + 41], 4, imgWarnComp);
      #endregion

      #region WARNING - SOL.V REVERSE TROUBLE
      SetLEDForWarning(data[1 + 41], 8, imgWarnReverse);
      #endregion

      #region WARNING - DEFROST HEATER TROUBLE
      SetLEDForWarning(data[1 + 41], 16, imgWarnDefrostHeater);
      #endregion

      #region WARNING - LP TROUBLE
      SetLEDForWarning(data[1 + 41], 32, imgWarnLP);
      #endregion

      #region WARNING - LOW TEMPERATURE
      SetLEDForWarning(data[1 + 41], 64, imgWarnLowTemper);
      #endregion

      #region WARNING - HIGH TEMPERATURE
      SetLEDForWarning(data[1 + 41], 128, imgWarnHighTemper);
      #endregion

      #region WARNING - DEFROST SENSOR TROUBLE
      SetLEDForWarning(data[1 + 40], 1, imgWarnDefrostSensor);
      #endregion

      #region WARNING - LP IS UNSTABLE
      SetLEDForWarning(data[1 + 40], 2, imgWarnLPUnstable);

      #endregion

      #region WARNING - HP
      SetLEDForWarning(data[1 + 40], 4, imgWarnHP);

      #endregion

      #region WARNING - OP
      SetLEDForWarning(data[1 + 40], 8, imgWarnOP);

      #endregion

      #region WARNING - OVER COOLING 
      SetLEDForWarning(data[1 + 40], 16, imgWarnOverCooling);

      #endregion

      #region WARNING - INT
      SetLEDForWarning(data[1 + 40], 32, imgWarnINT);

      #endregion

      #endregion

      // CURRENT DATA
      #region CUR DATA

      #region CUR DATA - TEMPER
      byValue[0] = data[1 + 43];
      byValue[1] = data[1 + 42];

      // Signed and formatted to one decimal, so a word of 235 shows 23.5℃. The scaled value is
      // also kept in graph_temper for the realtime graph.
      recent_data = BitConverter.ToInt16(byValue, 0);

      dbl_data = recent_data * 0.1;

      graph_temper = dbl_data;

      disp_str = string.Format("{0:F1}℃", dbl_data);
      UpdateTextBlock(curTemper, disp_str);
      #endregion

      #region CUR DATA - DEFROST SENSOR TEMPER
      byValue[0] = data[1 + 45];
      byValue[1] = data[1 + 44];
      // The defrost sensor reading is signed like the room temperature. It appears only inside the
      // stop-temperature text and is not graphed.
      recent_data = BitConverter.ToInt16(byValue, 0);
      UpdateTextBlock(txtDefrostingStopTemper, 
        string.Format("{0} : {1:F1}℃", Res2Str("defrost_fin_temp"), recent_data * 0.1));
      #endregion

      #region RUN STATUS - DEFROSTING CYCLE
      // While the defrost bit is set, the remaining minutes until defrost stops come from data[1 +
      // 51]. Otherwise the hours and minutes until the next defrost come from data[1 + 47] and
      // data[1 + 49]; each is a single low byte.
      if ((data[1 + 39] & 0x02) > 0)
        disp_str = string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_to_defrost"), data[1 + 51], Res2Str("minute"));
      else
        disp_str = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_start_to_defrost"), data[1 + 47], Res2Str("hours"), data[1 + 49], Res2Str("minute"));
      UpdateTextBlock(txtDefrostingTime, disp_str);
      #endregion

      #region RUN STATUS - REMOTE STOP
      // Any nonzero byte shows the remote-stop text, and zero hides it.
      if (data[1 + 53] > 0)
        ShowControl(txtRemoteStop, true);
      else
        ShowControl(txtRemoteStop, false);
      #endregion

      #region RUN STATUS - DOOR
      // Any nonzero byte runs the door animation.
      if (data[1 + 55] > 0)
        UpdateAnimation( ani, "Door", true );
      else
        UpdateAnimation( ani, "Door", false );
      #endregion
      #region SET - MIXING ON TIME
      // The mixing on and off times are single bytes in minutes, with zero shown as 'unused'.
      // Their setup handlers accept the range 0 to 60.
      if (data[1 + 57] == 0) disp_str = Res2Str("unused");
      else disp_str = data[1 + 57].ToString() + Res2Str("minute");
      UpdateTextBlock(txtSetupMixing, disp_str);
      #endregion

      #region SET - MIXING OFF TIME
      if (data[1 + 59] == 0) disp_str = Res2Str("unused");
      else disp_str = data[1 + 59].ToString() + Res2Str("minute");
      UpdateTextBlock(txtSetupMixingStop, disp_str);
      #endregion

      #region CUR DATA - HUMIDITY
      byValue[0] = data[1 + 61];
      byValue[1] = data[1 + 60];

      // Current humidity is read unsigned, so 655 shows 65.5%. The scaled value goes to
      // graph_humi.
      set_data = BitConverter.ToUInt16(byValue, 0);

      dbl_data = set_data * 0.1;

      graph_humi = dbl_data;

      disp_str = string.Format("{0:F1}%", dbl_data);
      UpdateTextBlock(curHumi, disp_str);
      #endregion

      #region SET - HUMIDIFI METRIC
      // A single byte in tenths, so 25 shows 2.5%. The exact zero test is reliable because only
      // byte 0 scales to 0.0.
      dbl_data = data[1 + 63] * 0.1;
      if (dbl_data == 0) disp_str = Res2Str("unused");
      else disp_str = string.Format("{0:F1}%", dbl_data);
      UpdateTextBlock(txtSetupHumidTolerance, disp_str);
      #endregion

      #region SET - DEHUMIDIFI METRIC
      dbl_data = data[1 + 65] * 0.1;
      if (dbl_data == 0) disp_str = Res2Str("unused");
      else disp_str = string.Format("{0:F1}%", dbl_data);
      UpdateTextBlock(txtSetupDehumiTolerance, disp_str);
      #endregion
      #region SET - HUMI CORRECTION
      // A signed single byte, so 0xFB shows -0.5%.
      sby_temper = (sbyte)data[1 + 67];
      dbl_data = sby_temper * 0.1;
      disp_str = string.Format("{0:F1}%", dbl_data);
      UpdateTextBlock(txtSetupHumiCal, disp_str);
      #endregion

      #region RUN STATUS - COMP STEP
      // Zero shows the stop text, and any nonzero byte shows the completed text. The dehumidifier
      // step below works the same way.
      if (data[1 + 69] == 0) disp_str = string.Format("{0} : {1}", Res2Str("comp_step"), Res2Str("comp_stop"));
      else disp_str = string.Format("{0} : {1}", Res2Str("comp_step"), Res2Str("comp_condition_completed"));
      UpdateTextBlock(txtCompStep, disp_str);
      #endregion

      #region RUN STATUS - DEHUMI STEP
      if (data[1 + 71] == 0) disp_str = string.Format("{0} : {1}", Res2Str("dehumi_step"), Res2Str("dehumi_stop"));
      else disp_str = string.Format("{0} : {1}", Res2Str("dehumi_step"), Res2Str("dehumi_condition_completed"));
      UpdateTextBlock(txtDehumiStep, disp_str);
      #endregion

      #region SET DATA - SET HUMI
      byValue[0] = data[1 + 73];
      byValue[1] = data[1 + 72];

      // The set humidity is unsigned tenths, the word that btnSetupHumi_Click edits under code
      // 235.
      set_data = BitConverter.ToUInt16(byValue, 0);

      dbl_data = set_data * 0.1;

      disp_str = string.Format("{0:F1}%", dbl_data);
      UpdateTextBlock(txtSetupHumi, disp_str);
      #endregion
      #region CUR DATA - AIRBROW INTEGRATION TIME
      byValue[0] = data[1 + 75];
      byValue[1] = data[1 + 74];
      set_data = BitConverter.ToUInt16(byValue, 0);

      // The hour suffix here is a fixed literal, not a Res2Str lookup like the other units. The
      // compressor, heater and defrost totals below use the same format.
      disp_str = string.Format("{0}시간", set_data);
      UpdateTextBlock(integtiemAirbrow, disp_str);
      #endregion
      #region CUR DATA - COMP INTEGRATION TIME
      byValue[0] = data[1 + 77];
      byValue[1] = data[1 + 76];
      set_data = BitConverter.ToUInt16(byValue, 0);

      disp_str = string.Format("{0}시간", set_data);
      UpdateTextBlock(integtiemComp, disp_str);
      #endregion
      #region CUR DATA - HEATER INTEGRATION TIME
      byValue[0] = data[1 + 79];
      byValue[1] = data[1 + 78];
      set_data = BitConverter.ToUInt16(byValue, 0);

      disp_str = string.Format("{0}시간", set_data);
      UpdateTextBlock(integtiemHeater, disp_str);
      #endregion
      #region CUR DATA - DEFROST INTEGRATION TIME
      byValue[0] = data[1 + 81];
      byValue[1] = data[1 + 80];
      set_data = BitConverter.ToUInt16(byValue, 0);

      disp_str = string.Format("{0}시간", set_data);
      UpdateTextBlock(integtiemdefrost, disp_str);
      #endregion
      #endregion
      // Runs last, after every text and LED update. The points are queued rather than added, so
      // they may not be on the graph yet when UpdateUI returns.
      UpdateRealtimeGraph(graph_temper, graph_humi);
    }

    void UpdateRealtimeGraph(double value1, double value2)
    {

      // BeginInvoke queues the append on the plotter's dispatcher without waiting. The collections
      // bound to the graph are therefore changed only on that thread, whichever thread called
      // UpdateUI.
      realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
    }

    /// <summary>
    /// Signature matching UpdateRealtimeGraphCall so it can be queued with its two arguments.
    /// </summary>
    delegate void UpdateRealtimGraphDelegate(double value1, double value2);
    void UpdateRealtimeGraphCall(double value1, double value2)
    {
      // One timestamp is taken at entry and used for both new points, which keeps the two series'
      // X values identical.
      DateTime dt = DateTime.Now;

      try
      {
        // remove uupdated data
        RealtimeGraphItem delInfo;
        // Points are appended in time order, so the oldest sits at index 0 and trimming can stop
        // at the first point still inside the window. With RealtimeGraphWidth at 10, points older
        // than 600 seconds are removed.
        while (true)
        {
          if (rtgraph_col1.Count > 0)
          {
            delInfo = rtgraph_col1[0];
            if ((DateTime.Now - delInfo.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
            {
              rtgraph_col1.RemoveAt(0);
            }
            else
              break;
          }
          else
            break;
        }
        // The humidity series is trimmed the same way. Its Dates equal those in rtgraph_col1, so
        // both lose the same points.
        while (true)
        {
          if (rtgraph_col2.Count > 0)
          {
            delInfo = rtgraph_col2[0];
            if ((DateTime.Now - delInfo.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
            {
              rtgraph_col2.RemoveAt(0);
            }
            else
              break;
          }
          else
            break;
        }

        // apply updated data
        if (rtgraph_col1.Count > 0)
        {
          // Both appends are skipped when the newest point is not older than dt, for example after
          // the clock moves back, so X keeps rising. Only rtgraph_col1 is checked because both
          // series always get the same Date.
          delInfo = rtgraph_col1[rtgraph_col1.Count - 1];
          if (dt <= delInfo.Date)
          {
            // Info.... : potential data sync issue -> check time sync
            return;
          }
        }

        rtgraph_col1.Add(
          new RealtimeGraphItem
          {
            Date = dt,
            Rate = (double)value1
          }
          );
        rtgraph_col2.Add(
          new RealtimeGraphItem
          {
            Date = dt,
            Rate = (double)value2
          }
          );
      }
      catch (Exception ex)
      {
        // The exception is logged and not rethrown, so a failed update drops that point instead of
        // propagating out of the dispatcher callback.
        Util.Logging.PrintLog("DV_UC2013T_1C_HSV31::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
      }
    }

    private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
    {
      // Scale 10.0 matches the tenths that UpdateUI divides out, and code 200 is word 0 (data[3],
      // data[4]). The range text and the numeric limits -45 and 80 are separate arguments and must
      // be changed together.
      SetupControllerValue(
                    Res2Str("set_temp"),
                    txtSetupTemper.Text,
                    "℃",
                    200,
                    10.0, Range2Str("-45.0~80.0", "℃"), -45, 80);
    }

    private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
    {
      // Code 235 is the set-humidity word at data[1 + 72] and data[1 + 73].
      SetupControllerValue(
                        Res2Str("set_humi"),
                        txtSetupHumi.Text,
                        "%",
                        235,
                        10.0, Range2Str("5.0~99.0", "%"), 5, 99);
    }

    private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
    {
      // Codes 201 and 202 are the cooling and heating tolerance words that UpdateUI reads from
      // data[1 + 4..7].
      SetupControllerValue(
                    Res2Str("cooling_dev"),
                    txtSetupCoolingTolerance.Text,
                    "℃",
                    201,
                    10.0, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
    }

    private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(
                    Res2Str("heating_dev"),
                    txtSetupHeatingTolerance.Text,
                    "℃",
                    202,
                    10.0, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);

    }

    private void btnSetupHumidTolerance_Click(object sender, RoutedEventArgs e)
    {
      // The last argument is whether recent_data[0x1E] is zero, the state UpdateUI shows as
      // 'unused'. Index 0x1E is word 30, read in UpdateUI from data[1 + 63], so it matches code
      // 230.
      SetupControllerValue_SingleMatchedValue(
            Res2Str("humidifi_dev"),
            txtSetupHumidTolerance.Text,
            "%",
            230,
            10.0, Range2Str("0.1~20.0", "%"), 0.1, 20.0,
            false, 0.0, Res2Str("unused"), controller.recent_data[0x1E] == 0);
    }

    private void btnSetupDehumiTolerance_Click(object sender, RoutedEventArgs e)
    {
      // Index 0x1F and code 231 are the dehumidifying tolerance at data[1 + 65].
      SetupControllerValue_SingleMatchedValue(
            Res2Str("dehumidifi_dev"),
            txtSetupDehumiTolerance.Text,
            "%",
            231,
            10.0, Range2Str("0.1~20.0", "%"), 0.1, 20.0,
            false, 0.0, Res2Str("unused"), controller.recent_data[0x1F] == 0);
    }

    private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
    {
      // Whole hours, so the scale is 1.0. Index 0x03 matches code 203 and the zero word that
      // UpdateUI shows as 'unused'.
      SetupControllerValue_SingleMatchedValue(
                    Res2Str("defrost_cycle"),
                    txtSetupDefrostCycle.Text,
                    Res2Str("hours"),
                    203,
                    1.0, Range2Str("1~24", Res2Str("hours")), 1, 24,
                    false, 0.0, Res2Str("unused"), controller.recent_data[0x03] == 0);
    }

    private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
    {
      // Minutes with no zero case, so a plain SetupControllerValue call is used.
      SetupControllerValue(
                    Res2Str("defrost_time"),
                    txtSetupDefrostTime.Text,
                    Res2Str("minute"),
                    204,
                    1.0, Range2Str("1~59", Res2Str("minute")), 1, 59);
    }

    private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
    {

      // The current word 0x05 is zero when UpdateUI shows 'unused'. The cooling delay below uses
      // 0x06 and code 206 in the same way.
      SetupControllerValue_SingleMatchedValue(
                Res2Str("airblow_delay_after_defrost"),
                txtSetupAirBlowDelay.Text,
                Res2Str("sec"),
                205,
                1.0, Range2Str("1~240", Res2Str("sec")), 1, 240,
                false, 0.0, Res2Str("unused"), controller.recent_data[0x05] == 0);
    }

    private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
    {

      SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay_after_defrost"),
                txtSetupCoolingDelay.Text,
                Res2Str("sec"),
                206,
                1.0, Range2Str("1~240", Res2Str("sec")), 1, 240,
                false, 0.0, Res2Str("unused"), controller.recent_data[0x06] == 0);
    }

    private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
    {
      // The lower limit is 0.1 because a zero word means 'unused', which UpdateUI shows for values
      // <= 0. The high alarm below uses 0x08 and code 208 alike.
      SetupControllerValue_SingleMatchedValue(
                    Res2Str("set_low_temper"),
                    txtSetupLowTemper.Text,
                    "℃",
                    207,
                    10.0, Range2Str("0.1~80.0", "℃"), 0.1, 80,
                    true, 0, Res2Str("unused"), controller.recent_data[0x07] == 0);
    }

    private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
                    Res2Str("set_high_temper"),
                    txtSetupHighTemper.Text,
                    "℃",
                    208,
                    10.0, Range2Str("0.1~80.0", "℃"), 0.1, 80,
                    true, 0, Res2Str("unused"), controller.recent_data[0x08] == 0);
    }

    private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
    {
      // Keys 0, 1 and 2 are the same values UpdateUI maps to these three texts. The current value
      // comes from recent_data[0x09], the low byte read at data[1 + 21].
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
      items.Add(0, Res2Str("natural"));
      items.Add(1, Res2Str("heater"));
      items.Add(2, Res2Str("comp_run_time"));


      SetupControllerListValue(
                            Res2Str("defrost_type"),
                            controller.recent_data[0x09],
                            209,
                            true,
                            items);
    }

    private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
      items.Add(0, Res2Str("manual"));
      items.Add(1, Res2Str("auto"));
      items.Add(2, Res2Str("mixing"));

      // Index 0x0A is the air-blowing type that UpdateUI reads from data[1 + 23].
      SetupControllerListValue(
                            Res2Str("airblow_type"),
                            controller.recent_data[0x0A],
                            210,
                            true,
                            items);
    }

    private void btnSetupMixing_Click(object sender, RoutedEventArgs e)
    {
      // An empty unit is passed although the range text says minutes. Zero is allowed here, and
      // UpdateUI shows a zero byte as 'unused'.
      ParameterSetupControllerValue(
                        Res2Str("mixing_run_time"),
                        txtSetupMixing.Text,
                        "",
                        227,
                        1.0, Range2Str("0~60", Res2Str("minute")), 0, 60);
    }

    private void btnSetupMixingStop_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(
                        Res2Str("mixing_stop_time"),
                        txtSetupMixingStop.Text,
                        "",
                        228,
                        1.0, Range2Str("0~60", Res2Str("minute")), 0, 60);
    }

    private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
    {
      // A range of -9.9 to 9.9 fits the signed byte that UpdateUI reads, since 99 and -99 are
      // within sbyte.
      ParameterSetupControllerValue(
                        Res2Str("temper_cal"),
                        txtSetupTemperCal.Text,
                        "℃",
                        212,
                        10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(
                        Res2Str("humi_cal"),
                        txtSetupHumiCal.Text,
                        "%",
                        232,
                        10.0, Range2Str("-9.9~9.9", "%"), -9.9, 9.9);
    }

    private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
    {
      // The matched value 0 carries the label LP, the same literal UpdateUI shows for a zero
      // pump-down word at index 0x0B.
      SetupControllerValue_SingleMatchedValue(
                Res2Str("pump_down"),
                txtSetupPumpDown.Text,
                Res2Str("sec"),
                211,
                1.0, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, "LP", controller.recent_data[0x0B] == 0);
    }

    private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
    {
      // Index 0x0d is the byte that UpdateUI reads at data[1 + 29], where zero shows as 'unused'.
      SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_comp"),
                txtSetupCompWarning.Text,
                Res2Str("sec"),
                213,
                1.0, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[0x0d] == 0);
    }

    private void btnSetupLP_Click(object sender, RoutedEventArgs e)
    {
      // Key 0 is 'unused', and keys 60 to 119 are 1 to 60 minutes. This is the encoding UpdateUI
      // decodes by subtracting 59, while direct input covers 1 to 59 seconds.
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
      items.Add(0, Res2Str("unused"));
      for (int i = 0; i < 60; i++)
      {
        // When i is 0 the key is 60 with the label 1 minute; when i is 59 the key is 119 with the
        // label 60 minutes.
        items.Add(60 + i, string.Format("{0}{1}", i + 1, Res2Str("minute")));
      }

      SetupControllerValue_MultiMatchedValue(
            Res2Str("lp_alarm"),
            txtSetupLP.Text,
            Res2Str("sec"),
            214,
            1.0, Range2Str("1~59", Res2Str("sec")), 1, 59,
            true, items, controller.recent_data[0x0E]);
    }

    private void btnSetupDefrostEndingUse_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("used"));

      // Index 0x0f is the byte at data[1 + 33]. Note that UpdateUI treats any nonzero byte as
      // 'used'.
      SetupControllerListValue(
                            Res2Str("defrost_fin_temp"),
                            controller.recent_data[0x0f],
                            215,
                            true,
                            items);
    }

    private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
    {
      // Signed tenths like the set temperature, with code 216 for the word at data[1 + 34..35].
      ParameterSetupControllerValue(
                        Res2Str("defrost_end_temper"),
                        txtSetupDefrostEndingTemper.Text,
                        "℃",
                        216,
                        10.0, Range2Str("-45~80", "℃"), -45, 80);
    }

    private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(
                        Res2Str("defrost_temper_cal"),
                        txtSetupDefrostSensorTemperCal.Text,
                        "℃",
                        217,
                        10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
    {
      if (controller == null)
      {
        MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }

      // Reads status word 0x12, whose low byte UpdateUI shows at data[1 + 39], and passes mask 1
      // for the power bit under code 218.
      SetupChangePowerValue(218, (ushort)controller.recent_data[0x12], 1);
    }

    private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
    {
      if (controller == null)
      {
        MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }

      // Shares code 218 and the status word with imgPower_MouseUp; mask 2 selects the defrost bit.
      SetupChangeDefrostValue(218, (ushort)controller.recent_data[0x12], 2);
    }

    public override void InitializeUI()
    {
      // Returns the view to an idle look. It calls RunAnimation with false, sets both buttons and
      // all LEDs with value 0 and mask 0, clears every text that UpdateUI writes and hides the
      // remote-stop text. The graph series are left unchanged.
      RunAnimation(ani, false);

      SetImagePowerButton(imgPower, 0, 0);
      SetImageDefrostButton(imgForcedDefrost, 0, 0);

      // status
      SetLEDForSystem(0, 0, imgSystemDefrost);
      SetLEDForSystem(0, 0, imgSystemSol);
      SetLEDForSystem(0, 0, imgSystemComp);
      SetLEDForSystem(0, 0, imgSystemFanOut);
      SetLEDForSystem(0, 0, imgSystemDefrostOut);
      SetLEDForSystem(0, 0, imgSystemRoomHeaterOut);
      SetLEDForSystem(0, 0, imgSystemHumiOut);
      // warning
      SetLEDForSystem(0, 0, imgWarnTHSensor);
      SetLEDForSystem(0, 0, imgWarnFan);
      SetLEDForSystem(0, 0, imgWarnComp);
      SetLEDForSystem(0, 0, imgWarnReverse);
      SetLEDForSystem(0, 0, imgWarnDefrostHeater);
      SetLEDForSystem(0, 0, imgWarnLP);
      SetLEDForSystem(0, 0, imgWarnLowTemper);
      SetLEDForSystem(0, 0, imgWarnHighTemper);
      SetLEDForSystem(0, 0, imgWarnDefrostSensor);
      SetLEDForSystem(0, 0, imgWarnLPUnstable);
      SetLEDForSystem(0, 0, imgWarnHP);
      SetLEDForSystem(0, 0, imgWarnOP);
      SetLEDForSystem(0, 0, imgWarnOverCooling);
      SetLEDForSystem(0, 0, imgWarnINT);
       
      // status
      UpdateTextBlock(txtDefrostingTime, "");
      UpdateTextBlock(txtDefrostingStopTemper, "");

      UpdateTextBlock(txtCompStep, "");
      UpdateTextBlock(txtDehumiStep, "");

      // current data
      UpdateTextBlock(curTemper, "");
      UpdateTextBlock(curHumi, "");
      UpdateTextBlock(integtiemAirbrow, "");
      UpdateTextBlock(integtiemComp, "");
      UpdateTextBlock(integtiemHeater, "");
      UpdateTextBlock(integtiemdefrost, "");
      // set data
      UpdateTextBlock(txtSetupTemper, "");
      UpdateTextBlock(txtSetupHumi, "");
      UpdateTextBlock(txtSetupCoolingTolerance, "");
      UpdateTextBlock(txtSetupHeatingTolerance, "");
      UpdateTextBlock(txtSetupHumidTolerance, "");
      UpdateTextBlock(txtSetupDehumiTolerance, "");
      UpdateTextBlock(txtSetupDefrostCycle, "");
      UpdateTextBlock(txtSetupDefrostTime, "");
      UpdateTextBlock(txtSetupAirBlowDelay, "");
      UpdateTextBlock(txtSetupCoolingDelay, "");
      UpdateTextBlock(txtSetupLowTemper, "");
      UpdateTextBlock(txtSetupHighTemper, "");
      UpdateTextBlock(txtSetupDefrostType, "");
      UpdateTextBlock(txtSetupAirBlowType, "");
      UpdateTextBlock(txtSetupMixing, "");
      UpdateTextBlock(txtSetupMixingStop, "");
      UpdateTextBlock(txtSetupTemperCal, "");
      UpdateTextBlock(txtSetupHumiCal, "");
      UpdateTextBlock(txtSetupPumpDown, "");
      UpdateTextBlock(txtSetupCompWarning, "");
      UpdateTextBlock(txtSetupLP, "");
      UpdateTextBlock(txtSetupDefrostEndingUse, "");
      UpdateTextBlock(txtSetupDefrostEndingTemper, "");
      UpdateTextBlock(txtSetupDefrostSensorTemperCal, "");
      ShowControl(txtRemoteStop, false);
    }
  }
}
