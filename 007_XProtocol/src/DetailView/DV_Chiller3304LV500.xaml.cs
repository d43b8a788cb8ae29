/*
 * Turns raw register data from one chiller controller into a detail screen and sends edited
 * settings back. UpdateUI decodes registers 200 through 217 from a byte buffer into temperatures,
 * delays, ON/OFF flags, LEDs and animations, and feeds the current temperature into a live graph.
 * Graph updates are posted to the plotter's dispatcher, where old points are trimmed and the new
 * point is appended to the collection that Init bound to the plotter. The click handlers write
 * back to the same register addresses that UpdateUI reads (0xC8 is 200, 0xD6 is 214), using the
 * controller's recent_data for current values.
 */
using Facilities;

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Util;


namespace XProtocol.DetailView
{
  /// <summary>
  /// DV_Chiller3304LV500.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class DV_Chiller3304LV500 : BaseDetailView
  {
    /// <summary>
    /// Points for the current-temperature line; the plotter reads this collection through the data
    /// source built in Init, and it is changed only in Init and UpdateRealtimeGraphCall.
    /// </summary>
    private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

    /// <summary>
    /// Leaves controller unset, so the setup handlers that read controller.recent_data need the
    /// other constructor.
    /// </summary>
    public DV_Chiller3304LV500()
    {
      InitializeComponent();

      Init();
    }

    public DV_Chiller3304LV500(Common.Controller ctrl, string controllerName)
    {
      InitializeComponent();

      controller = ctrl;
      UpdateTextBlock(txtDetailController, controllerName);

      Init();
    }

    private void Init()
    {
      Color[] line_colors = new Color[]{ Color.FromRgb(0xFF, 0xA1, 0x00) };

      rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
      // Adds a single line two units wide, in the one colour from line_colors, labelled with the
      // "temper" resource string.
      this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), line_colors[0], 2, Res2Str("temper"));

      this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
    }

    protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
    {
      Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> rateSource = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
      // X comes from dateAxis converting each item's timestamp to a double, so points are placed
      // on the date axis; Y is the stored Rate.
      rateSource.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
      rateSource.SetYMapping(ci => ci.Rate);

      return rateSource;
    }

    public override void UpdateUI(byte[] data)
    {
      // A null or empty buffer leaves every field as it was, with no partial update.
      if (data == null)
        return;

      if (data.Length == 0)
        return;

      byte[] tmp = new byte[2];
      double temper = 0;
      int temp;
      string strTemper = string.Empty;

      // 설정 온도
      temp = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
      // Temperatures are signed tenths of a degree: raw 235 shows as 23.5℃ and raw -50 as -5.0℃.
      temper = ((double)temp * 0.1);
      UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", temper));

      // 설정 온도 차이
      temp = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
      temper = ((double)temp * 0.1);
      UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", temper));

      // 압축 지연 시간
      temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 202);
      // Zero is shown as the "unused" text rather than 0 seconds; raw 30 shows as "30" followed by
      // the "sec" string.
      if (temp == 0)
        UpdateTextBlock(txtSetupCompDelay, Res2Str("unused"));
      else
        UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", temp, Res2Str("sec")));

      // Pump Down 시간
      temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 203);
      if (temp == 0)
        UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
      else
        UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", temp, Res2Str("sec")));

      // 센서 설정 편차
      temp = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204);
      // Read as a signed byte, so the offset can be negative; raw -15 shows as -1.5℃.
      temper = ((double)temp * 0.1);
      UpdateTextBlock(txtSetupSensorDev, string.Format("{0:F1}℃", temper));

      // 정전 복구 시간
      temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 205);
      if (temp == 0)
        UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
      else
        UpdateTextBlock(txtSetupOutageRecovery, string.Format("{0}{1}", temp, Res2Str("sec")));

      // 정지지연 시간
      temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 206);
      if (temp == 0)
        UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
      else
        UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", temp, Res2Str("sec")));

      // 복귀지연 시간
      temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 207);
      if (temp == 0)
        UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
      else
        UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", temp, Res2Str("sec")));
      
      // Register 208 is bit-packed: the byte after its position holds four flags, bits 0x01 to
      // 0x08, each shown as ON or OFF.
      int index = CalAddress.mGetConverterAddressPos(208) + 1;
      // CP CODE 설정
      // Water Circulation
      UpdateTextBlock(txtCPWaterCirculation, (data[index] & 0x01) > 0 ? "ON" : "OFF");

      // Comp.
      UpdateTextBlock(txtCPComp, (data[index] & 0x02) > 0 ? "ON" : "OFF");

      // Pump
      UpdateTextBlock(txtCPPump, (data[index] & 0x04) > 0 ? "ON" : "OFF");

      // Remote STOP
      UpdateTextBlock(txtCPRM, (data[index] & 0x08) > 0 ? "ON" : "OFF");

      // 동결방지 OPTION
      temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 209);
      // Only 0 and 1 have labels; any other value leaves the previous text on screen.
      if (temp == 0)
      {
        UpdateTextBlock(txtSetupFreezeWarmupSelection, "운전");
      }
      else if (temp == 1)
      {
        UpdateTextBlock(txtSetupFreezeWarmupSelection, "상시");
      }

      // 동결방지 설정
      temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 210);
      // Any non-zero value counts as enabled.
      if (temp == 0)
      {
        UpdateTextBlock(txtSetupFreezePrevention, "사용안함");
      }
      else
      {
        UpdateTextBlock(txtSetupFreezePrevention, "사용함");
      }

      // 동결방지가동 설정
      temp = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
      temper = ((double)temp * 0.1);
      UpdateTextBlock(txtSetupFreezeRuning, string.Format("{0:F1}℃", temper));

      // 동결방지정지 설정
      temp = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
      temper = ((double)temp * 0.1);
      UpdateTextBlock(txtSetupFreezeStop, string.Format("{0:F1}℃", temper));

      // POWER
      index = CalAddress.mGetConverterAddressPos(214);
      // Register 214's flag byte drives the power button from bit 0x01 and the running-status LEDs
      // from bits 0x02 to 0x80; bit 0x20 is not read here.
      SetImagePowerButton(imgPower, data[index + 1], 0x01);

      // 가동현황
      SetLEDForSystem(data[index + 1], 0x02, imgSystemPump);
      SetLEDForSystem(data[index + 1], 0x04, imgSystemComp);
      SetLEDForSystem(data[index + 1], 0x08, imgSystemSol);
      SetLEDForSystem(data[index + 1], 0x10, imgSystemHeater);
      SetLEDForSystem(data[index + 1], 0x40, imgSystemFreezePump);
      SetLEDForSystem(data[index + 1], 0x80, imgSystemRemoteStop);

      // Each animation follows one status bit.
      if ((data[index + 1] & 0x02) > 0)
        UpdateAnimation(ani, "CirculatingPump", true);
      else
        UpdateAnimation(ani, "CirculatingPump", false);

      if ((data[index + 1] & 0x04) > 0)
        UpdateAnimation(ani, "Compressor", true);
      else
        UpdateAnimation(ani, "Compressor", false);

      if ((data[index + 1] & 0x08) > 0)
        UpdateAnimation(ani, "SolenoidValve", true);
      else
        UpdateAnimation(ani, "SolenoidValve", false);

      // The pipe and water animations reuse the pump, compressor and solenoid bits, so each runs
      // together with its matching component: 0x02 with the circulating pump, 0x04 with the
      // compressor, 0x08 with the solenoid valve.
      if ((data[index + 1] & 0x02) > 0)
        UpdateAnimation(ani, "CoolingWaterPipe", true);
      else
        UpdateAnimation(ani, "CoolingWaterPipe", false);

      if ((data[index + 1] & 0x04) > 0)
        UpdateAnimation(ani, "RefrigerantPipe", true);
      else
        UpdateAnimation(ani, "RefrigerantPipe", false);

      if ((data[index + 1] & 0x08) > 0)
        UpdateAnimation(ani, "Water", true);
      else
        UpdateAnimation(ani, "Water", false);

      if ((data[index + 1] & 0x10) > 0)
        UpdateAnimation(ani, "Heater", true);
      else
        UpdateAnimation(ani, "Heater", false);

      // 경고
      index = CalAddress.mGetConverterAddressPos(215);
      // Warning LEDs use the four low bits of register 215's flag byte.
      SetLEDForWarning(data[index + 1], 0x01, imgWarnPump);
      SetLEDForWarning(data[index + 1], 0x02, imgWarnComp);
      SetLEDForWarning(data[index + 1], 0x04, imgWarnWaterFlow);
      SetLEDForWarning(data[index + 1], 0x08, imgWarnSensor);

      temp = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
      // The current temperature is scaled once and used both for the text and for the graph point.
      double fvalue_graph1 = (double)temp * 0.1;
      temper = (double)fvalue_graph1;
      UpdateTextBlock(curTemper, string.Format("{0:F1}℃", temper));

      index = CalAddress.mGetConverterAddressPos(217);
      // Register 217's flag byte holds the four input states, bits 0x01 to 0x08.
      SetLEDForSystem(data[index + 1], 0x01, imgInputWaterFlow);
      SetLEDForSystem(data[index + 1], 0x02, imgInputComp);
      SetLEDForSystem(data[index + 1], 0x04, imgInputPump);
      SetLEDForSystem(data[index + 1], 0x08, imgInputRemote);

      #region #1 현재온도 그래프
      UpdateRealtimeGraph(fvalue_graph1);
      #endregion
    }

    private delegate void UpdateRealtimGraphDelegate(double value1);
    private void UpdateRealtimeGraph(double value1)
    {
      // UpdateUI may be called off the UI thread, so the graph change is queued on the plotter's
      // dispatcher; BeginInvoke returns at once and the point is added later.
      realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, });
    }

    private void UpdateRealtimeGraphCall(double value1)
    {
      // The timestamp is taken once, so the age check and the new point use the same time even if
      // trimming takes a while.
      DateTime temp = DateTime.Now;
      try
      {
        // Removes points from the front while the oldest is older than RealtimeGraphWidth minutes;
        // with a width of 10, anything over 600 seconds old is dropped. The loop stops at the
        // first point still in range because points are added in time order.
        while (true)
        {
          if (rtgraph_col1.Count > 0)
          {
            RealtimeGraphItem rg_first = rtgraph_col1[0];
            if ((DateTime.Now - rg_first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
            {
              rtgraph_col1.RemoveAt(0);
            }
            else
              break;
          }
          else
            break;
        }

        if (rtgraph_col1.Count > 0)
        {
          RealtimeGraphItem rg_last = rtgraph_col1[rtgraph_col1.Count - 1];
          // A point not newer than the last one is dropped, so X values only ever increase, even
          // when two updates share the same clock reading.
          if (temp <= rg_last.Date)
            return;
        }

        rtgraph_col1.Add(new RealtimeGraphItem() { Date = temp, Rate = value1 });
      }
      catch (Exception ex)
      {
        // Errors are logged and swallowed, so a failed graph update never reaches the dispatcher.
        Util.Logging.PrintLog("DV_Chiller3301LV33::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
      }
    }

    #region # 설정 기능
    private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : -50.0~75.0℃", Res2Str("range"));
      // Writes register 0xC8 (200). The factor 10.0 matches the 0.1 scale used when reading, and
      // -50.0 to 75.0 are the allowed bounds in ℃.
      SetupControllerValue(sender, "℃", 0xC8, 10.0, msg, -50.0, 75.0);
    }

    private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : 0.2~9.9℃", Res2Str("range"));
      // Register 0xC9 (201), with the same scale.
      SetupControllerValue(sender, "℃", 0xC9, 10.0, msg, 0.2, 9.9);
    }

    private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
      // Register 0xCA (202). recent_data is indexed by address minus 200 in each handler here, so
      // recent_data[2] is the current delay, and a zero there matches the "unused" display in
      // UpdateUI. The arguments true, 0.0 and "unused" go with that case.
      SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xCA, 1.0, msg, 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[2] == 0);
    }

    private void btnSetupPumpDown_Click_1(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
      // Register 0xCB (203); recent_data[3] holds its current value.
      SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xCB, 1.0, msg, 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[3] == 0);
    }

    private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
      // The bounds are given in ℃, as shown in the message; -9.9 and 9.9 are written as raw
      // tenths -99 and 99.
      ParameterSetupControllerValue(sender, "℃", 0xCC, 10.0, msg, -9.9, 9.9);
    }

    private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
      // Register 0xCD (205), checked through recent_data[5].
      SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xCD, 1.0, msg, 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[5] == 0);
    }

    private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
      // Register 0xCE (206), checked through recent_data[6].
      SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xCE, 1.0, msg, 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[6] == 0);
    }

    private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
      // Register 0xCF (207), checked through recent_data[7].
      SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xCF, 1.0, msg, 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[7] == 0);
    }

    private void btnSetupFreezeMode_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
      // Values 0 and 1 match the two labels UpdateUI shows for register 209.
      items.Add(0, "운전");
      items.Add(1, "상시");

      // Register 0xD1 (209); recent_data[9] gives the current choice.
      SetupControllerListValue(sender, controller.recent_data[9], 0xD1, true, items);
    }

    private void btnSetupFreezePrevention_Click(object sender, RoutedEventArgs e)
    {
      SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
      items.Add(0, "사용안함");
      items.Add(1, "사용함");

      // Register 0xD2 (210), from recent_data[10]. Unlike the freeze-mode handler, this passes
      // false as the fourth argument.
      SetupControllerListValue(sender, controller.recent_data[10], 0xD2, false, items);
    }

    private void btnFreezeRun_Click(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
      // Registers 0xD3 (211) and 0xD4 (212) hold signed tenths, like the other temperatures.
      SetupControllerValue(sender, "℃", 0xD3, 10.0, msg, -20.0, 20.0);
    }

    private void btnFreezeStop_Click(object sender, RoutedEventArgs e)
    {
      string msg = string.Format("{0} : 0.0~50.0℃", Res2Str("range"));
      SetupControllerValue(sender, "℃", 0xD4, 10.0, msg, 0.0, 50.0);
    }

    private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
    {
      // Without a controller there is no current power value to read, so this reports an error and
      // stops.
      if (controller == null)
      {
        System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }

      // Passes the current value of register 0xD6 (214) with mask 0x0001, the same bit UpdateUI
      // reads for the power button.
      SetupChangePowerValue(0xD6, (ushort)controller.recent_data[14], 0x0001);
    }
    #endregion

    /// <summary>
    /// Resets the screen to a blank, all-off state: animations stop, every LED is driven with value
    /// 0 and mask 0, and every text field is cleared. The graph collection is not cleared.
    /// </summary>
    public override void InitializeUI()
    {
      RunAnimation(ani, false);

      SetImagePowerButton(imgPower, 0, 0x00);

      SetLEDForSystem(0, 0, imgSystemPump);
      SetLEDForSystem(0, 0, imgSystemComp);
      SetLEDForSystem(0, 0, imgSystemSol);
      SetLEDForSystem(0, 0, imgSystemHeater);
      SetLEDForSystem(0, 0, imgSystemFreezePump);
      SetLEDForSystem(0, 0, imgSystemRemoteStop);

      SetLEDForSystem(0, 0, imgWarnPump);
      SetLEDForSystem(0, 0, imgWarnComp);
      SetLEDForSystem(0, 0, imgWarnWaterFlow);
      SetLEDForSystem(0, 0, imgWarnSensor);

      SetLEDForSystem(0, 0, imgInputWaterFlow);
      SetLEDForSystem(0, 0, imgInputComp);
      SetLEDForSystem(0, 0, imgInputPump);
      SetLEDForSystem(0, 0, imgInputRemote);

      UpdateTextBlock(curTemper, "");
      UpdateTextBlock(txtSetupTemper, "");
      UpdateTextBlock(txtSetupTemperDev, "");
      UpdateTextBlock(txtSetupCompDelay, "");
      UpdateTextBlock(txtSetupPumpDown, "");
      UpdateTextBlock(txtSetupSensorDev, "");
      UpdateTextBlock(txtSetupOutageRecovery, "");
      UpdateTextBlock(txtSetupStopDelay, "");
      UpdateTextBlock(txtSetupCoolingDelay, "");

      UpdateTextBlock(txtSetupFreezeWarmupSelection, "");
      UpdateTextBlock(txtSetupFreezePrevention, "");
      UpdateTextBlock(txtSetupFreezeRuning, "");
      UpdateTextBlock(txtSetupFreezeStop, "");

      UpdateTextBlock(txtCPWaterCirculation, "");
      UpdateTextBlock(txtCPComp, "");
      UpdateTextBlock(txtCPPump, "");
      UpdateTextBlock(txtCPRM, "");
    }
  }
}
