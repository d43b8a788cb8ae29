/*
 * Shows the live state and settings of one tank controller and lets the user change those
 * settings. UpdateUI takes the controller's raw register block and decodes fixed byte offsets into
 * text, contact types and LED states. It also passes the monitored temperature to a rolling time
 * graph, which is updated on the plotter's dispatcher. Click handlers pass a label, the current
 * text, a register number, a scale and a range to helper methods of BaseDetailView; where a
 * handler needs the current raw value, it reads controller.recent_data at index register minus
 * 200. InitializeUI blanks every text block and LED, while Init, called by both constructors after
 * InitializeComponent, builds the graph series once.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Util;

namespace XProtocol.DetailView
{
  //UC-DWTANK controller V1.10 Protocol(2015.10.29)
  public partial class DV_UCDWTankControlV110 : BaseDetailView
  {
    private delegate void ResizeMainValuePanelDelegate(bool bShow);
    /// <summary>
    /// Used by UpdateRealtimeGraph to post UpdateRealtimeGraphCall onto the plotter's dispatcher.
    /// </summary>
    private delegate void UpdateRealtimGraphDelegate(double value);
    private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
    private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);

    #region Variable & Constructor
    /// <summary>
    /// Points of the single temperature series, oldest first. Init creates the collection and binds
    /// it to the plot; after that, only UpdateRealtimeGraphCall changes it, on the plotter's
    /// dispatcher.
    /// </summary>
    private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

    /// <summary>
    /// Builds the view without assigning controller; imgPower_MouseUp checks for that case and
    /// shows an error.
    /// </summary>
    public DV_UCDWTankControlV110()
    {
      InitializeComponent();
      Init();
    }

    /// <summary>
    /// Stores the controller before Init and writes the given name into the header text block.
    /// </summary>
    public DV_UCDWTankControlV110( Controller ctrl, string controllerName)
    {
      InitializeComponent();

      controller = ctrl;
      UpdateTextBlock( txtDetailController, controllerName);

      Init();
    }

    /// <summary>
    /// Creates the one-series graph. An empty collection is wrapped as a data source and added as
    /// an orange line of thickness 2, labelled with the localized temperature string, and the
    /// legend is moved to the right. It must run after InitializeComponent because realtimePlotter
    /// has to exist.
    /// </summary>
    private void Init()
    {
      Color[] colors = new Color[1] { Color.FromRgb(255, 161, 0) };

      rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
      realtimePlotter.AddLineGraph( CreateRealtimeGraphDataSource( rtgraph_col1), colors[0], 2, Res2Str( "temper"));
      realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
    }

    /// <summary>
    /// Maps each item's Date through dateAxis to an X double and its Rate to Y. The source reads
    /// the collection passed in, so items that UpdateRealtimeGraphCall later adds or removes change
    /// what is plotted.
    /// </summary>
    protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource( ObservableCollection<RealtimeGraphItem> rates)
    {
      EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>( rates);
      source.SetXMapping( ci => dateAxis.ConvertToDouble( ci.Date));
      source.SetYMapping( ci => ci.Rate);
      return source;
    }
    #endregion

    #region Override Method
    /// <summary>
    /// Decodes one register block. Each 16-bit field has its low byte at the offset named in the
    /// comment and its high byte one before it. The two bytes are swapped into tempValue so that
    /// BitConverter, on a little-endian host, yields the big-endian value. The highest index read
    /// is 126, so the array must hold at least 127 bytes; null or empty input is ignored.
    /// </summary>
    public override void UpdateUI( byte[] data)
    {
      if (data == null) return;
      if (data.Length == 0) return;

      byte[] tempValue = new byte[2];
      short sValue;
      ushort usValue;
      double dValue;
      string strText = "";

      // addr holds the byte offset of the current field's low byte. It is set outright where the
      // layout has a gap and advanced by 2 to reach the next word.
      UInt16 addr = 0;
      //온도설정값(0x0006)
      addr = 6;
      // Example: data[5]=0x00 and data[6]=0xFA give 250, shown as 25.0℃; data[5]=0xFF and
      // data[6]=0x38 give -200, shown as -20.0℃. The signed read is what keeps negative setpoints.
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      sValue = BitConverter.ToInt16( tempValue, 0);
      dValue = sValue * 0.1;
      strText = dValue.ToString() + "℃";
      UpdateTextBlock( txtSetupTemper, strText);
      addr += 2;

      //난방편차(0x0008)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      sValue = BitConverter.ToInt16( tempValue, 0);
      dValue = sValue * 0.1;
      strText = dValue.ToString() + "℃";
      UpdateTextBlock( txtSetupHeatingTolerance, strText);
      addr += 2;

      //난방지연(0x000A)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      // Heating delay is unsigned and unscaled, so the raw count is shown as seconds. addr is not
      // advanced afterwards because the next field is set directly at 24.
      usValue = BitConverter.ToUInt16( tempValue, 0);
      strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupHeatingDelay, strText);

      //온도보정(0x0018)
      addr = 24;
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      sValue = BitConverter.ToInt16( tempValue, 0);
      dValue = sValue * 0.1;
      strText = dValue.ToString() + "℃";
      UpdateTextBlock( txtSetupTemperCal, strText);

      //정전복귀(0x0024)
      addr = 36;
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      // Zero is shown as the localized unused label instead of 0 seconds. The same rule holds for
      // the stop delay and for every input detection time below.
      if (usValue == 0) strText = Res2Str( "unused"); 
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupPowerCutReturn, strText);
      addr += 2;

      //정지지연(0x0026)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupStopDelay, strText);
      addr += 2;

      //접점 A/B 설정(0x0028)
      UpdateTextBlock( txtPumpContact, ((data[addr] & 0x01) == 0) ? "N.O" : "N.C" );
      UpdateTextBlock( txtWaterFlowContact, ((data[addr] & 0x02) == 0) ? "N.O" : "N.C" );
      UpdateTextBlock( txtPumpRunContact, ((data[addr] & 0x04) == 0) ? "N.O" : "N.C" );
      UpdateTextBlock( txtHeaterContact, ((data[addr] & 0x08) == 0) ? "N.O" : "N.C" );
      UpdateTextBlock( txtRemoteContact, ((data[addr] & 0x10) == 0) ? "N.O" : "N.C" );
      UpdateTextBlock( txtPump2Contact, ((data[addr] & 0x20) == 0) ? "N.O" : "N.C" );
      UpdateTextBlock( txtWaterFlow2Contact, ((data[addr] & 0x40) == 0) ? "N.O" : "N.C" );
      UpdateTextBlock( txtPump2RunContact, ((data[addr] & 0x80) == 0) ? "N.O" : "N.C" );
      // Steps to offset 42 (0x2A), the first of eight detection-time words laid out back to back
      // up to 0x38.
      addr += 2;

      //각 입력검출시간 설정(0x002A~0x0038)
      //펌프입력시간(0x002A)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupAlarmPump, strText);
      addr += 2;

      //물흐름입력시간(0x002C)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupAlarmWaterFlow, strText);
      addr += 2;

      //펌프기동입력시간(0x002E)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupAlarmPumpRun, strText);
      addr += 2;

      //히터입력시간(0x0030)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupAlarmHeater, strText);
      addr += 2;

      //리모트입력시간(0x0032)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupAlarmRemote, strText);
      addr += 2;

      //펌프2입력시간(0x0034)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupAlarmPump2, strText);
      addr += 2;

      //물흐름2입력시간(0x0036)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupAlarmWaterFlow2, strText);
      addr += 2;

      //펌프2기동입력시간(0x0038)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "sec");
      UpdateTextBlock( txtSetupAlarmPump2Run, strText);

      //센서 감도 설정(003C)
      addr = 60;
      // Sensitivity is a single byte code: 0, 1 or 2 map to the labels 32회, 64회 and 128회.
      // btnSetupSensorSensitivity_Click offers the same three codes.
      if (data[addr] == 0) strText = "32회";
      else if (data[addr] == 1) strText = "64회";
      else if (data[addr] == 2) strText = "128회";
      UpdateTextBlock( txtSetupSensorSensitivity, strText);
      addr += 2;

      //펌프운전시간(003E)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      // Run-time counters are unsigned whole hours, so each reaches at most 65535. Five
      // consecutive words run from 0x3E to 0x46, and pump 2 sits apart at 0x4A.
      usValue = BitConverter.ToUInt16( tempValue, 0);
      strText = usValue.ToString() + Res2Str( "hours");
      UpdateTextBlock( txtPumpAccumTime, strText);
      addr += 2;

      //히터1운전시간(0x0040)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      strText = usValue.ToString() + Res2Str( "hours");
      UpdateTextBlock( txtHeater1AccumTime, strText);
      addr += 2;

      //히터2운전시간(0x0042)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      strText = usValue.ToString() + Res2Str( "hours");
      UpdateTextBlock( txtHeater2AccumTime, strText);
      addr += 2;

      //히터3운전시간(0x0044)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      strText = usValue.ToString() + Res2Str( "hours");
      UpdateTextBlock( txtHeater3AccumTime, strText);
      addr += 2;

      //히터4운전시간(0x0046)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      strText = usValue.ToString() + Res2Str( "hours");
      UpdateTextBlock( txtHeater4AccumTime, strText);

      //펌프2운전시간(0x004A)
      addr = 74;
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      usValue = BitConverter.ToUInt16( tempValue, 0);
      strText = usValue.ToString() + Res2Str( "hours");
      UpdateTextBlock( txtPump2AccumTime, strText);

      //방식설정(004E)
      addr = 78;
      // A switching-mode byte of 0 shows the sequential label and 1 the run-time label, the two
      // choices btnSetupHeatingSwitching_Click offers.
      if (data[addr] == 0) strText = Res2Str( "sequencial");
      else if (data[addr] == 1) strText = Res2Str( "runtime");
      UpdateTextBlock( txtSetupHeatingSwitching, strText);
      addr += 2;

      //자동난방설정(0050)
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      // Zero shows unused; any other value is shown as that number followed by the step label,
      // matching codes 1 to 4 in the heating-step list.
      usValue = BitConverter.ToUInt16( tempValue, 0);
      if (usValue == 0) strText = Res2Str( "unused");
      else strText = usValue.ToString() + Res2Str( "step");
      UpdateTextBlock( txtSetupHeatingStep, strText);

      //시스템상태 램프(0x0066)
      addr = 102;
      // The whole status byte goes to SetImagePowerButton with mask 1, the same mask
      // imgPower_MouseUp passes when toggling power. Bits 5 and 6 drive the two pump lamps.
      SetImagePowerButton( imgPower, data[addr], 1);
      SetLEDForSystem( data[addr], (byte)(1 << 5), imgSystemPump);
      SetLEDForSystem( data[addr], (byte)(1 << 6), imgSystemPump2);

      //경고상태 램프(0x0068)
      addr += 2;
      // Warning flags span both bytes of the word ending at 104. Temperature sensor, pump and
      // water circulation are bits 4, 6 and 7 of byte 104; heater, pump 2 and circulation 2 are
      // bits 0 to 2 of byte 103.
      SetLEDForWarning( data[addr], (byte)(1 << 4), imgWarnTemperSensor);
      SetLEDForWarning( data[addr], (byte)(1 << 6), imgWarnPump);
      SetLEDForWarning( data[addr], (byte)(1 << 7), imgWarnWaterCirculation);
      SetLEDForWarning( data[addr - 1], (byte)(1 << 0), imgWarnHeater);
      SetLEDForWarning( data[addr - 1], (byte)(1 << 1), imgWarnPump2);
      SetLEDForWarning( data[addr - 1], (byte)(1 << 2), imgWarnWaterCirculation2);

      //출력상태 램프(0x006C)
      addr = 108;
      // Output bits 0 to 4 drive the pump and heaters 1 to 4, bit 6 drives pump 2, and bit 5 is
      // not displayed.
      SetLEDForSystem( data[addr], (byte)(1 << 0), imgOutputPump);
      SetLEDForSystem( data[addr], (byte)(1 << 1), imgOutputHeater1);
      SetLEDForSystem( data[addr], (byte)(1 << 2), imgOutputHeater2);
      SetLEDForSystem( data[addr], (byte)(1 << 3), imgOutputHeater3);
      SetLEDForSystem( data[addr], (byte)(1 << 4), imgOutputHeater4);
      SetLEDForSystem( data[addr], (byte)(1 << 6), imgOutputPump2);

      //감시온도 표시(0x007E)
      addr = 126;
      // The monitored temperature is decoded like the setpoint (signed, tenths of a degree). It is
      // the only value sent to the graph, so the graph gains at most one point per UpdateUI call.
      tempValue[0] = data[addr];
      tempValue[1] = data[addr - 1];
      sValue = BitConverter.ToInt16( tempValue, 0);
      dValue = sValue * 0.1;
      strText = dValue.ToString() + "℃";
      UpdateTextBlock( curTemper, strText);
      UpdateRealtimeGraph( dValue);
    }

    private void UpdateRealtimeGraph( double value)
    {
      // BeginInvoke queues the update on the plotter's dispatcher and returns at once. The bound
      // collection is therefore changed on that thread, and UpdateUI does not wait for it.
      realtimePlotter.Dispatcher.BeginInvoke( new UpdateRealtimGraphDelegate( UpdateRealtimeGraphCall), value);
    }

    /// <summary>
    /// Keeps a sliding window of points. RealtimeGraphWidth is multiplied by 60 and compared with
    /// seconds, so it is in minutes: with a width of 10, points older than 600 s are dropped from
    /// the front. Points are appended in time order, so pruning can stop at the first one still
    /// inside the window.
    /// </summary>
    private void UpdateRealtimeGraphCall( double value)
    {
      DateTime now = DateTime.Now;

      try
      {
        RealtimeGraphItem item;

        while (rtgraph_col1.Count > 0)
        {
          item = rtgraph_col1[0];
          if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
            rtgraph_col1.RemoveAt( 0);
          else
            break;
        }

        // A new point is added only if its time is later than the last point's. This keeps X
        // values strictly increasing, and a call that lands on the same or an earlier clock
        // reading is dropped.
        if (rtgraph_col1.Count > 0)
        {
          item = rtgraph_col1[rtgraph_col1.Count - 1];
          if (now <= item.Date) return;
        }

        item = new RealtimeGraphItem();
        item.Date = now;
        item.Rate = value;
        rtgraph_col1.Add( item);
      }
      catch (Exception ex)
      {
        // Any failure is logged with its stack trace and not rethrown.
        Logging.PrintLog( "DV_UCDWTankControlV101::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
      }
    }
    #endregion

    #region Event Handler
    private void btnSetupTemper_Click( object sender, RoutedEventArgs e)
    {
      // Register 201 uses scale 10.0, mirroring the ×0.1 that UpdateUI applies when displaying.
      // The range -20.0 to 80.0℃ is passed both as hint text and as numeric bounds.
      SetupControllerValue( Res2Str( "set_temp"), txtSetupTemper.Text, "℃", (ushort)201, 10.0, "범위:-20.0~80.0℃", -20d, 80d);
    }
    
    private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue( Res2Str( "heating_dev"), txtSetupHeatingTolerance.Text, "℃", (ushort)202, 10.0, "범위:0.2~9.9℃", 0.2, 9.9);
    }

    private void btnSetupPowerCutReturn_Click( object sender, RoutedEventArgs e)
    {
      // The arguments true, 0 and the unused label pair raw 0 with the text UpdateUI shows for it.
      // The last argument is whether recent_data[16] (216 minus 200) is currently zero. The other
      // handlers of this kind follow the same pattern with registers 217 and 219 to 226.
      SetupControllerValue_SingleMatchedValue( Res2Str( "outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str( "sec"),
        (ushort)216, 1d, "범위:1~250초", 1d, 250d,
        true, 0, Res2Str( "unused"), controller.recent_data[16] == 0);
    }

    private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue( Res2Str( "stop_delay"), txtSetupStopDelay.Text, Res2Str( "sec"), (ushort)217, 1d
        , "범위:1~250초", 1d, 250d, true, 0, Res2Str( "unused"), controller.recent_data[17] == 0);
    }

    /// <summary>
    /// Calibration and heating delay go through ParameterSetupControllerValue, which receives the
    /// controller explicitly, unlike the SetupControllerValue calls above.
    /// </summary>
    private void btnSetupTemperCal_Click( object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue( controller, Res2Str( "temper_cal"), txtSetupTemperCal.Text, "℃", (ushort)210, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
    }

    private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue( controller, "난방지연", txtSetupHeatingDelay.Text, Res2Str( "sec"), (ushort)203, 1.0, "범위:1~240초", 1d, 240d);
    }

    private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
    {
      // The list keys are the raw codes written to register 228; the current code is read from
      // recent_data[28].
      XProtocol.SetupWindows.ListValueItems rebootingOptions = new XProtocol.SetupWindows.ListValueItems();
      rebootingOptions.Add( 0, "32회");
      rebootingOptions.Add( 1, "64회");
      rebootingOptions.Add( 2, "128회");

      SetupControllerListValue( "센서감도", controller.recent_data[28], (ushort)228, true, rebootingOptions);
    }

    private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
    {
      // Codes 0 to 4, where 0 is labelled unused; the list is written to register 238, and the
      // current value comes from recent_data[38].
      XProtocol.SetupWindows.ListValueItems rebootingOptions = new XProtocol.SetupWindows.ListValueItems();
      rebootingOptions.Add( 0, Res2Str( "unused"));
      rebootingOptions.Add( 1, Res2Str( "step1"));
      rebootingOptions.Add( 2, Res2Str( "step2"));
      rebootingOptions.Add( 3, Res2Str( "step3"));
      rebootingOptions.Add( 4, Res2Str( "step4"));

      SetupControllerListValue( Res2Str( "heating_step"), controller.recent_data[38], (ushort)238, true, rebootingOptions);
    }

    private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
    {
      // Codes 0 and 1 are written to register 237; the current value comes from recent_data[37].
      XProtocol.SetupWindows.ListValueItems rebootingOptions = new XProtocol.SetupWindows.ListValueItems();
      rebootingOptions.Add( 0, Res2Str( "sequencial"));
      rebootingOptions.Add( 1, Res2Str( "runtime"));

      SetupControllerListValue( Res2Str( "heating_shift"), controller.recent_data[37], (ushort)237, true, rebootingOptions);
    }

    private void btnSetupAlarmPump_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue( "펌프입력시간", txtSetupAlarmPump.Text, Res2Str( "sec"),
        (ushort)219, 1d, "범위:1~250초", 1d, 250d,
        true, 0, Res2Str( "unused"), controller.recent_data[19] == 0);
    }

    private void btnSetupAlarmWaterFlow_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue( "물흐름입력시간", txtSetupAlarmWaterFlow.Text, Res2Str( "sec"),
        (ushort)220, 1d, "범위:1~250초", 1d, 250d,
        true, 0, Res2Str( "unused"), controller.recent_data[20] == 0);
    }

    private void btnSetupAlarmPumpRun_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue( "펌프기동입력시간", txtSetupAlarmPumpRun.Text, Res2Str( "sec"),
        (ushort)221, 1d, "범위:1~250초", 1d, 250d,
        true, 0, Res2Str( "unused"), controller.recent_data[21] == 0);
    }

    private void btnSetupAlarmHeater_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue( "히터입력시간", txtSetupAlarmHeater.Text, Res2Str( "sec"),
        (ushort)222, 1d, "범위:1~250초", 1d, 250d,
        true, 0, Res2Str( "unused"), controller.recent_data[22] == 0);
    }

    private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue( "리모트입력시간", txtSetupAlarmRemote.Text, Res2Str( "sec"),
        (ushort)223, 1d, "범위:1~250초", 1d, 250d,
        true, 0, Res2Str( "unused"), controller.recent_data[23] == 0);
    }

    private void btnSetupAlarmPump2_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue( "펌프2입력시간", txtSetupAlarmPump2.Text, Res2Str( "sec"),
        (ushort)224, 1d, "범위:1~250초", 1d, 250d,
        true, 0, Res2Str( "unused"), controller.recent_data[24] == 0);
    }

    private void btnSetupAlarmWaterFlow2_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue( "물흐름2입력시간", txtSetupAlarmWaterFlow2.Text, Res2Str( "sec"),
        (ushort)225, 1d, "범위:1~250초", 1d, 250d,
        true, 0, Res2Str( "unused"), controller.recent_data[25] == 0);
    }

    private void btnSetupAlarmPump2Run_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue( "펌프2기동입력시간", txtSetupAlarmPump2Run.Text, Res2Str( "sec"),
        (ushort)226, 1d, "범위:1~250초", 1d, 250d,
        true, 0, Res2Str( "unused"), controller.recent_data[26] == 0);
    }

    private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // Without a controller there is no recent_data to read, so the user gets an error box and
      // nothing is sent.
      if (controller == null)
      {
        MessageBox.Show( Res2Str( "control_invalid_controller"), Res2Str( "error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      
      // Register 249, with its current value from recent_data[49] and mask 1, the same mask
      // UpdateUI passes to SetImagePowerButton.
      SetupChangePowerValue( (ushort)249, (ushort)controller.recent_data[49], 1);
    }
    #endregion

    #region Interface Method
    /// <summary>
    /// Returns every indicator to its idle look. The power image and each LED get a zero value and
    /// a zero mask, and each text block is emptied; the graph collection is left as it is.
    /// </summary>
    public override void InitializeUI()
    {
      SetImagePowerButton( imgPower, 0, 0);

      #region LED Initialize

      #region System
      SetLEDForSystem( 0, 0, imgSystemPump);
      SetLEDForSystem( 0, 0, imgSystemPump2);
      #endregion

      #region Warnning
      SetLEDForWarning( 0, 0, imgWarnHeater);
      SetLEDForWarning( 0, 0, imgWarnPump);
      SetLEDForWarning( 0, 0, imgWarnPump2);
      SetLEDForWarning( 0, 0, imgWarnTemperSensor);
      SetLEDForWarning( 0, 0, imgWarnWaterCirculation);
      SetLEDForWarning( 0, 0, imgWarnWaterCirculation2);
      #endregion

      #region Output
      SetLEDForSystem( 0, 0, imgOutputHeater1);
      SetLEDForSystem( 0, 0, imgOutputHeater2);
      SetLEDForSystem( 0, 0, imgOutputHeater3);
      SetLEDForSystem( 0, 0, imgOutputHeater4);
      SetLEDForSystem( 0, 0, imgOutputPump);
      SetLEDForSystem( 0, 0, imgOutputPump2);
      #endregion

      #endregion

      #region UpdateTextBlock Initialize
      UpdateTextBlock( curTemper, "");
      UpdateTextBlock( txtHeater1AccumTime, "");
      UpdateTextBlock( txtHeater2AccumTime, "");
      UpdateTextBlock( txtHeater3AccumTime, "");
      UpdateTextBlock( txtHeater4AccumTime, "");
      UpdateTextBlock( txtPumpAccumTime, "");
      UpdateTextBlock( txtPump2AccumTime, "");

      UpdateTextBlock( txtHeaterContact, "");
      UpdateTextBlock( txtPumpContact, "");
      UpdateTextBlock( txtPump2Contact, "");
      UpdateTextBlock( txtPumpRunContact, "");
      UpdateTextBlock( txtPump2RunContact, "");
      UpdateTextBlock( txtRemoteContact, "");
      UpdateTextBlock( txtWaterFlowContact, "");
      UpdateTextBlock( txtWaterFlow2Contact, "");

      UpdateTextBlock( txtSetupAlarmHeater, "");
      UpdateTextBlock( txtSetupAlarmPump, "");
      UpdateTextBlock( txtSetupAlarmPump2, "");
      UpdateTextBlock( txtSetupAlarmPumpRun, "");
      UpdateTextBlock( txtSetupAlarmPump2Run, "");
      UpdateTextBlock( txtSetupAlarmRemote, "");
      UpdateTextBlock( txtSetupAlarmWaterFlow, "");
      UpdateTextBlock( txtSetupAlarmWaterFlow2, "");

      UpdateTextBlock( txtSetupHeatingDelay, "");
      UpdateTextBlock( txtSetupHeatingStep, "");
      UpdateTextBlock( txtSetupHeatingSwitching, "");
      UpdateTextBlock( txtSetupHeatingTolerance, "");
      UpdateTextBlock( txtSetupPowerCutReturn, "");
      UpdateTextBlock( txtSetupSensorSensitivity, "");
      UpdateTextBlock( txtSetupStopDelay, "");
      UpdateTextBlock( txtSetupTemper, "");
      UpdateTextBlock( txtSetupTemperCal, "");
      #endregion
    }
    #endregion
  }
}
