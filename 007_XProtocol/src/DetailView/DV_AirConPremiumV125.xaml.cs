/*
 * Drives a WPF detail view for one air-conditioning controller. UpdateUI takes a raw status frame
 * and decodes its big-endian bytes and bit fields into text blocks, LEDs, HVAC badge styles and
 * unit animations, then hands eight temperature and humidity readings to a rolling line chart. The
 * Halon and remote stop flags that UpdateUI sets are read by a one-second dispatcher timer, which
 * blinks two warning texts. Click handlers open setup dialogs for each setting, pairing an index
 * into controller.recent_data with a setting number 200 higher, and the schedule handler writes a
 * batch of values. Chart, badge-style and row changes are queued onto the dispatcher with
 * BeginInvoke, and InitializeUI blanks the view again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Common;

namespace XProtocol.DetailView
{
  /// <summary>
  /// DVAirConPremiumV125.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class DV_AirConPremiumV125 : BaseDetailView
  {
    /// <summary>
    /// Signature used to queue the eight chart readings onto the plotter's dispatcher.
    /// UpdateRealtimeGraph wraps UpdateRealtimeGraphCall in it so that BeginInvoke can carry the
    /// eight doubles as its argument list.
    /// </summary>
    delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);
    /// <summary>
    /// Line colours for the eight chart series, filled in Init. Index i colours the series held in
    /// rtgraph_col(i+1), because the AddLineGraph calls use the colours in that order.
    /// </summary>
    Color[] rt_colors = null;

    /// <summary>
    /// One time-stamped history per chart series, in the argument order of UpdateRealtimeGraph: 1
    /// and 2 are indoor temperature and humidity, 3 and 4 outdoor, 5 and 6 exhaust, and 7 and 8
    /// mixed. Only UpdateRealtimeGraphCall changes them, and it runs on the plotter's dispatcher.
    /// </summary>
    ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4;
    ObservableCollection<RealtimeGraphItem> rtgraph_col5, rtgraph_col6, rtgraph_col7, rtgraph_col8;

    /// <summary>
    /// Border styles that SetHVACStateCall switches between. They are looked up once in Init. If a
    /// key is missing, the `as` cast leaves null, and assigning a null Style gives the border its
    /// default look.
    /// </summary>
    Style hvacOnStyle = null;
    Style hvacOffStyle = null;

    /// <summary>
    /// Written by UpdateUI on each frame and read by stopFlickerTimer_Tick. While a flag is true,
    /// its warning text blinks. The value persists between frames, so the blinking continues until
    /// a later frame clears the flag.
    /// </summary>
    bool bHaronStop = false;
    bool bRemoteStop = false;
    /// <summary>
    /// One-second dispatcher timer that blinks txtHaronStop and txtRemoteStop according to the two
    /// stop flags.
    /// </summary>
    System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

    /// <summary>
    /// Parameterless path: no controller and no name are assigned here. The click handlers that
    /// read controller.recent_data therefore depend on controller being set some other way.
    /// </summary>
    public DV_AirConPremiumV125()
    {
      // InitializeComponent must come first, because Init and UpdateTextBlock use the named
      // elements and the resources that the XAML creates.
      InitializeComponent();
      Init();
    }

    /// <summary>
    /// Normal construction path: shows the controller name, keeps the controller used by every
    /// setup handler, and then builds the chart and timer.
    /// </summary>
    public DV_AirConPremiumV125(Controller ctrl, string controllerName)
    {
      InitializeComponent();

      UpdateTextBlock(txtDetailController, controllerName);
      // Stored before Init runs. Init does not read the controller, but every click handler and
      // the schedule dialog read controller.recent_data through it.
      controller = ctrl;

      Init();
    }

    /// <summary>
    /// Builds the eight-series chart, caches the two HVAC styles and starts the blink timer. Every
    /// step relies on elements created by InitializeComponent, which is why both constructors call
    /// Init only after it.
    /// </summary>
    private void Init()
    {
      // Realtime Graph
      rt_colors = new Color[8];
      // Each entry here is the colour of the AddLineGraph call with the same position below, so
      // reordering either list changes which reading gets which colour.
      rt_colors[0] = Color.FromRgb(255, 0, 0);
      rt_colors[1] = Color.FromRgb(0, 255, 54);
      rt_colors[2] = Color.FromRgb(42, 0, 255);
      rt_colors[3] = Color.FromRgb(167, 150, 255);
      rt_colors[4] = Color.FromRgb(75, 95, 95);
      rt_colors[5] = Color.FromRgb(90, 170, 107);
      rt_colors[6] = Color.FromRgb(255, 186, 0);
      rt_colors[7] = Color.FromRgb(120, 88, 0);

      // The collections start empty. UpdateRealtimeGraphCall appends one point per frame to each
      // of them and trims points that fall outside the time window.
      rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

      // Each call pairs a series collection with its colour, a width argument of 2 and the Res2Str
      // text used as the legend entry. The call order sets the legend order and must stay aligned
      // with the argument order of UpdateRealtimeGraph.
      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col1),
        rt_colors[0],
        2,
        Res2Str("temper")
      );

      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col2),
        rt_colors[1],
        2,
        Res2Str("humi")
      );
      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col3),
        rt_colors[2],
        2,
        Res2Str("oa_temper")
      );

      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col4),
        rt_colors[3],
        2,
        Res2Str("oa_humi")
      );
      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col5),
        rt_colors[4],
        2,
        Res2Str("ea_temper")
      );

      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col6),
        rt_colors[5],
        2,
        Res2Str("ea_humi")
      );
      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col7),
        rt_colors[6],
        2,
        Res2Str("mix_temp")
      );

      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col8),
        rt_colors[7],
        2,
        Res2Str("mix_humi")
      );
      // Moves the legend to the right side of the plot area.
      realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

      // Cached once so that SetHVACStateCall only swaps references and does no resource lookup per
      // frame.
      hvacOnStyle = Resources["HVACStateON"] as Style;
      hvacOffStyle = Resources["HVACStateOFF"] as Style;

      // The tick fires every second. Start is called here and again on every Loaded event, and
      // Stop on every Unloaded event, so blinking pauses while the view is out of the visual tree
      // and resumes when the view returns.
      stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
      stopFlickerTimer.Tick += stopFlickerTimer_Tick;
      stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
      stopFlickerTimer.Start();
      // These handlers capture the timer field, so they keep working for each reload of the same
      // view instance.
      Loaded += (s, e) => stopFlickerTimer.Start();
      Unloaded += (s, e) => stopFlickerTimer.Stop();
    }

    /// <summary>
    /// Runs on the dispatcher thread once per second. Each warning whose flag is set flips between
    /// Visible and Hidden on every tick, so it shows for one second and hides for the next. A clear
    /// flag forces the text Hidden at once.
    /// </summary>
    void stopFlickerTimer_Tick(object sender, EventArgs e)
    {
      // Hidden, not Collapsed, keeps the warning's layout space, so the blinking does not shift
      // neighbouring elements.
      if (bHaronStop)
      {
        if (txtHaronStop.Visibility == Visibility.Visible)
          txtHaronStop.Visibility = Visibility.Hidden;
        else
          txtHaronStop.Visibility = Visibility.Visible;
      }
      else
      {
        // Forcing Hidden when the flag is off means a warning that happened to be visible at the
        // moment the stop ended does not stay lit.
        txtHaronStop.Visibility = Visibility.Hidden;
      }

      if (bRemoteStop)
      {
        if (txtRemoteStop.Visibility == Visibility.Visible)
          txtRemoteStop.Visibility = Visibility.Hidden;
        else
          txtRemoteStop.Visibility = Visibility.Visible;
      }
      else
      {
        txtRemoteStop.Visibility = Visibility.Hidden;
      }
    }

    // Realtime Graph ---------------------------------------------------------
    protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
    {
      // Wraps a series collection for the plotter. X is the point's Date converted through
      // dateAxis so that it lines up with the date axis, and Y is the stored reading. The same
      // collection object is kept, so points added or removed later belong to this series.
      var graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
      graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
      graph.SetYMapping(ci => ci.Rate);

      return graph;
    }

    /// <summary>
    /// Decodes one controller frame into the whole view. Two-byte fields are big-endian pairs:
    /// value r has its high byte at data[2r+3] and its low byte at data[2r+4]. For example, the
    /// power value 44 sits at data[91..92], and the setup handlers write it as 244. A frame must
    /// reach index 348, the highest byte read here.
    /// </summary>
    public override void UpdateUI(byte[] data)
    {
      // Null and empty frames leave the view as it was. No other length is checked, so a frame
      // shorter than 349 bytes throws before the chart is updated.
      if (data == null) return;
      if (data.Length == 0) return;

      // tmp is reused for every field. The later (low) byte goes into tmp[0] and the earlier
      // (high) byte into tmp[1]. BitConverter reads in the machine's byte order, so on
      // little-endian hosts this turns each big-endian pair into its value.
      byte[] tmp = new byte[2];
      short short_val;
      UInt16 uint_val;
      // The eight *cv readings are declared here, outside their regions, because the final
      // UpdateRealtimeGraph call needs all of them. They default to 0.
      double dv, tcv = 0, hcv = 0, oatcv = 0, oahcv = 0, eatcv = 0, eahcv = 0, mixtcv = 0, mixhcv = 0;

      string value = string.Empty;
      string cooling_step = string.Empty;
      string heating_step = string.Empty;
      string humi_step = string.Empty;
      string deHumi_step = string.Empty;
      bool[] damperUsed = new bool[4];

      #region Output Status
      // System
      SetLEDForSystem(data[18], 1, imgOutputSupplyFan);
      // Output LEDs take one bit each from three status bytes. data[18] covers the supply fan, the
      // return fan and solenoid/compressor pairs 1 to 3, using masks 1 through 128.
      SetLEDForSystem(data[18], 2, imgOutputReturnFan);
      SetLEDForSystem(data[18], 4, imgOutputSol1);
      SetLEDForSystem(data[18], 8, imgOutputComp1);
      SetLEDForSystem(data[18], 16, imgOutputSol2);
      SetLEDForSystem(data[18], 32, imgOutputComp2);
      SetLEDForSystem(data[18], 64, imgOutputSol3);
      SetLEDForSystem(data[18], 128, imgOutputComp3);
      // data[20] continues the outputs: solenoid and compressor 4 in bits 0 and 1, heaters 1 to 5
      // in bits 2 to 6, and humidifier 1 in bit 7.
      SetLEDForSystem(data[20], 1, imgOutputSol4);
      SetLEDForSystem(data[20], 2, imgOutputComp4);
      SetLEDForSystem(data[20], 4, imgOutputHeater1);
      SetLEDForSystem(data[20], 8, imgOutputHeater2);
      SetLEDForSystem(data[20], 16, imgOutputHeater3);
      SetLEDForSystem(data[20], 32, imgOutputHeater4);
      SetLEDForSystem(data[20], 64, imgOutputHeater5);
      SetLEDForSystem(data[20], 128, imgOutputHumi1);
      // data[22] holds only the last three outputs, in bits 0 to 2. Its higher bits have no LED
      // here.
      SetLEDForSystem(data[22], 1, imgOutputHumi2);
      SetLEDForSystem(data[22], 2, imgOutputVariable);
      SetLEDForSystem(data[22], 4, imgOutputWaterSupply);
      #endregion

      #region Stop Status
      // A stop warning is only evaluated when its gate byte is nonzero: data[216] for Halon and
      // data[218] for remote. These are the low bytes of the Halon and remote alarm-time settings
      // shown further down, so a time of 0 keeps the warning off.
      bool bHaron;
      bool bRemote;
      if (data[216] != 0)
      {
        // The Halon stop flag is set when bit 0 of data[28] and bit 4 (0x10) of data[187] agree,
        // both set or both clear. For example, 0x01 with 0x10 gives true, 0x00 with 0x00 gives
        // true, and 0x01 with 0x00 gives false.
        bHaron = (data[28] & 0x01) > 0;
        bool bHaronIn = (data[187] & 0x10) > 0;

        // Equality rather than a single bit decides the flag, so either byte changing alone turns
        // the blinking on or off.
        if (bHaron == bHaronIn)
          bHaronStop = true;
        else
          bHaronStop = false;
      }
      else
        bHaronStop = false;

      // The remote stop uses the same rule with bit 1 (0x02) of data[28] and bit 5 (0x20) of
      // data[187], gated by data[218].
      if (data[218] != 0)
      {
        bRemote = (data[28] & 0x02) > 0;
        bool bRemoteIn = (data[187] & 0x20) > 0;

        if (bRemote == bRemoteIn)
          bRemoteStop = true;
        else
          bRemoteStop = false;
      }
      else
        bRemoteStop = false;
      #endregion

      #region Controller Information
      // Indoor temperature is a signed value in tenths of a degree. Bytes 0x00,0xFA give 250,
      // shown as 25.0℃, and 0xFF,0x38 give -200, shown as -20.0℃. The F1 format always prints
      // exactly one decimal.
      tmp[0] = data[30];
      tmp[1] = data[29];
      short_val = BitConverter.ToInt16(tmp, 0);
      tcv = (double)short_val * 0.1;
      value = string.Format("{0:F1}℃", tcv);
      UpdateTextBlock(curTemper, value);	// Temper

      // Indoor humidity is read unsigned, so it never goes negative. Bytes 0x03,0x84 give 900,
      // shown as 90.0%.
      tmp[0] = data[32];
      tmp[1] = data[31];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      hcv = (double)uint_val * 0.1;
      value = string.Format("{0:F1}%", hcv);
      UpdateTextBlock(curHumid, value);	// Humid

      // The four analog output levels are plain unsigned percentages with no 0.1 scaling, so a raw
      // 75 shows as 75%.
      tmp[0] = data[34];
      tmp[1] = data[33];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + "%";
      UpdateTextBlock(txtAO1, value);

      tmp[0] = data[36];
      tmp[1] = data[35];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + "%";
      UpdateTextBlock(txtAO2, value);

      tmp[0] = data[38];
      tmp[1] = data[37];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + "%";
      UpdateTextBlock(txtAO3, value);

      tmp[0] = data[40];
      tmp[1] = data[39];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + "%";
      UpdateTextBlock(txtAO4, value);

      // Analog inputs are signed tenths. The input-type byte shown in the setup area picks the
      // label: data[302] for AI1, and 304, 306 and 308 for AI2 to AI4. 0 shows the "unused" text,
      // 1 adds ℃, and any other value adds bar. For example, raw 35 with type 2 shows 3.5bar.
      tmp[0] = data[44];
      tmp[1] = data[43];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      // The reading is decoded even when the input is unused, but it is only displayed for a
      // nonzero type.
      if (data[302] == 0)
        value = Res2Str("unused");
      else if (data[302] == 1)
        value = dv.ToString() + "℃";
      else
        value = dv.ToString() + "bar";

      UpdateTextBlock(txtAI1, value);

      tmp[0] = data[46];
      tmp[1] = data[45];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;

      if (data[304] == 0)
        value = Res2Str("unused");
      else if (data[304] == 1)
        value = dv.ToString() + "℃";
      else
        value = dv.ToString() + "bar";

      UpdateTextBlock(txtAI2, value);

      tmp[0] = data[48];
      tmp[1] = data[47];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;

      if (data[306] == 0)
        value = Res2Str("unused");
      else if (data[306] == 1)
        value = dv.ToString() + "℃";
      else
        value = dv.ToString() + "bar";

      UpdateTextBlock(txtAI3, value);

      tmp[0] = data[50];
      tmp[1] = data[49];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;

      if (data[308] == 0)
        value = Res2Str("unused");
      else if (data[308] == 1)
        value = dv.ToString() + "℃";
      else
        value = dv.ToString() + "bar";

      UpdateTextBlock(txtAI4, value);
      #endregion

      #region Step/Accumulate Info
      // 제습 단기
      tmp[0] = data[56];
      // Current stage counts for dehumidifying, cooling, heating and humidifying, shown as
      // unsigned numbers followed by the Res2Str "step" text.
      tmp[1] = data[55];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      deHumi_step = uint_val.ToString() + Res2Str("step");
      UpdateTextBlock(txtDehumiStep, deHumi_step);

      // 냉방 단기
      tmp[0] = data[58];
      tmp[1] = data[57];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      cooling_step = uint_val.ToString() + Res2Str("step");
      UpdateTextBlock(txtCoolingStep, cooling_step);

      // 난방 단기
      tmp[0] = data[60];
      tmp[1] = data[59];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      heating_step = uint_val.ToString() + Res2Str("step");
      UpdateTextBlock(txtHeatingStep, heating_step);

      // 가습 단기
      tmp[0] = data[62];
      tmp[1] = data[61];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      humi_step = uint_val.ToString() + Res2Str("step");
      UpdateTextBlock(txtHumiStep, humi_step);
      #endregion
      #region Warning 7 외기 온도감지기
      // Outdoor temperature and humidity are always decoded into oatcv and oahcv for the chart.
      // The text shows "-" while the outdoor-sensor setting data[310] is 0. The exhaust pair below
      // is gated the same way by data[312], and the mixed pair by data[314].
      tmp[0] = data[64];
      tmp[1] = data[63];
      short_val = BitConverter.ToInt16(tmp, 0);
      oatcv = (double)short_val * 0.1;

      // The same gate byte controls both the temperature and the humidity text, so they always
      // switch to "-" together.
      if (data[310] == 0)
        value = "-";
      else
        value = oatcv.ToString() + "℃";

      UpdateTextBlock(curOutdoorTemper, value);

      tmp[0] = data[66];
      tmp[1] = data[65];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      oahcv = (double)uint_val * 0.1;
      
      if (data[310] == 0)
        value = "-";
      else
        value = oahcv.ToString() + "%";

      UpdateTextBlock(curOutdoorHumi, value);
      #endregion
      #region Warning 8 배기 온도감지기
      // Exhaust readings feed chart series 5 and 6 whatever data[312] says. Only the text depends
      // on it.
      tmp[0] = data[68];
      tmp[1] = data[67];
      short_val = BitConverter.ToInt16(tmp, 0);
      eatcv = (double)short_val * 0.1;

      if (data[312] == 0)
        value = "-";
      else
        value = eatcv.ToString() + "℃";

      UpdateTextBlock(curExhaustTemper, value);

      tmp[0] = data[70];
      tmp[1] = data[69];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      eahcv = (double)uint_val * 0.1;

      if (data[312] == 0)
        value = "-";
      else
        value = eahcv.ToString() + "%";

      UpdateTextBlock(curExhaustHumi, value);
      #endregion
      #region Warning 9 혼합 온도감지기
      // Mixed-air readings become chart series 7 and 8. Like the outdoor pair, temperature is
      // signed tenths and humidity unsigned tenths.
      tmp[0] = data[72];
      tmp[1] = data[71];
      short_val = BitConverter.ToInt16(tmp, 0);
      mixtcv = (double)short_val * 0.1;

      if (data[314] == 0)
        value = "-";
      else
        value = mixtcv.ToString() + "℃";

      UpdateTextBlock(curMixedTemper, value);

      tmp[0] = data[74];
      tmp[1] = data[73];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      mixhcv = (double)uint_val * 0.1;

      if (data[314] == 0)
        value = "-";
      else
        value = mixhcv.ToString() + "%";

      UpdateTextBlock(curMixedHumi, value);
      #endregion
      #region Power Switch과 HVAC
      // data[92] is the low byte of value 44, the same value imgPower_MouseUp sends as setting
      // 244. Bit 0 goes to the power button image with mask 1. Bits 1 to 4 switch the cooling,
      // heating, humidify and dehumidify badges, so 0x03 marks bit 0 and the cooling badge only.
      SetImagePowerButton(imgPower, data[92], 1);
      // Cooling
      if (((data[92] >> 1) & 0x01) > 0)
        SetHVACState(bdCooing, true);
      else
        SetHVACState(bdCooing, false);

      // Heating
      if (((data[92] >> 2) & 0x01) > 0)
        SetHVACState(bdHeating, true);
      else
        SetHVACState(bdHeating, false);

      // Humid
      if (((data[92] >> 3) & 0x01) > 0)
        SetHVACState(bdHumid, true);
      else
        SetHVACState(bdHumid, false);

      // DeHumid
      if (((data[92] >> 4) & 0x01) > 0)
        SetHVACState(bdDehumid, true);
      else
        SetHVACState(bdDehumid, false);
      #endregion
      #region Warning 0
      // Warning words arrive high byte first, so Warning 0 is data[94] and Warning 1 is data[93];
      // likewise Warning 2 is data[96] and Warning 3 is data[95]. Warning 0 has no LED for masks 4
      // and 8.
      SetLEDForWarning(data[94], 1, imgWarnSupplyFan);
      SetLEDForWarning(data[94], 2, imgWarnReturnFan);
      SetLEDForWarning(data[94], 16, imgWarnAI1Sensor);
      SetLEDForWarning(data[94], 32, imgWarnAI2Sensor);
      SetLEDForWarning(data[94], 64, imgWarnAI3Sensor);
      SetLEDForWarning(data[94], 128, imgWarnAI4Sensor);
      #endregion

      #region Warning 1
      // Warning 1 uses all eight bits: the two main sensors, compressors 1 to 4, the heater and
      // the humidifier.
      SetLEDForWarning(data[93], 1, imgWarnTemperSensor);
      SetLEDForWarning(data[93], 2, imgWarnHumiSensor);
      SetLEDForWarning(data[93], 4, imgWarnComp1);
      SetLEDForWarning(data[93], 8, imgWarnComp2);
      SetLEDForWarning(data[93], 16, imgWarnComp3);
      SetLEDForWarning(data[93], 32, imgWarnComp4);
      SetLEDForWarning(data[93], 64, imgWarnHeater);
      SetLEDForWarning(data[93], 128, imgWarnHumidifier);
      #endregion

      #region Warning 2
      // Warning 2 uses all eight bits, for water leak and level, temperature and humidity limit,
      // and water-supply alarms.
      SetLEDForWarning(data[96], 1, imgWarnWaterLeak);
      SetLEDForWarning(data[96], 2, imgWarnWaterLevelBarConnect);
      SetLEDForWarning(data[96], 4, imgWarnLowWaterLevel);
      SetLEDForWarning(data[96], 8, imgWarnLowTemper);
      SetLEDForWarning(data[96], 16, imgWarnHighTemper);
      SetLEDForWarning(data[96], 32, imgWarnLowHumi);
      SetLEDForWarning(data[96], 64, imgWarnHighHumi);
      SetLEDForWarning(data[96], 128, imgWarnWaterSupply);
      #endregion

      #region Warning 3
      // Warning 3 has no LED for mask 2. Its upper six bits cover the outdoor, exhaust and mixed
      // sensors, one bit each for temperature and humidity.
      SetLEDForWarning(data[95], 1, imgWarnDifferentailPressure);
      SetLEDForWarning(data[95], 4, imgWarnOutdoorTemperSensor);
      SetLEDForWarning(data[95], 8, imgWarnOutdoorHumiSensor);
      SetLEDForWarning(data[95], 16, imgWarnExhaustTemperSensor);
      SetLEDForWarning(data[95], 32, imgWarnExhaustHumiSensor);
      SetLEDForWarning(data[95], 64, imgWarnMixedTemperSensor);
      SetLEDForWarning(data[95], 128, imgWarnMixedHumiSensor);
      #endregion

      #region Setup Info (91 ~ 332)
      // 설정온도
      tmp[0] = data[122];
      // The set temperature is a signed tenth, like the current reading. btnSetupTemper_Click
      // writes it as setting 259, which is value 59 at data[121..122].
      tmp[1] = data[121];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupTemper, value);
      // 설정습도
      tmp[0] = data[124];
      // The set humidity is an unsigned tenth at data[123..124], written back as setting 260.
      tmp[1] = data[123];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      dv = (double)uint_val * 0.1;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupHumid, value);
      // 냉방 편차
      dv = (double)data[126] * 0.1;
      // Each deviation uses only the low byte of its value: data[126], 128, 130 and 132. A raw 15
      // shows as 1.5. The setup range of 0.1 to 9.9 corresponds to raw values 1 to 99, which fit
      // in that byte.
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupCoolingDeviation, value);
      // 난방 편차
      dv = (double)data[128] * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupHeatingDeviation, value);
      // 가습 편차
      dv = (double)data[130] * 0.1;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupHumidifyDeviation, value);
      // 제습 편차
      dv = (double)data[132] * 0.1;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupDehumidifyDeviation, value);

      // 압축기 1 누적시간
      tmp[0] = data[232];
      // Running-hour counters for compressors 1 to 4, heaters 1 to 5 and humidifiers 1 and 2
      // follow as unsigned words, so each shows at most 65535 hours.
      tmp[1] = data[231];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtComp1AccumTime, value);
      // 압축기 2 누적시간
      tmp[0] = data[234];
      tmp[1] = data[233];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtComp2AccumTime, value);
      // 압축기 3 누적시간
      tmp[0] = data[236];
      tmp[1] = data[235];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtComp3AccumTime, value);
      // 압축기 4 누적시간
      tmp[0] = data[238];
      tmp[1] = data[237];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtComp4AccumTime, value);
      // 히터 1 누적시간
      tmp[0] = data[240];
      tmp[1] = data[239];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtHeating1AccumTime, value);
      // 히터 2 누적시간
      tmp[0] = data[242];
      tmp[1] = data[241];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtHeating2AccumTime, value);
      // 히터 3 누적시간
      tmp[0] = data[244];
      tmp[1] = data[243];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtHeating3AccumTime, value);
      // 히터 4 누적시간
      tmp[0] = data[246];
      tmp[1] = data[245];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtHeating4AccumTime, value);
      // 히터 5 누적시간
      tmp[0] = data[248];
      tmp[1] = data[247];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtHeating5AccumTime, value);
      // 가습기 1 누적시간
      tmp[0] = data[250];
      tmp[1] = data[249];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtHumi1AccumTime, value);
      // 가습기 2 누적시간
      tmp[0] = data[252];
      tmp[1] = data[251];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("hours");
      UpdateTextBlock(txtHumi2AccumTime, value);

      //참조 상태
      if (data[278] == 0)
        value = Res2Str("wl");
      else if (data[278] == 1)
        value = Res2Str("dehumi");

      UpdateTextBlock(txtVariable, value);
      #endregion

      #region Unit Animation
      // Blower
      if ((data[18] & 0x01) > 0)
      {
        // Animations mirror the output bits decoded above. Supply-fan bit 0 of data[18] runs the
        // blower, exhaust and intake air together. Any of heaters 1 to 5 (data[20] bits 2 to 6)
        // runs Heater, and either humidifier output runs Stream.
        UpdateAnimation(ani, "AirBlower", true);
        UpdateAnimation(ani, "AirExhaust", true);
        UpdateAnimation(ani, "AirIntake", true);
      }
      else
      {
        UpdateAnimation(ani, "AirBlower", false);
        UpdateAnimation(ani, "AirExhaust", false);
        UpdateAnimation(ani, "AirIntake", false);
      }

      // Evaporator
      if (((data[18] & 0x4) > 0) ||
        ((data[18] & 0x10) > 0) ||
        ((data[18] & 0x40) > 0) ||
        ((data[20] & 0x01) > 0) ||
        ((data[18] & 0x8) > 0) ||
        ((data[18] & 0x20) > 0) ||
        ((data[18] & 0x80) > 0) ||
        ((data[20] & 0x02) > 0))
        UpdateAnimation(ani, "Evaporator", true);
      else
        UpdateAnimation(ani, "Evaporator", false);
      // Cycle1 Compressor
      if (((data[18] & 0x04) > 0) || ((data[18] & 0x08) > 0))
        UpdateAnimation(ani, "Cycle1Pipe", true);
      else
        UpdateAnimation(ani, "Cycle1Pipe", false);
      // Cycle2 Compressor
      if (((data[18] & 0x10) > 0) || ((data[18] & 0x20) > 0))
        UpdateAnimation(ani, "Cycle2Pipe", true);
      else
        UpdateAnimation(ani, "Cycle2Pipe", false);

      // Cycles 3 and 4 have no animation of their own; their bits only count toward the evaporator
      // above. Each solenoid valve follows its solenoid bit alone: 0x04 for cycle 1 and 0x10 for
      // cycle 2.
      if ((data[18] & 0x04) > 0)
        UpdateAnimation(ani, "Cycle1SolenoidValve", true);
      else
        UpdateAnimation(ani, "Cycle1SolenoidValve", false);

      if ((data[18] & 0x10) > 0)
        UpdateAnimation(ani, "Cycle2SolenoidValve", true);
      else
        UpdateAnimation(ani, "Cycle2SolenoidValve", false);

      if ((data[18] & 0x08) > 0)
      {
        // The compressor bit (0x08 for cycle 1, 0x20 for cycle 2) runs the compressor, condenser
        // and condenser fan together. For example, data[18]=0x0C runs cycle 1's pipe, valve and
        // compressor group, plus the evaporator.
        UpdateAnimation(ani, "Cycle1Compressor", true);
        UpdateAnimation(ani, "Cycle1Condensor", true);
        UpdateAnimation(ani, "Cycle1CondFan", true);
      }
      else
      {
        UpdateAnimation(ani, "Cycle1Compressor", false);
        UpdateAnimation(ani, "Cycle1Condensor", false);
        UpdateAnimation(ani, "Cycle1CondFan", false);
      }

      if ((data[18] & 0x20) > 0)
      {
        UpdateAnimation(ani, "Cycle2Compressor", true);
        UpdateAnimation(ani, "Cycle2Condensor", true);
        UpdateAnimation(ani, "Cycle2CondFan", true);
      }
      else
      {
        UpdateAnimation(ani, "Cycle2Compressor", false);
        UpdateAnimation(ani, "Cycle2Condensor", false);
        UpdateAnimation(ani, "Cycle2CondFan", false);
      }

      // Heater
      if (((data[20] & 0x04) > 0) ||
        ((data[20] & 0x08) > 0) ||
        ((data[20] & 0x10) > 0) ||
        ((data[20] & 0x20) > 0) ||
        ((data[20] & 0x40) > 0))
        UpdateAnimation(ani, "Heater", true);
      else
        UpdateAnimation(ani, "Heater", false);

      // Stream
      if (((data[20] & 0x80) > 0) || ((data[22] & 0x01) > 0))
        UpdateAnimation(ani, "Stream", true);
      else
        UpdateAnimation(ani, "Stream", false);
      #endregion
      #region 간헐 시간 내부 혼합 혼합 비율
      // Six delay settings (values 48 to 53, data[99..110]) share one rule. 0 means off and shows
      // the "unused" text with no unit. Any other value is seconds, so bytes 0x00,0x1E show 30
      // followed by the seconds text.
      string strTemp = string.Empty;
      tmp[0] = data[100];
      tmp[1] = data[99];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      // strTemp holds the unit, so the off case gets no "sec" suffix. The setup handlers offer 1
      // to 250 seconds and list 0 separately as "unused".
      if (uint_val == 0)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        value = uint_val.ToString();
        strTemp = Res2Str("sec");
      }
      value += strTemp;
      UpdateTextBlock(txtSetupPowerReturn, value);

      tmp[0] = data[102];
      tmp[1] = data[101];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      if (uint_val == 0)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        value = uint_val.ToString();
        strTemp = Res2Str("sec");
      }
      value += strTemp;
      UpdateTextBlock(txtSetupStopDelay, value);

      tmp[0] = data[104];
      tmp[1] = data[103];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      if (uint_val == 0)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        value = uint_val.ToString();
        strTemp = Res2Str("sec");
      }
      value += strTemp;
      UpdateTextBlock(txtSetupCoolingDelay, value);

      tmp[0] = data[106];
      tmp[1] = data[105];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      if (uint_val == 0)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        value = uint_val.ToString();
        strTemp = Res2Str("sec");
      }
      value += strTemp;
      UpdateTextBlock(txtSetupHeatingDelay, value);

      tmp[0] = data[108];
      tmp[1] = data[107];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      if (uint_val == 0)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        value = uint_val.ToString();
        strTemp = Res2Str("sec");
      }
      value += strTemp;
      UpdateTextBlock(txtSetupHumidDelay, value);

      tmp[0] = data[110];
      tmp[1] = data[109];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      if (uint_val == 0)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        value = uint_val.ToString();
        strTemp = Res2Str("sec");
      }
      value += strTemp;
      UpdateTextBlock(txtSetupPumpDown, value);

      // The temperature alarm limits use -201 as their off marker, because 0.0℃ is a valid limit.
      // Bytes 0xFF,0x37 decode to -201 and show "unused", while 0xFF,0x38 decode to -200 and show
      // -20.
      tmp[0] = data[112];
      tmp[1] = data[111];
      short_val = BitConverter.ToInt16(tmp, 0);
      // Only the exact marker counts as off. Every other signed value is shown in tenths of a
      // degree.
      if (short_val == -201)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        dv = (double)short_val * 0.1;
        value = dv.ToString();
        strTemp = "℃";
      }
      value += strTemp;
      UpdateTextBlock(txtSetupHighTempAlarm, value);

      tmp[0] = data[114];
      tmp[1] = data[113];
      short_val = BitConverter.ToInt16(tmp, 0);
      if (short_val == -201)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        dv = (double)short_val * 0.1;
        value = dv.ToString();
        strTemp = "℃";
      }
      value += strTemp;
      UpdateTextBlock(txtSetupLowTempAlarm, value);

      tmp[0] = data[116];
      tmp[1] = data[115];
      short_val = BitConverter.ToInt16(tmp, 0);
      // The humidity alarm limits use -1, bytes 0xFF,0xFF, as their off marker. Any other value is
      // tenths of a percent.
      if (short_val == -1)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        dv = (double)short_val * 0.1;
        value = dv.ToString();
        strTemp = "%";
      }
      value += strTemp;
      UpdateTextBlock(txtSetupHighHumidAlarm, value);

      tmp[0] = data[118];
      tmp[1] = data[117];
      short_val = BitConverter.ToInt16(tmp, 0);
      if (short_val == -1)
      {
        value = Res2Str("unused");
        strTemp = "";
      }
      else
      {
        dv = (double)short_val * 0.1;
        value = dv.ToString();
        strTemp = "%";
      }
      value += strTemp;
      UpdateTextBlock(txtSetuplowHumidAlarm, value);

      // The dehumidify stop temperature has no off marker. It is always shown as signed tenths and
      // written back as setting 258.
      tmp[0] = data[120];
      tmp[1] = data[119];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupDeHumidStopTemp, value);

      tmp[0] = data[134];
      tmp[1] = data[133];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      // The cooling-step code mixes counts and modes: 0 is "unused", 1 to 4 are stage counts, and
      // 5 and 6 are the direct and inverse proportional modes. btnSetupCoolingStep_Click offers
      // exactly these codes.
      if (uint_val == 0)
        value = Res2Str("unused");
      else if ((uint_val > 0) && (uint_val < 5))
        value = uint_val.ToString() + Res2Str("step");
      else if (uint_val == 5)
        value = Res2Str("direct_prop");
      else if (uint_val == 6)
        value = Res2Str("inverse_prop");

      UpdateTextBlock(txtSetupCoolingStep, value);

      // Dehumidify mode byte: 0 is unused, 1 cooling, 2 heating. btnSetupDehumidAlternation_Click
      // lists the same codes.
      if (data[136] == 0)
        value = Res2Str("unused");
      else if (data[136] == 1)
        value = Res2Str("cooling");
      else if (data[136] == 2)
        value = Res2Str("heating");

      UpdateTextBlock(txtSetupDehumidAlternation, value);

      tmp[0] = data[138];
      tmp[1] = data[137];
      // Heating allows up to five stages, so its two proportional modes move up to codes 6 and 7.
      uint_val = BitConverter.ToUInt16(tmp, 0);
      if (uint_val == 0)
        value = Res2Str("unused");
      else if ((uint_val > 0) && (uint_val < 6))
        value = uint_val.ToString() + Res2Str("step");
      else if (uint_val == 6)
        value = Res2Str("direct_prop");
      else if (uint_val == 7)
        value = Res2Str("inverse_prop");

      UpdateTextBlock(txtSetupHeatingStep, value);

      tmp[0] = data[140];
      tmp[1] = data[133];
      // Humidifying allows only two stages, so its proportional modes are codes 3 and 4, matching
      // btnSetupHumidStep_Click.
      uint_val = BitConverter.ToUInt16(tmp, 0);
      if (uint_val == 0)
      {
        value = Res2Str("unused");
      }
      else if ((uint_val > 0) && (uint_val < 3))
      {
        value = uint_val.ToString() + Res2Str("step");
      }
      else if (uint_val == 3)
      {
        value = Res2Str("direct_prop");
      }
      else if (uint_val == 4)
      {
        value = Res2Str("inverse_prop");
      }

      UpdateTextBlock(txtSetupHumidStep, value);

      // Cooling-with-humidity switch: 0 is unused, 1 used.
      if (data[142] == 0)
        value = Res2Str("unused");
      else if (data[142] == 1)
        value = Res2Str("used");

      UpdateTextBlock(txtSetupCoolingHumid, value);

      // Alarm delay times are unsigned seconds with no scaling. Their setup handlers accept 0 to
      // 250.
      tmp[0] = data[192];
      tmp[1] = data[191];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupSFAlarm, value);

      tmp[0] = data[194];
      tmp[1] = data[193];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupRFAlarm, value);

      tmp[0] = data[196];
      tmp[1] = data[195];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupCompAlarm, value);

      tmp[0] = data[204];
      tmp[1] = data[203];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupHeatingAlarm, value);

      tmp[0] = data[206];
      tmp[1] = data[205];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupHumidAlarm, value);

      tmp[0] = data[208];
      tmp[1] = data[207];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupLeakAlarm, value);

      tmp[0] = data[210];
      tmp[1] = data[209];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupDPAlarm, value);

      // These are the Halon and remote time values whose low bytes, data[216] and data[218], gate
      // the stop warnings at the top of this method.
      tmp[0] = data[216];
      tmp[1] = data[215];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupHalonAlarm, value);
      tmp[0] = data[218];
      tmp[1] = data[217];
      uint_val = BitConverter.ToUInt16(tmp, 0);
      value = uint_val.ToString() + Res2Str("sec");
      UpdateTextBlock(txtSetupRemoteAlarm, value);

      // Sensor corrections are signed tenths, so a negative offset such as bytes 0xFF,0xF6 shows
      // as -1.
      tmp[0] = data[228];
      tmp[1] = data[227];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupTempCorrection, value);

      tmp[0] = data[230];
      tmp[1] = data[229];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupHumidCorrection, value);

      // Each analog output's function is a single byte. Codes 0 to 4 are control quantities shown
      // with Res2Str words. Codes 5 to 8 are the OA, EA, RA and SA dampers, shown as fixed
      // abbreviations and also marked in damperUsed.
      tmp[0] = data[254];

      // The same nine codes, in the same order, make up the list in btnSetupAO1Output_Click and
      // its three siblings.
      if (tmp[0] == 0)
        value = Res2Str("cooling");
      else if (tmp[0] == 1)
        value = Res2Str("heating");
      else if (tmp[0] == 2)
        value = Res2Str("humidify");
      else if (tmp[0] == 3)
        value = Res2Str("temper");
      else if (tmp[0] == 4)
        value = Res2Str("humi");
      else if (tmp[0] == 5)
      {
        value = "OA";
        damperUsed[0] = true;
      }
      else if (tmp[0] == 6)
      {
        value = "EA";
        damperUsed[1] = true;
      }
      else if (tmp[0] == 7)
      {
        value = "RA";
        damperUsed[2] = true;
      }
      else if (tmp[0] == 8)
      {
        value = "SA";
        damperUsed[3] = true;
      }
      UpdateTextBlock(txtSetupAO1Output, value);

      tmp[0] = data[256];
      if (tmp[0] == 0)
        value = Res2Str("cooling");
      else if (tmp[0] == 1)
        value = Res2Str("heating");
      else if (tmp[0] == 2)
        value = Res2Str("humidify");
      else if (tmp[0] == 3)
        value = Res2Str("temper");
      else if (tmp[0] == 4)
        value = Res2Str("humi");
      else if (tmp[0] == 5)
      {
        value = "OA";
        damperUsed[0] = true;
      }
      else if (tmp[0] == 6)
      {
        value = "EA";
        damperUsed[1] = true;
      }
      else if (tmp[0] == 7)
      {
        value = "RA";
        damperUsed[2] = true;
      }
      else if (tmp[0] == 8)
      {
        value = "SA";
        damperUsed[3] = true;
      }
      UpdateTextBlock(txtSetupAO2Output, value);

      tmp[0] = data[258];
      if (tmp[0] == 0)
        value = Res2Str("cooling");
      else if (tmp[0] == 1)
        value = Res2Str("heating");
      else if (tmp[0] == 2)
        value = Res2Str("humidify");
      else if (tmp[0] == 3)
        value = Res2Str("temper");
      else if (tmp[0] == 4)
        value = Res2Str("humi");
      else if (tmp[0] == 5)
      {
        value = "OA";
        damperUsed[0] = true;
      }
      else if (tmp[0] == 6)
      {
        value = "EA";
        damperUsed[1] = true;
      }
      else if (tmp[0] == 7)
      {
        value = "RA";
        damperUsed[2] = true;
      }
      else if (tmp[0] == 8)
      {
        value = "SA";
        damperUsed[3] = true;
      }
      UpdateTextBlock(txtSetupAO3Output, value);

      tmp[0] = data[260];
      if (tmp[0] == 0)
        value = Res2Str("cooling");
      else if (tmp[0] == 1)
        value = Res2Str("heating");
      else if (tmp[0] == 2)
        value = Res2Str("humidify");
      else if (tmp[0] == 3)
        value = Res2Str("temper");
      else if (tmp[0] == 4)
        value = Res2Str("humi");
      else if (tmp[0] == 5)
      {
        value = "OA";
        damperUsed[0] = true;
      }
      else if (tmp[0] == 6)
      {
        value = "EA";
        damperUsed[1] = true;
      }
      else if (tmp[0] == 7)
      {
        value = "RA";
        damperUsed[2] = true;
      }
      else if (tmp[0] == 8)
      {
        value = "SA";
        damperUsed[3] = true;
      }
      UpdateTextBlock(txtSetupAO4Output, value);

      // Analog output corrections are signed whole percent, not tenths. This matches scale 1 and
      // the -50 to 50 range in the correction handlers.
      tmp[0] = data[262];
      tmp[1] = data[261];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupAO1Correction, value);

      tmp[0] = data[264];
      tmp[1] = data[263];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupAO2Correction, value);

      tmp[0] = data[266];
      tmp[1] = data[265];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupAO3Correction, value);

      tmp[0] = data[268];
      tmp[1] = data[267];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupAO4Correction, value);

      // Temperature and humidity limits are signed tenths, written back as settings 333 to 336.
      tmp[0] = data[270];
      tmp[1] = data[269];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupTempLowerLimit, value);

      tmp[0] = data[272];
      tmp[1] = data[271];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupTempUpperLimit, value);

      tmp[0] = data[274];
      tmp[1] = data[273];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupHumidLowerLimit, value);

      tmp[0] = data[276];
      tmp[1] = data[275];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupHumidUpperLimit, value);

      // data[278] feeds both the reference-state text and the DO18 setting: 0 selects the "wl"
      // text and 1 the "dehumi" text.
      if (data[278] == 0)
        value = Res2Str("wl");
      else if (data[278] == 1)
        value = Res2Str("dehumi");
      UpdateTextBlock(txtVariable, value);
      UpdateTextBlock(txtSetupDO18Output, value);

      // The alternation bytes treat any nonzero value as integral shift. The other code lists in
      // this method only match exact values.
      if (data[282] == 0)
        value = Res2Str("seq_shift");
      else
        value = Res2Str("integral_shift");
      UpdateTextBlock(txtSetupCoolingAlternation, value);

      if (data[284] == 0)
        value = Res2Str("seq_shift");
      else
        value = Res2Str("integral_shift");
      UpdateTextBlock(txtSetupHeatingAlternation, value);

      if (data[286] == 0)
        value = Res2Str("seq_shift");
      else
        value = Res2Str("integral_shift");
      UpdateTextBlock(txtSetupHumidAlternation, value);

      // Damper openings are single bytes, the low bytes of values 145 to 148, shown as whole
      // percent. The damper buttons start from the same values in recent_data[145..148].
      UpdateTextBlock(txtSetupOADamper, data[294].ToString() + "%");

      UpdateTextBlock(txtSetupRADamper, data[296].ToString() + "%");

      UpdateTextBlock(txtSetupEADamper, data[298].ToString() + "%");

      UpdateTextBlock(txtSetupSADamper, data[300].ToString() + "%");

      // Input-type texts for AI1 to AI4. They reuse the same bytes that chose the ℃ or bar unit
      // for the readings near the top.
      if (data[302] == 0)
        value = Res2Str("unused");
      else if (data[302] == 1)
        value = Res2Str("temper_sensor");
      else if (data[302] == 2)
        value = Res2Str("pressure_sensor");

      UpdateTextBlock(txtSetupAI1Input, value);

      if (data[304] == 0)
        value = Res2Str("unused");
      else if (data[304] == 1)
        value = Res2Str("temper_sensor");
      else if (data[304] == 2)
        value = Res2Str("pressure_sensor");

      UpdateTextBlock(txtSetupAI2Input, value);

      if (data[306] == 0)
        value = Res2Str("unused");
      else if (data[306] == 1)
        value = Res2Str("temper_sensor");
      else if (data[306] == 2)
        value = Res2Str("pressure_sensor");

      UpdateTextBlock(txtSetupAI3Input, value);

      if (data[308] == 0)
        value = Res2Str("unused");
      else if (data[308] == 1)
        value = Res2Str("temper_sensor");
      else if (data[308] == 2)
        value = Res2Str("pressure_sensor");

      UpdateTextBlock(txtSetupAI4Input, value);

      // Sensor-use switches. These are the same bytes that made the current outdoor, exhaust and
      // mixed readings show "-".
      if (data[310] == 0)
        value = Res2Str("unused");
      else if (data[310] == 1)
        value = Res2Str("used");

      UpdateTextBlock(txtSetupOutdoorSensor, value);

      if (data[312] == 0)
        value = Res2Str("unused");
      else if (data[312] == 1)
        value = Res2Str("used");

      UpdateTextBlock(txtSetupExhaustSensor, value);

      if (data[314] == 0)
        value = Res2Str("unused");
      else if (data[314] == 1)
        value = Res2Str("used");

      UpdateTextBlock(txtSetupMixSensor, value);

      // Corrections for the outdoor, exhaust and mixed sensors (values 156 to 161) are signed
      // tenths, in the same order as their setup settings 356 to 361.
      tmp[0] = data[316];
      tmp[1] = data[315];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupOutdoorTempCorrection, value);

      tmp[0] = data[318];
      tmp[1] = data[317];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupOutdoorHumidCorrection, value);

      tmp[0] = data[320];
      tmp[1] = data[319];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupExhaustTempCorrection, value);

      tmp[0] = data[322];
      tmp[1] = data[321];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupExhaustHumidCorrection, value);

      tmp[0] = data[324];
      tmp[1] = data[323];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupMixTempCorrection, value);

      tmp[0] = data[326];
      tmp[1] = data[325];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "%";
      UpdateTextBlock(txtSetupMixHumidCorrection, value);

      // The AI calibrations are always shown in ℃, even though the readings themselves switch
      // between ℃ and bar.
      tmp[0] = data[342];
      tmp[1] = data[341];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupAI1Cal, value);

      tmp[0] = data[344];
      tmp[1] = data[343];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupAI2Cal, value);

      tmp[0] = data[346];
      tmp[1] = data[345];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupAI3Cal, value);

      tmp[0] = data[348];
      tmp[1] = data[347];
      short_val = BitConverter.ToInt16(tmp, 0);
      dv = (double)short_val * 0.1;
      value = dv.ToString() + "℃";
      UpdateTextBlock(txtSetupAI4Cal, value);

      #endregion

      // The eight readings go to the chart even for sensors marked unused, because they were
      // decoded before the "-" checks. An unused sensor still draws whatever value the frame
      // carries.
      UpdateRealtimeGraph(tcv, hcv, oatcv, oahcv, eatcv, eahcv, mixtcv, mixhcv);
    }

    /// <summary>
    /// Sets a current-values grid row from any thread. On the owning thread the height changes
    /// immediately. Otherwise the same call is queued with BeginInvoke and applied later.
    /// </summary>
    private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
    private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
    {
      // CheckAccess is true only on the thread that owns the row definition. Changing Height from
      // any other thread would throw.
      if (rdef.CheckAccess())
        ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
      else
      {
        ShowTHCurrentInCurValuesPanelDelegate del = new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall);
        rdef.Dispatcher.BeginInvoke(del, new object[] { rdef, bShow });
      }
    }

    /// <summary>
    /// A height of 45 shows the row and 0 collapses it. The row's content stays in the grid either
    /// way.
    /// </summary>
    private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
    {
      if (bShow)
        rdef.Height = new GridLength(45.0f);
      else
        rdef.Height = new GridLength(0.0f);
    }

    /// <summary>
    /// The update is always queued on the plotter's dispatcher, even when the caller is already on
    /// it. UpdateUI therefore never touches the series collections, and it returns before the
    /// points are added.
    /// </summary>
    private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
    {

      // The values are boxed into BeginInvoke's argument list, so each call carries its own copy
      // of that frame's readings.
      realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8);
    }

    /// <summary>
    /// Runs on the plotter's dispatcher. It trims old points from each series and then appends one
    /// point per series, all stamped with the same time.
    /// </summary>
    private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
    {
      // The time stamp is taken when the queued call runs, not when the frame arrived.
      DateTime dt = DateTime.Now;

      // Any exception here is logged with its stack trace and swallowed, so a failure only loses
      // that frame's chart points.
      try
      {
        // 현재 표시중인 데이터 중 렌더링 시간을 벗어난 데이터는 삭제
        while (true)
        {
          // Each series is trimmed from the front while its oldest point is older than
          // RealtimeGraphWidth minutes; a width of 5 keeps about the last 300 seconds. Points are
          // appended in time order, so the loop can stop at the first recent point.
          if (rtgraph_col1.Count > 0)
          {
            RealtimeGraphItem first = rtgraph_col1[0];

            // The width is read on every pass, so a change takes effect at the next frame, and the
            // next trim catches up on any backlog of old points.
            if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col1.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }

        // The other seven series are trimmed by the same rule. All eight receive points with
        // identical times, so they stay the same length.
        while (true)
        {
          if (rtgraph_col2.Count > 0)
          {
            RealtimeGraphItem first = rtgraph_col2[0];

            if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col2.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }

        while (true)
        {
          if (rtgraph_col3.Count > 0)
          {
            RealtimeGraphItem first = rtgraph_col3[0];

            if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col3.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }

        while (true)
        {
          if (rtgraph_col4.Count > 0)
          {
            RealtimeGraphItem first = rtgraph_col4[0];

            if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col4.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }

        while (true)
        {
          if (rtgraph_col5.Count > 0)
          {
            RealtimeGraphItem first = rtgraph_col5[0];

            if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col5.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }

        while (true)
        {
          if (rtgraph_col6.Count > 0)
          {
            RealtimeGraphItem first = rtgraph_col6[0];

            if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col6.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }

        while (true)
        {
          if (rtgraph_col7.Count > 0)
          {
            RealtimeGraphItem first = rtgraph_col7[0];

            if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col7.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }

        while (true)
        {
          if (rtgraph_col8.Count > 0)
          {
            RealtimeGraphItem first = rtgraph_col8[0];

            if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col8.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }

        // Data가 들어온 시간이 이전 값보다 최신값인지 체크
        if (rtgraph_col1.Count > 0)
        {
          // Only series 1 is checked. All eight are appended together with the same dt, so its
          // last point stands for all of them.
          RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];

          // A time no later than the last point, such as two calls within the same clock tick or a
          // clock set back, drops the whole frame. This keeps every series strictly increasing in
          // time.
          if (dt <= item.Date)
            return;
        }

        // Appending with one dt keeps the eight series aligned point for point, which the check
        // above and the trimming both rely on.
        rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
        rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
        rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
        rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });
        rtgraph_col5.Add(new RealtimeGraphItem() { Date = dt, Rate = value5 });
        rtgraph_col6.Add(new RealtimeGraphItem() { Date = dt, Rate = value6 });
        rtgraph_col7.Add(new RealtimeGraphItem() { Date = dt, Rate = value7 });
        rtgraph_col8.Add(new RealtimeGraphItem() { Date = dt, Rate = value8 });
      }
      catch (Exception ex)
      {
        // The log line names this class and method, so entries from other views can be told apart.
        Util.Logging.PrintLog("DV_AirConPremiumV125::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
      }
    }

    /// <summary>
    /// Switches an HVAC badge between the two cached styles. The change is always queued on the
    /// border's dispatcher, so it can be called from any thread and lands after the caller returns.
    /// </summary>
    private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
    private void SetHVACState(Border bd, bool bHVACState)
    {
      // BeginInvoke, not Invoke, so a caller that is not on the UI thread is never blocked waiting
      // for it.
      bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
    }

    /// <summary>
    /// Runs on the dispatcher. The only state it uses is the two style references cached in Init.
    /// </summary>
    private void SetHVACStateCall(Border bd, bool bHVACState)
    {
      if (bHVACState)
        bd.Style = hvacOnStyle;
      else
        bd.Style = hvacOffStyle;
    }

    // 설정화면 처리 함수들
    private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
    {
      // Each setup button passes the dialog title, the current display text, a unit, a setting
      // number, a scale and the allowed range. The setting number is 200 above the value's index,
      // so 259 is value 59 at data[121..122].
      string range = string.Format("{0} : -20.0~100.0℃", Res2Str("range"));

      // Scale 10 matches the ×0.1 decode that UpdateUI applies to this value, under which a raw
      // 250 reads as 25.0℃.
      SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259, 10, range, -20.0, 100.0);
    }

    private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

      SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 260, 10, range, 0.0, 100.0);
    }

    private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));

      // Deviation settings 261 to 264 are values 61 to 64, whose low bytes UpdateUI reads at
      // data[126] to data[132]. The 0.1 to 9.9 range corresponds to raw 1 to 99 under the same
      // decode.
      SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 261, 10, range, 0.1, 9.9);
    }

    private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));

      SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 262, 10, range, 0.1, 9.9);
    }

    private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 0.1~9.9%", Res2Str("range"));

      SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 263, 10, range, 0.1, 9.9);
    }

    private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 0.1~9.9%", Res2Str("range"));

      SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 264, 10, range, 0.1, 9.9);
    }

    private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 0~100%", Res2Str("range"));

      // The damper dialogs start from recent_data instead of a text block. Index 145 with setting
      // 345 keeps the +200 offset, and UpdateUI shows this damper from data[294], which is
      // 2×145+4. Scale 1 is used because the value is whole percent.
      SetupControllerValue(Res2Str("oa_damper"), controller.recent_data[145].ToString() + "%", "%", 345, 1, range, 0, 100);
    }

    private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 0~100%", Res2Str("range"));

      SetupControllerValue(Res2Str("ea_damper"), controller.recent_data[147].ToString() + "%", "%", 347, 1, range, 0, 100);
    }

    private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 0~100%", Res2Str("range"));

      // RA is value 146 (data[296]) and EA is value 147 (data[298]), so the handler order here
      // does not follow the value order.
      SetupControllerValue(Res2Str("ra_damper"), controller.recent_data[146].ToString() + "%", "%", 346, 1, range, 0, 100);
    }

    private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 0~100%", Res2Str("range"));

      SetupControllerValue(Res2Str("sa_damper"), controller.recent_data[148].ToString() + "%", "%", 348, 1, range, 0, 100);
    }

    private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

      // Values 1 to 250 are entered as seconds, and 0 is offered separately as "unused". The last
      // argument tells whether value 48 currently holds that 0, which is the case UpdateUI shows
      // as "unused".
      SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
    }

    private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

      SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
    }

    private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

      SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
    }

    private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

      SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 251, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
    }

    private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

      SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 252, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
    }

    private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

      SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 253, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
    }

    private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : -20.0~90.0℃", Res2Str("range"));

      // Setting 258 is value 58 at data[119..120], a signed tenth, so its -20.0 to 90.0 range
      // includes negative temperatures.
      ParameterSetupControllerValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 258, 10, range, -20.0, 90.0);
    }

    private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 1~4{1}", Res2Str("range"), Res2Str("step"));
      // The list holds only the codes that cannot be typed as a stage count. The numeric range
      // covers stages 1 to 4.
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(5, Res2Str("direct_prop"));
      items.Add(6, Res2Str("inverse_prop"));

      // Codes 1 to 4 are typed as stage counts, while 0, 5 and 6 come from the list. These are
      // exactly the codes UpdateUI decodes for value 65 at data[133..134].
      SetupControllerValue_MultiMatchedValue(Res2Str("cooling_step"), txtSetupCoolingStep.Text, "", 265, 1, range, 1, 4, true, items, controller.recent_data[65]);
    }

    private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 1~5{1}", Res2Str("range"), Res2Str("step"));
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(6, Res2Str("direct_prop"));
      items.Add(7, Res2Str("inverse_prop"));

      // The heating modes are 6 and 7 because stage counts run from 1 to 5, matching the heating
      // decode in UpdateUI.
      SetupControllerValue_MultiMatchedValue(Res2Str("heating_step"), txtSetupHeatingStep.Text, "", 267, 1, range, 1, 5, true, items, controller.recent_data[67]);
    }

    private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(3, Res2Str("direct_prop"));
      items.Add(4, Res2Str("inverse_prop"));

      // Value 68, whose low byte is data[140], uses mode codes 3 and 4 after its two stage counts.
      SetupControllerValue_MultiMatchedValue(Res2Str("humi_step"), txtSetupHumidStep.Text, "", 268, 1, range, 1, 2, true, items, controller.recent_data[68]);
    }

    private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("seq_shift"));
      items.Add(1, Res2Str("integral_shift"));

      // The list keys are the raw codes. 0 and 1 here match UpdateUI's reading of value 139 at
      // data[282], where any nonzero value shows as integral shift.
      SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, items);
    }

    private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("seq_shift"));
      items.Add(1, Res2Str("integral_shift"));

      SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, items);
    }

    private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("seq_shift"));
      items.Add(1, Res2Str("integral_shift"));

      SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, items);
    }

    private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("cooling"));
      items.Add(2, Res2Str("heating"));

      // Value 66, data[136]: the keys 0, 1 and 2 match the dehumidify mode text in UpdateUI.
      SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 266, true, items);
    }

    private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("used"));

      // Value 69, data[142]: 0 is unused and 1 used.
      SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, items);
    }

    private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("wl"));
      items.Add(1, Res2Str("dehumi"));

      // Value 137 is the data[278] byte that UpdateUI shows both as DO18 and as the reference
      // state, so changing it updates both texts.
      SetupControllerListValue("DO18", controller.recent_data[137], 337, true, items);
    }

    private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

      // Setting 294 is value 94, shown from data[191..192]. It takes whole seconds from 0 to 250.
      ParameterSetupControllerValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 294, 1, range, 0, 250);
    }

    private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

      ParameterSetupControllerValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 295, 1, range, 0, 250);
    }

    private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

      ParameterSetupControllerValue(Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 296, 1, range, 0, 250);
    }

    private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

      ParameterSetupControllerValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 300, 1, range, 0, 250);
    }

    private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

      ParameterSetupControllerValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 301, 1, range, 0, 250);
    }

    private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

      ParameterSetupControllerValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 302, 1, range, 0, 250);
    }

    private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

      ParameterSetupControllerValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 303, 1, range, 0, 250);
    }

    private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

      // Setting 306 is the value whose low byte, data[216], gates the Halon stop warning in
      // UpdateUI. Entering 0 keeps that warning from being evaluated.
      ParameterSetupControllerValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 306, 1, range, 0, 250);
    }
    private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

      // Setting 307 gates the remote stop warning the same way through data[218].
      ParameterSetupControllerValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 307, 1, range, 0, 250);
    }

    private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~90.0℃", Res2Str("range"));

      // The off marker -201 is offered apart from the -20 to 90 range. recent_data[55] == -201
      // tells whether the low alarm is off now, the same case UpdateUI shows as "unused".
      SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 255, 10, range, -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
    }

    private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~90.0℃", Res2Str("range"));

      SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 254, 10, range, -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
    }

    private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0.0~100.0%", Res2Str("range"));

      // The humidity alarms use -1 as their off marker, matching UpdateUI's decode of values 56
      // and 57 at data[115..118].
      SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 257, 10, range, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
    }

    private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0.0~100.0%", Res2Str("range"));

      SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 256, 10, range, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
    }

    private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-50.0~100.0℃", Res2Str("range"));

      // Settings 333 to 336 are values 133 to 136, shown from data[269..276] as signed tenths.
      ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTempUpperLimit.Text, "℃", 334, 10, range, -50, 100);
    }

    private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-50.0~100.0℃", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTempLowerLimit.Text, "℃", 333, 10, range, -50, 100);
    }

    private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~100.0%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("humi_max"), txtSetupHumidUpperLimit.Text, "%", 336, 10, range, 0, 100);
    }

    private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:0~100.0%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("humi_min"), txtSetupHumidLowerLimit.Text, "%", 335, 10, range, 0, 100);
    }

    private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("used"));

      // Turning the outdoor sensor off, code 0 for value 153, is what makes UpdateUI show "-" for
      // outdoor temperature and humidity, because that value's low byte is data[310].
      SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, items);
    }

    private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("used"));

      SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, items);
    }

    private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("used"));

      SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, items);
    }

    private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("temper_sensor"));
      items.Add(2, Res2Str("pressure_sensor"));

      // The type chosen here (value 149, data[302]) also picks the unit UpdateUI puts after the
      // AI1 reading: ℃ for 1 and bar for 2.
      SetupControllerListValue("AI1", controller.recent_data[149], 349, true, items);
    }

    private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("temper_sensor"));
      items.Add(2, Res2Str("pressure_sensor"));

      SetupControllerListValue("AI2", controller.recent_data[150], 350, true, items);
    }

    private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("temper_sensor"));
      items.Add(2, Res2Str("pressure_sensor"));

      SetupControllerListValue("AI3", controller.recent_data[151], 351, true, items);
    }

    private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("temper_sensor"));
      items.Add(2, Res2Str("pressure_sensor"));

      SetupControllerListValue("AI4", controller.recent_data[152], 352, true, items);
    }

    private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("cooling"));
      items.Add(1, Res2Str("heating"));
      items.Add(2, Res2Str("humidify"));
      items.Add(3, Res2Str("temper"));
      items.Add(4, Res2Str("humi"));
      items.Add(5, "OA");
      items.Add(6, "EA");
      items.Add(7, "RA");
      items.Add(8, "SA");

      // Keys 0 to 8 are the codes UpdateUI decodes for value 125 at data[254]. Choosing 5 to 8
      // assigns this output to one of the dampers.
      SetupControllerListValue("AO1", controller.recent_data[125], 325, true, items);
    }

    private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("cooling"));
      items.Add(1, Res2Str("heating"));
      items.Add(2, Res2Str("humidify"));
      items.Add(3, Res2Str("temper"));
      items.Add(4, Res2Str("humi"));
      items.Add(5, "OA");
      items.Add(6, "EA");
      items.Add(7, "RA");
      items.Add(8, "SA");

      SetupControllerListValue("AO2", controller.recent_data[126], 326, true, items);
    }

    private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("cooling"));
      items.Add(1, Res2Str("heating"));
      items.Add(2, Res2Str("humidify"));
      items.Add(3, Res2Str("temper"));
      items.Add(4, Res2Str("humi"));
      items.Add(5, "OA");
      items.Add(6, "EA");
      items.Add(7, "RA");
      items.Add(8, "SA");

      SetupControllerListValue("AO3", controller.recent_data[127], 327, true, items);
    }

    private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

      items.Add(0, Res2Str("cooling"));
      items.Add(1, Res2Str("heating"));
      items.Add(2, Res2Str("humidify"));
      items.Add(3, Res2Str("temper"));
      items.Add(4, Res2Str("humi"));
      items.Add(5, "OA");
      items.Add(6, "EA");
      items.Add(7, "RA");
      items.Add(8, "SA");

      SetupControllerListValue("AO4", controller.recent_data[128], 328, true, items);
    }

    private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-50~50%", Res2Str("range"));

      // Scale 1 with a -50 to 50 range, because UpdateUI shows these corrections as whole signed
      // percent.
      ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 329, 1, range, -50, 50);
    }

    private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-50~50%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 330, 1, range, -50, 50);
    }

    private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-50~50%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 331, 1, range, -50, 50);
    }

    private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-50~50%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 332, 1, range, -50, 50);
    }

    private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));

      // Setting 312 is value 112 at data[227..228]. Scale 10 turns the ±9.9℃ range into signed
      // tenths.
      ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 312, 10, range, -9.9, 9.9);
    }

    private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));

      // Setting 313 is value 113 at data[229..230], with a wider ±20.0% range than the temperature
      // correction.
      ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 313, 10, range, -20, 20);
    }

    private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));

      // Settings 356 to 361 are the outdoor, exhaust and mixed corrections, values 156 to 161 at
      // data[315..326].
      ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 356, 10, range, -9.9, 9.9);
    }

    private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 357, 10, range, -20, 20);
    }

    private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 358, 10, range, -9.9, 9.9);
    }

    private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 359, 10, range, -20, 20);
    }

    private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 360, 10, range, -9.9, 9.9);
    }

    private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 361, 10, range, -20, 20);
    }

    private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));

      // Settings 369 to 372 are the AI calibrations, values 169 to 172 at data[341..348]. The unit
      // passed is always ℃.
      ParameterSetupControllerValue(Res2Str("ai1_cal"), txtSetupAI1Cal.Text, "℃", 369, 10, range, -20, 20);
    }

    private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("ai2_cal"), txtSetupAI2Cal.Text, "℃", 370, 10, range, -20, 20);
    }

    private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("ai3_cal"), txtSetupAI3Cal.Text, "℃", 371, 10, range, -20, 20);
    }

    private void btnSetupAI4Cal_Click(object sender, RoutedEventArgs e)
    {
      string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));

      ParameterSetupControllerValue(Res2Str("ai4_cal"), txtSetupAI4Cal.Text, "℃", 372, 10, range, -20, 20);
    }

    /// <summary>
    /// Power click: the current power value must come from the controller, so nothing can be sent
    /// without one.
    /// </summary>
    private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // Without a controller, an error box is shown and no value is sent.
      if (controller == null)
      {
        System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
              System.Windows.MessageBoxButton.OK,
              System.Windows.MessageBoxImage.Hand);
        return;
      }

      // Sends setting 244 with value 44's current content and mask 0x01. This is the same power
      // bit that UpdateUI passes to SetImagePowerButton from data[92].
      SetupChangePowerValue(244, (ushort)controller.recent_data[44], 0x01);
    }

    private void btnSchedule_Click(object sender, RoutedEventArgs e)
    {
      // The dialog is prefilled from recent_data: index 162 is the schedule switch, 85 to 91 the
      // Sunday-to-Saturday use flags, 71 to 77 the start times and 78 to 84 the end times.
      SetupWindows.ScheduleWndForHVAC wnd = new SetupWindows.ScheduleWndForHVAC();

      // A flag can only check a box here. A zero leaves the box at the dialog's own default.
      if (controller.recent_data[162] > 0)
        wnd.chkUseSchedule.IsChecked = true;

      if (controller.recent_data[85] > 0)
        wnd.chkSundayUse.IsChecked = true;
      // Start and end values serve as combo indexes in both directions: they are read into
      // SelectedIndex here and written back from SelectedIndex below, so item position i stands
      // for raw value i.
      wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
      wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

      if (controller.recent_data[86] > 0)
        wnd.chkMondayUse.IsChecked = true;
      wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
      wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

      if (controller.recent_data[87] > 0)
        wnd.chkTuesdayUse.IsChecked = true;
      wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
      wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

      if (controller.recent_data[88] > 0)
        wnd.chkWednsdayUse.IsChecked = true;
      wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
      wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

      if (controller.recent_data[89] > 0)
        wnd.chkThursdayUse.IsChecked = true;
      wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
      wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

      if (controller.recent_data[90] > 0)
        wnd.chkFridayUse.IsChecked = true;
      wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
      wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

      if (controller.recent_data[91] > 0)
        wnd.chkSaturdayUse.IsChecked = true;
      wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
      wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

      // Nothing is written unless the dialog returns true.
      if (wnd.ShowDialog().Value)
      {
        // 기기전원이 인가되고 동작중인 경우 변경할 수 없도록한다.
        int nPowerStatus = controller.recent_data[44];
        // The power bit is checked after the dialog closes, against the latest recent_data[44]. If
        // it is set, every edit is discarded with a message.
        bool bPowerStatus = (nPowerStatus & 0x01) > 0 ? true : false;

        // The check runs before any write, so a running unit never receives part of a schedule.
        if (bPowerStatus == true)
        {
          MessageBox.Show(Res2Str("cant_change_on_running"));
          return;
        }

        // Writes go in a fixed order: the switch, then starts 271 to 277, ends 278 to 284 and use
        // flags 285 to 291. Each number is 200 above the recent_data index it was read from.
        ushort nData = 0;
        // Setting 362 is the schedule switch read from recent_data[162]; it is sent as 1 or 0.
        SetValueForController(362, wnd.chkUseSchedule.IsChecked.Value ? (ushort)1 : (ushort)0);
        
        // 일요일
        nData = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
        SetValueForController(271, nData);

        // 월요일
        nData = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
        SetValueForController(272, nData);
        
        // 화요일
        nData = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
        SetValueForController(273, nData);

        // 수요일
        nData = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
        SetValueForController(274, nData);

        // 목요일
        nData = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
        SetValueForController(275, nData);

        // 금요일
        nData = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
        SetValueForController(276, nData);

        // 토요일
        nData = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
        SetValueForController(277, nData);

        // 일요일
        nData = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
        SetValueForController(278, nData);

        // 월요일
        nData = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
        SetValueForController(279, nData);

        // 화요일
        nData = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
        SetValueForController(280, nData);

        // 수요일
        nData = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
        SetValueForController(281, nData);

        // 목요일
        nData = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
        SetValueForController(282, nData);

        // 금요일
        nData = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
        SetValueForController(283, nData);

        // 토요일
        nData = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
        SetValueForController(284, nData);

        nData = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(285, nData);

        nData = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(286, nData);

        nData = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(287, nData);

        nData = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(288, nData);

        nData = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(289, nData);

        nData = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(290, nData);

        nData = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
        // Only this last write carries the "changed_schedule" text. The earlier writes pass none.
        SetValueForController(291, nData, Res2Str("changed_schedule"));
      }
    }

    /// <summary>
    /// Returns the view to its blank state: animations stopped, HVAC badges off, the power button
    /// drawn with status 0, stop texts hidden, and every text block and LED cleared.
    /// </summary>
    public override void InitializeUI()
    {
      // Stops every animation at once. UpdateUI then starts individual ones again by name.
      RunAnimation(ani, false);

      // SetHVACState queues its changes on the dispatcher, so the badges turn off after this
      // method returns.
      SetHVACState(bdCooing, false);
      SetHVACState(bdHeating, false);
      SetHVACState(bdHumid, false);
      SetHVACState(bdDehumid, false);

      // Status 0 with mask 0 draws the button with nothing set.
      SetImagePowerButton(imgPower, 0, 0);

      // 텍스트
      ShowControl(txtHaronStop, false);
      ShowControl(txtRemoteStop, false);

      // 현재값 표시하는 텍스트 블록들 초기화
      UpdateTextBlock(txtSetupTemper, "");
      // Setup texts are emptied rather than set to "unused", so the view shows nothing until the
      // next frame arrives.
      UpdateTextBlock(txtSetupHumid, "");
      UpdateTextBlock(txtSetupCoolingDeviation, "");
      UpdateTextBlock(txtSetupHeatingDeviation, "");
      UpdateTextBlock(txtSetupHumidifyDeviation, "");
      UpdateTextBlock(txtSetupDehumidifyDeviation, "");
      UpdateTextBlock(txtSetupAI3Input, "");
      UpdateTextBlock(txtSetupAI4Input, "");
      UpdateTextBlock(txtSetupAO1Correction, "");
      UpdateTextBlock(txtSetupAO1Output, "");
      UpdateTextBlock(txtSetupAO2Correction, "");
      UpdateTextBlock(txtSetupAO2Output, "");
      UpdateTextBlock(txtSetupAO3Correction, "");
      UpdateTextBlock(txtSetupAO3Output, "");
      UpdateTextBlock(txtSetupAO4Correction, "");
      UpdateTextBlock(txtSetupAO4Output, "");
      UpdateTextBlock(txtSetupCompAlarm, "");
      UpdateTextBlock(txtSetupCoolingAlternation, "");
      UpdateTextBlock(txtSetupCoolingDelay, "");
      UpdateTextBlock(txtSetupCoolingDeviation, "");
      UpdateTextBlock(txtSetupCoolingHumid, "");
      UpdateTextBlock(txtSetupCoolingStep, "");
      UpdateTextBlock(txtSetupDehumidAlternation, "");
      UpdateTextBlock(txtSetupDehumidifyDeviation, "");
      UpdateTextBlock(txtSetupDeHumidStopTemp, "");
      UpdateTextBlock(txtSetupDO18Output, "");
      UpdateTextBlock(txtSetupDPAlarm, "");
      UpdateTextBlock(txtSetupEADamper, "");
      UpdateTextBlock(txtSetupExhaustHumidCorrection, "");
      UpdateTextBlock(txtSetupExhaustSensor, "");
      UpdateTextBlock(txtSetupExhaustTempCorrection, "");
      UpdateTextBlock(txtSetupHalonAlarm, "");
      UpdateTextBlock(txtSetupHeatingAlarm, "");
      UpdateTextBlock(txtSetupHeatingAlternation, "");
      UpdateTextBlock(txtSetupHeatingDelay, "");
      UpdateTextBlock(txtSetupHeatingDeviation, "");
      UpdateTextBlock(txtSetupHeatingStep, "");
      UpdateTextBlock(txtSetupHighHumidAlarm, "");
      UpdateTextBlock(txtSetupHighTempAlarm, "");
      UpdateTextBlock(txtSetupHumid, "");
      UpdateTextBlock(txtSetupHumidAlarm, "");
      UpdateTextBlock(txtSetupHumidAlternation, "");
      UpdateTextBlock(txtSetupHumidCorrection, "");
      UpdateTextBlock(txtSetupHumidDelay, "");
      UpdateTextBlock(txtSetupHumidifyDeviation, "");
      UpdateTextBlock(txtSetupHumidLowerLimit, "");
      UpdateTextBlock(txtSetupHumidStep, "");
      UpdateTextBlock(txtSetupHumidUpperLimit, "");
      UpdateTextBlock(txtSetupLeakAlarm, "");
      UpdateTextBlock(txtSetuplowHumidAlarm, "");
      UpdateTextBlock(txtSetupLowTempAlarm, "");
      UpdateTextBlock(txtSetupMixHumidCorrection, "");
      UpdateTextBlock(txtSetupMixSensor, "");
      UpdateTextBlock(txtSetupMixTempCorrection, "");
      UpdateTextBlock(txtSetupOADamper, "");
      UpdateTextBlock(txtSetupOutdoorHumidCorrection, "");
      UpdateTextBlock(txtSetupOutdoorSensor, "");
      UpdateTextBlock(txtSetupOutdoorTempCorrection, "");
      UpdateTextBlock(txtSetupPowerReturn, "");
      UpdateTextBlock(txtSetupPumpDown, "");
      UpdateTextBlock(txtSetupRADamper, "");
      UpdateTextBlock(txtSetupRemoteAlarm, "");
      UpdateTextBlock(txtSetupRFAlarm, "");
      UpdateTextBlock(txtSetupSADamper, "");
      UpdateTextBlock(txtSetupSFAlarm, "");
      UpdateTextBlock(txtSetupStopDelay, "");
      UpdateTextBlock(txtSetupTempCorrection, "");
      UpdateTextBlock(txtSetupTemper, "");
      UpdateTextBlock(txtSetupTempLowerLimit, "");
      UpdateTextBlock(txtSetupTempUpperLimit, "");
      UpdateTextBlock(txtSetupAI1Cal, "");
      UpdateTextBlock(txtSetupAI2Cal, "");
      UpdateTextBlock(txtSetupAI3Cal, "");
      UpdateTextBlock(txtSetupAI4Cal, "");

      // 현재 측정값
      UpdateTextBlock(curTemper, "");
      // Current readings also get empty text rather than the "-" that UpdateUI uses for sensors
      // switched off.
      UpdateTextBlock(curHumid, "");
      UpdateTextBlock(curOutdoorTemper, "");
      UpdateTextBlock(curOutdoorHumi, "");
      UpdateTextBlock(curExhaustTemper, "");
      UpdateTextBlock(curExhaustHumi, "");
      UpdateTextBlock(curMixedTemper, "");
      UpdateTextBlock(curMixedHumi, "");

      // 출력상태
      SetLEDForSystem(0, 1, imgOutputSupplyFan);
      // The masks repeat the layout of data[18], data[20] and data[22] from UpdateUI. With status
      // 0, every bit reads as clear.
      SetLEDForSystem(0, 2, imgOutputReturnFan);
      SetLEDForSystem(0, 4, imgOutputSol1);
      SetLEDForSystem(0, 8, imgOutputComp1);
      SetLEDForSystem(0, 16, imgOutputSol2);
      SetLEDForSystem(0, 32, imgOutputComp2);
      SetLEDForSystem(0, 64, imgOutputSol3);
      SetLEDForSystem(0, 128, imgOutputComp3);
      SetLEDForSystem(0, 1, imgOutputSol4);
      SetLEDForSystem(0, 2, imgOutputComp4);
      SetLEDForSystem(0, 4, imgOutputHeater1);
      SetLEDForSystem(0, 8, imgOutputHeater2);
      SetLEDForSystem(0, 16, imgOutputHeater3);
      SetLEDForSystem(0, 32, imgOutputHeater4);
      SetLEDForSystem(0, 64, imgOutputHeater5);
      SetLEDForSystem(0, 128, imgOutputHumi1);
      SetLEDForSystem(0, 1, imgOutputHumi2);
      SetLEDForSystem(0, 2, imgOutputVariable);
      SetLEDForSystem(0, 4, imgOutputWaterSupply);

      // 경고상태
      SetLEDForWarning(0, 1, imgWarnSupplyFan);
      // The warning LEDs are reset with the same masks UpdateUI uses, including the gaps in
      // Warnings 0 and 3.
      SetLEDForWarning(0, 2, imgWarnReturnFan);
      SetLEDForWarning(0, 16, imgWarnAI1Sensor);
      SetLEDForWarning(0, 32, imgWarnAI2Sensor);
      SetLEDForWarning(0, 64, imgWarnAI3Sensor);
      SetLEDForWarning(0, 128, imgWarnAI4Sensor);

      SetLEDForWarning(0, 1, imgWarnTemperSensor);
      SetLEDForWarning(0, 2, imgWarnHumiSensor);
      SetLEDForWarning(0, 4, imgWarnComp1);
      SetLEDForWarning(0, 8, imgWarnComp2);
      SetLEDForWarning(0, 16, imgWarnComp3);
      SetLEDForWarning(0, 32, imgWarnComp4);
      SetLEDForWarning(0, 64, imgWarnHeater);
      SetLEDForWarning(0, 128, imgWarnHumidifier);

      SetLEDForWarning(0, 1, imgWarnWaterLeak);
      SetLEDForWarning(0, 2, imgWarnWaterLevelBarConnect);
      SetLEDForWarning(0, 4, imgWarnLowWaterLevel);
      SetLEDForWarning(0, 8, imgWarnLowTemper);
      SetLEDForWarning(0, 16, imgWarnHighTemper);
      SetLEDForWarning(0, 32, imgWarnLowHumi);
      SetLEDForWarning(0, 64, imgWarnHighHumi);
      SetLEDForWarning(0, 128, imgWarnWaterSupply);

      SetLEDForWarning(0, 1, imgWarnDifferentailPressure);
      SetLEDForWarning(0, 4, imgWarnOutdoorTemperSensor);
      SetLEDForWarning(0, 8, imgWarnOutdoorHumiSensor);
      SetLEDForWarning(0, 16, imgWarnExhaustTemperSensor);
      SetLEDForWarning(0, 32, imgWarnExhaustHumiSensor);
      SetLEDForWarning(0, 64, imgWarnMixedTemperSensor);
      SetLEDForWarning(0, 128, imgWarnMixedHumiSensor);

      // 외부 출력 정보
      UpdateTextBlock(txtAO1, "");
      // Analog input and output readings are emptied. The next frame writes them again, with their
      // units or the "unused" text.
      UpdateTextBlock(txtAO2, "");
      UpdateTextBlock(txtAO3, "");
      UpdateTextBlock(txtAO4, "");
      UpdateTextBlock(txtAI1, "");
      UpdateTextBlock(txtAI2, "");
      UpdateTextBlock(txtAI3, "");
      UpdateTextBlock(txtAI4, "");

      // 참조 상태
      UpdateTextBlock(txtDehumiStep, "");
      // Stage counts are cleared here. Unlike the readings, UpdateUI always writes them back with
      // the "step" suffix.
      UpdateTextBlock(txtCoolingStep, "");
      UpdateTextBlock(txtHeatingStep, "");
      UpdateTextBlock(txtHumiStep, "");

      // 누적시간
      UpdateTextBlock(txtComp1AccumTime, "");
      // The running-hour counters for compressors, humidifiers and heaters are cleared in one
      // block, in a different order from UpdateUI.
      UpdateTextBlock(txtComp2AccumTime, "");
      UpdateTextBlock(txtComp3AccumTime, "");
      UpdateTextBlock(txtComp4AccumTime, "");
      UpdateTextBlock(txtHumi1AccumTime, "");
      UpdateTextBlock(txtHumi2AccumTime, "");
      UpdateTextBlock(txtHeating1AccumTime, "");
      UpdateTextBlock(txtHeating2AccumTime, "");
      UpdateTextBlock(txtHeating3AccumTime, "");
      UpdateTextBlock(txtHeating4AccumTime, "");
      UpdateTextBlock(txtHeating5AccumTime, "");
    }
  }
}
