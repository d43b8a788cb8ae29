/*
 * Shows one controller's live state in a WPF detail view and opens dialogs that write its
 * settings. UpdateUI takes a register snapshot as a byte array and decodes signed and unsigned
 * values and bit flags at fixed register positions. It pushes them into text blocks, LED images,
 * cooling/heating borders and a two-line realtime graph of temperature and pipe temperature. It
 * also sets bRemoteStop, which a one-second DispatcherTimer reads to blink the remote-stop notice.
 * Border styles and graph points go through Dispatcher.BeginInvoke, so they are applied on the
 * control's thread after UpdateUI returns. The click handlers read current values from
 * controller.recent_data and pass register addresses and limits to the base-class setup helpers.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Common;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
  /// <summary>
  /// DV_GARTEVEX3301LEVRETROPIGSTYV101.xaml에 대한 상호 작용 논리 
  /// </summary>
  public partial class DV_GARTEVEX3301LEVRETROPIGSTYV101 : BaseDetailView
  {
    /// <summary>
    /// Blink timer for txtRemoteStop. Init creates and starts it, Loaded starts it again and
    /// Unloaded stops it.
    /// </summary>
    DispatcherTimer stopFlickerTimer = null;
    /// <summary>
    /// Plot series for the temperature line, with rtgraph_col2 for pipe temperature.
    /// UpdateRealtimeGraphCall appends to both together and trims both from the front, so each
    /// stays ordered oldest first.
    /// </summary>
    ObservableCollection<RealtimeGraphItem> rtgraph_col1;
    ObservableCollection<RealtimeGraphItem> rtgraph_col2;

    // 기동 전에는 정지표시가 나오지 않으며, 
    // 기동 후 리모컨/PC 정지표시가 나오되 점멸함.
    bool bRemoteStop = false;

    /// <summary>
    /// Looked up from the view's resources in Init. Because of the as cast, a missing or non-Style
    /// resource leaves the field null, and SetHVACStateCall then assigns that null.
    /// </summary>
    Style hvacOnStyle = null;
    Style hvacOffStyle = null;

    public DV_GARTEVEX3301LEVRETROPIGSTYV101()
    {
      InitializeComponent();
      // Init uses XAML elements such as realtimePlotter, txtRemoteStop and the view resources, so
      // it must run after InitializeComponent.
      Init();
    }

    public DV_GARTEVEX3301LEVRETROPIGSTYV101(Controller ctrl, string controllerName)
    {
      InitializeComponent();

      UpdateTextBlock(txtDetailController, controllerName);
      // UpdateUI returns at once while controller is null, so this assignment is what lets
      // incoming data reach the view.
      controller = ctrl;
      Init();
    }

    private void Init()
    {
      // Index 0 colors the temperature series and index 1 the pipe temperature series, in the
      // order the two AddLineGraph calls use them.
      Color[] colors = new Color[2];
      colors[0] = Color.FromRgb(255, 161, 0);
      colors[1] = Color.FromRgb(255, 161, 255);

      rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

      // 온도
      realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
        colors[0],
        2,
        Res2Str("temper"));

      // 배관
      realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
        colors[1],
        2,
        "배관온도");

      realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

      // 리모컨/PC에 의한 정지표시
      stopFlickerTimer = new DispatcherTimer();
      // A one-second tick is the blink period for the remote-stop notice. The timer runs while the
      // view is loaded, and stopFlickerTimer_Tick hides the notice whenever no remote stop
      // is flagged.
      stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
      stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
      // Starting here makes the timer tick even before the view is loaded. The Loaded handler
      // restarts it after an Unloaded stop, and Start on a running DispatcherTimer leaves it
      // running.
      stopFlickerTimer.Start();
      this.Loaded += (s, ev) => stopFlickerTimer.Start();
      this.Unloaded += (s, ev) => stopFlickerTimer.Stop();

      hvacOnStyle = this.Resources["HVACStateON"] as Style;
      hvacOffStyle = this.Resources["HVACStateOFF"] as Style;
    }

    private void SetHVACState(Border bd, bool bHVACState)
    {
      // Queues the style change on the border's own dispatcher, whichever thread calls it. The
      // change therefore happens later and in queue order, after the current UpdateUI call has
      // returned.
      bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
    }

    delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
    private void SetHVACStateCall(Border bd, bool bHVACState)
    {
      if (bHVACState) bd.Style = hvacOnStyle;
      else bd.Style = hvacOffStyle;
    }



    /// <summary>
    /// While bRemoteStop is set, each tick flips the notice, giving one second visible and one
    /// second hidden. Once the flag clears, the next tick forces it hidden, so the notice never
    /// stays stuck on.
    /// </summary>
    void stopFlickerTimer_Tick(object sender, EventArgs e)
    {
      if (bRemoteStop)
      {
        if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
          txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
        else txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
      }
      else
      {
        txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
      }
    }


    protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
    {
      // X is the item's date converted by dateAxis, and Y is its Rate. Each collection passed in
      // becomes one line on the plotter.
      var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
      ds.SetXMapping(x => dateAxis.ConvertToDouble(x.Date));
      ds.SetYMapping(y => y.Rate);
      return ds;
    }



    public override void UpdateUI(byte[] data)
    {
      // A null or empty buffer, or no controller yet, leaves every control unchanged. Nothing is
      // cleared here; InitializeUI does that.
      if (data == null) return;
      if (data.Length == 0) return;
      if (controller == null) return;

      byte[] convbuf = new byte[2];
      short sdata;
      ushort udata;
      string strdata;

      // 설정온도
      sdata = CalAddress.mGetConverterAddrToInt16(data, (int)Common.ModbusRTU.Address.RECENT_CONTOROLLER_SET_TEMPER);
      // Temperatures arrive as signed tenths of a degree. For example, raw 235 shows as 23.5℃ and
      // raw -50 as -5.0℃. This value is also fed to the graph at the end.
      double cur_main_temper = (double)sdata * 0.1;
      UpdateTextBlock(txtCurTemperMainPanel, string.Format("{0:F1}℃", cur_main_temper));

      // 배관온도
      sdata = CalAddress.mGetConverterAddrToInt16(data, (int)Common.ModbusRTU.Address.RECENT_CONTOROLLER_SET_PIPE_TEMPER);
      double cur_pipe_temper = (double)sdata * 0.1;
      UpdateTextBlock(txtCurPipeTemperMainPanel, string.Format("{0:F1}℃", cur_pipe_temper));

      // 내부돌림 타이머
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_CONTOROLLER_INDOOR_FAN_ACCUM_TIME);
      // udata is unsigned, so this test only matches 0. A zero timer shows "-", and any other
      // value shows the count with the minute label.
      if (udata <= 0) UpdateTextBlock(txtTimer, string.Format("-"));
      else UpdateTextBlock(txtTimer, string.Format("{0}{1}", udata, Res2Str("minute")));

      // 전원복귀
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_CONTOROLLER_RETURN_POWER_TIMER);
      UpdateTextBlock(txtReturnPowerTimer, string.Format("{0}{1}", udata, Res2Str("sec")));

      // 재기동지연수
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_CONTOROLLER_STOP_DELAY_TIME);
      UpdateTextBlock(txtStopDelayTimer, string.Format("{0}{1}", udata, Res2Str("sec")));



      // Output
      int pos = CalAddress.mGetConverterAddressPos((int)Common.ModbusRTU.Address.RECENT_OUTPUT_STATE);
      // Each call tests one bit of the second byte of the output register. For example, 0x05
      // lights the indoor fan (1) and outdoor fan (4) LEDs and leaves the other three off.
      SetLEDForSystem(data[pos + 1], 1, imgOutputIndoorFan);
      SetLEDForSystem(data[pos + 1], 2, imgOutputComp);
      SetLEDForSystem(data[pos + 1], 4, imgOutputOutdoorFan);
      SetLEDForSystem(data[pos + 1], 8, imgOutputHeater);
      SetLEDForSystem(data[pos + 1], 16, imgOutputWarning);

      // System
      pos = CalAddress.mGetConverterAddressPos((int)Common.ModbusRTU.Address.RECENT_SYSTEM_STATE);

      // power button
      SetImagePowerButton(imgPower, data[pos + 1], 1);

      // check cooling/heating
      if ((data[pos + 1] & 0x04) > 0) SetHVACState(bdCooing, true);
      else SetHVACState(bdCooing, false);
      // Cooling is bit 0x04 and heating is 0x08 of the same byte, so 0x0C lights both borders. The
      // remote-stop flag that follows comes from bit 0x80 of the first byte, data[pos], not
      // data[pos + 1].
      if ((data[pos + 1] & 0x08) > 0) SetHVACState(bdHeating, true);
      else SetHVACState(bdHeating, false);

      // 원격정지
      bRemoteStop = !((data[pos] & 0x80) == 0) ? true : false;

      // IO Warning Get
      pos = CalAddress.mGetConverterAddressPos((int)Common.ModbusRTU.Address.RECENT_WARNING_STATE);
      // Seven warning bits, from 1 to 64, each drive one LED. For example, 0x22 lights sensor
      // short (2) and high temperature (32).
      SetLEDForWarning(data[pos + 1], 1, imgWarnHeater);
      SetLEDForWarning(data[pos + 1], 2, imgWarnSensorShort);
      SetLEDForWarning(data[pos + 1], 4, imgWarnSensorOpen);
      SetLEDForWarning(data[pos + 1], 8, imgWarnComp);
      SetLEDForWarning(data[pos + 1], 16, imgWarnLPHP);
      SetLEDForWarning(data[pos + 1], 32, imgWarnHighTemper);
      SetLEDForWarning(data[pos + 1], 64, imgWarnIndoorFanRunningTime);

      // Main screen

      /* 메인희망온도 */
      sdata = CalAddress.mGetConverterAddrToInt16(data, (int)Common.ModbusRTU.Address.RECENT_SET_MAIN_TEMPER);
      strdata = string.Format("{0:F1}℃", (double)sdata * 0.1);
      UpdateTextBlock(txtSetupTemperMainPanel, strdata);

      // The main set temperature is decoded once, and the same formatted string fills both the
      // main panel and the setup panel.
      UpdateTextBlock(txtSetupTemper, strdata);

      /* 운전모드 */
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_CONTROL2);
      // Values 0, 1 and 2 map to cooling, air blow and heating. This matches the list
      // btnSetupRunType_Click offers.
      if (udata == 0) strdata = Res2Str("cooling");
      else if (udata == 1) strdata = Res2Str("air_blow");
      else if (udata == 2) strdata = Res2Str("heating");
      UpdateTextBlock(txtSetupRunType, strdata);

      // Only in air-blow mode (1) is the set-temperature button hidden. Cooling and heating both
      // show it.
      if (udata == 1)
      {
        ShowControl(btnSetupTemper, false);
      }
      else
      {
        ShowControl(btnSetupTemper, true);
      }

      /* 히터가동 */
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_HEATER_RUN);
      if (udata == 0) strdata = "OFF";
      else if (udata == 1) strdata = "ON";
      UpdateTextBlock(txtSetupHeatingRun, strdata);

      /* 정지모드 */
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_STOP_MODE);
      if (udata == 0) strdata = "OFF";
      else if (udata == 1) strdata = "ON";
      UpdateTextBlock(txtSetupIndoorFanStopMode, strdata);

      /* 정지온도 */
      sdata = CalAddress.mGetConverterAddrToInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_STOP_TEMPER);
      UpdateTextBlock(txtSetupFanStopTemper, string.Format("{0:F1}℃", (double)sdata * 0.1));

      /* 필터교환시간 */
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_FIN_EXCHANGE_TIME);
      // A filter exchange time of 0 shows the "unused" label. This is the same 0 that
      // btnSetupFinTime_Click pairs with that label.
      if (udata == 0) strdata = Res2Str("unused");
      else strdata = string.Format("{0}{1}", udata, Res2Str("hours"));
      UpdateTextBlock(txtSetupFinTime, strdata);

      /* 자동운전 */
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_AUTO_RUN);
      if (udata == 0) strdata = "OFF";
      else if (udata == 1) strdata = "ON";
      UpdateTextBlock(txtSetupAutoRun, strdata);


      /* 가동시간 */
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_AUTO_RUN_START_TIME);
      // Start and stop hours are shown as raw register values with the hour label, with no
      // scaling.
      strdata = string.Format("{0}{1}", udata, Res2Str("hour"));
      UpdateTextBlock(txtSetupAutoRunStart, strdata);

      /* 정지시간 */
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_AUTO_RUN_STOP_TIME);
      strdata = string.Format("{0}{1}", udata, Res2Str("hour"));
      UpdateTextBlock(txtSetupAutoRunStop, strdata);

      /* 내부돌림설정 */
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_USE_INDOOR_FAN_ACCUM);
      if (udata == 0) strdata = "OFF";
      else if (udata == 1) strdata = "ON";
      UpdateTextBlock(txtSetupUseIndoorFanAccum, strdata);

      /* 배관온도 */
      udata = CalAddress.mGetConverterAddrToUInt16(data, (int)Common.ModbusRTU.Address.RECENT_OP_SETUP_USE_PIPE_TEMP);
      if (udata == 0) strdata = "OFF";
      else if (udata == 1) strdata = "ON";
      UpdateTextBlock(txtSetupPipeTemp, strdata);



      // The graph receives the two current temperatures decoded at the start of this method, not
      // the set values decoded later.
      UpdateRealtimeGraph(cur_main_temper, cur_pipe_temper);
    }



    delegate void UpdateRealtimGraphDelegate(double value1, double value2);
    private void UpdateRealtimeGraph(double value1, double value2)
    {
      // The collections behind the plot are changed on realtimePlotter's dispatcher. Because the
      // points are added later in queue order, they can lag UpdateUI slightly.
      realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
    }
    private void UpdateRealtimeGraphCall(double value1, double value2)
    {
      // One timestamp is taken for both series so their new points line up on the x axis. The
      // trimming loops below compare against DateTime.Now at each check.
      DateTime now = DateTime.Now;
      try
      {
        while (true)
        {
          // Drops points from the front while they are older than RealtimeGraphWidth minutes. For
          // example, a width of 5 keeps the last 300 seconds. The first point still in range stops
          // the loop, which relies on the oldest-first order.
          if (rtgraph_col1.Count <= 0) break;
          RealtimeGraphItem rgi = rtgraph_col1[0];

          // 그래프 표시 시간 확인
          if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
            rtgraph_col1.RemoveAt(0);
          else break;
        }

        while (true)
        {
          if (rtgraph_col2.Count <= 0) break;
          RealtimeGraphItem rgi = rtgraph_col2[0];

          // 그래프 표시 시간 확인
          if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
            rtgraph_col2.RemoveAt(0);
          else break;
        }

        // 데이터 추가
        // 갱신 시간이 최근 값보다 큰 경우에만 데이터 추가
        if (rtgraph_col1.Count > 0)
        {
          RealtimeGraphItem rgi = rtgraph_col1[rtgraph_col1.Count - 1];
          // Adds nothing unless this timestamp is later than the last temperature point. Only col1
          // is checked because both series are always appended together, and this check keeps the
          // dates strictly increasing.
          if (now <= rgi.Date) return;
        }

        rtgraph_col1.Add(new RealtimeGraphItem()
        {
          Date = now,
          Rate = value1
        });

        // Adding to col2 right after col1 keeps the two series the same length with matching
        // dates.
        rtgraph_col2.Add(new RealtimeGraphItem()
        {
          Date = now,
          Rate = value2
        });

      }
      catch (Exception e)
      {
        // Any failure during trimming or adding is logged with its stack trace and not rethrown,
        // so one bad update does not stop later ones.
        Logging.PrintLog("DV_GARTEVEX3301LEVRETROPIGSTYV101::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
      }
    }



    private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      string strrange = string.Format("{0} : 15.0~30.0℃", Res2Str("range"));
      // Passes a literal register number, the factor 10 and limits of 15.0 to 30.0, which match
      // the range text shown to the user.
      SetupControllerValue(sender, "℃", (ushort)239, 10, strrange, 15.0, 30.0);
    }

    private void btnSetupRunType_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, Res2Str("cooling"));
      items.Add(1, Res2Str("air_blow"));
      // Heating is offered only when recent_data[42] is non-zero. recent_data[42] is the same
      // entry that btnSetupHeatingRun_Click passes as the heater-run value.
      if (controller.recent_data[42] != 0)
        items.Add(2, Res2Str("heating"));
      SetupControllerListValue(sender, controller.recent_data[40], (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_CONTROL2, false, items);
    }

    private void btnSetupFinTime_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      string strrange = string.Format("{0} : 0~9{1}", Res2Str("range"), Res2Str("hours"));
      // The last argument is true when recent_data[46] is zero. That zero is the value UpdateUI
      // displays as "unused", and 0 is also the special value paired with that label here.
      SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_FIN_EXCHANGE_TIME, 1, strrange, 0, 9, false, 0, Res2Str("unused"), controller.recent_data[46] == 0);
    }

    private void btnSetupHeatingRun_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "OFF");
      items.Add(1, "ON");
      // Each OFF/ON handler follows the same pattern: it passes the current value from
      // recent_data, the setting's register address and the two-item list to
      // SetupControllerListValue.
      SetupControllerListValue(sender, controller.recent_data[42], (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_HEATER_RUN, true, items);
    }

    private void btnSetupIndoorFanStopMode_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "OFF");
      items.Add(1, "ON");
      SetupControllerListValue(sender, controller.recent_data[43], (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_STOP_MODE, true, items);
    }

    /// <summary>
    /// 전원 변경
    /// </summary>
    private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // Passes a literal register number, the current value from recent_data[34] and mask 1. Mask
      // 1 is the same power bit UpdateUI passes to SetImagePowerButton.
      SetupChangePowerValue((ushort)234, (ushort)controller.recent_data[34], 1);
    }

    /// <summary>
    /// UI 초기화
    /// </summary>
    public override void InitializeUI()
    {
      // Using value 0 with mask 0 puts the power button and every LED in their off state before
      // any data arrives. The text blocks below are cleared to empty strings.
      SetImagePowerButton(imgPower, 0, 0);

      SetLEDForSystem(0, 0, imgOutputComp);
      SetLEDForSystem(0, 0, imgOutputHeater);
      SetLEDForSystem(0, 0, imgOutputIndoorFan);
      SetLEDForSystem(0, 0, imgOutputOutdoorFan);
      SetLEDForSystem(0, 0, imgOutputWarning);
      SetLEDForSystem(0, 0, imgWarnComp);
      SetLEDForSystem(0, 0, imgWarnHeater);
      SetLEDForSystem(0, 0, imgWarnHighTemper);
      SetLEDForSystem(0, 0, imgWarnIndoorFanRunningTime);
      SetLEDForSystem(0, 0, imgWarnLPHP);
      SetLEDForSystem(0, 0, imgWarnSensorOpen);
      SetLEDForSystem(0, 0, imgWarnSensorShort);

      UpdateTextBlock(txtCurTemperMainPanel, "");
      UpdateTextBlock(txtSetupHeatingRun, "");
      UpdateTextBlock(txtSetupIndoorFanStopMode, "");
      UpdateTextBlock(txtSetupRunType, "");
      UpdateTextBlock(txtSetupTemper, "");
      UpdateTextBlock(txtSetupTemperMainPanel, "");
      UpdateTextBlock(txtTimer, "");
      UpdateTextBlock(txtSetupFinTime, "");
      UpdateTextBlock(txtSetupFanStopTemper, "");
      UpdateTextBlock(txtSetupAutoRun, "");
      UpdateTextBlock(txtSetupAutoRunStart, "");
      UpdateTextBlock(txtSetupAutoRunStop, "");
      UpdateTextBlock(txtSetupUseIndoorFanAccum, "");
    }

    /// <summary>
    /// 정지온도 설정
    /// </summary>
    private void btnSetupFanStopTemper_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      // Passes the stop-temperature register with factor 10 and limits 0 and 100, along with the
      // range text.
      ParameterSetupControllerValue(sender, "℃", (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_STOP_TEMPER, 10, string.Format("{0}{1}", Res2Str("range"), ":0.0~10.0℃"), 0, 100);
    }

    /// <summary>
    /// 자동운전 설정
    /// </summary>
    private void btnSetupAutoRun_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "OFF");
      items.Add(1, "ON");
      SetupControllerListValue(sender, controller.recent_data[47], (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_AUTO_RUN, true, items);
    }

    /// <summary>
    /// 자동운전 가동시간 설정 
    /// </summary>
    private void btnSetupAutoRunStart_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      string strrange = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour"));
      // Start and stop hours share the 0 to 23 limits with factor 1, so the value written is the
      // whole hour the user picks.
      ParameterSetupControllerValue(sender, Res2Str("hours"), (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_AUTO_RUN_START_TIME, 1, strrange, 0, 23);
    }

    /// <summary>
    /// 자동운전 정지시간 설정
    /// </summary>
    private void btnSetupAutoRunStop_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      string strrange = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour"));
      ParameterSetupControllerValue(sender, Res2Str("hours"), (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_AUTO_RUN_STOP_TIME, 1, strrange, 0, 23);
    }

    /// <summary>
    /// 내부돌림설정 설정
    /// </summary>
    private void btnSetupUseIndoorFanAccum_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "OFF");
      items.Add(1, "ON");
      // Same OFF/ON pattern, with the current value taken from recent_data[50].
      SetupControllerListValue(sender, controller.recent_data[50], (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_USE_INDOOR_FAN_ACCUM, true, items);
    }

    /// <summary>
    /// 배관온도 설정
    /// </summary>
    private void btnSetupPipeTemp_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "OFF");
      items.Add(1, "ON");
      // Same OFF/ON pattern, with the current value taken from recent_data[51].
      SetupControllerListValue(sender, controller.recent_data[51], (ushort)Common.ModbusRTU.Address.RECENT_OP_SETUP_USE_PIPE_TEMP, true, items);
    }
  }
}
