/*
 * Shows one rack controller's live state and edits its settings. Each data frame goes through
 * model.Update, and the model then drives the pipe, compressor and fan animations. The same frame
 * adds one low-pressure and one high-pressure point to two rolling realtime graphs. Button
 * handlers open setup dialogs that write to numbered controller addresses. Init must run after
 * InitializeComponent and after controller is set, because it reads the XAML resource "model", the
 * plotter and controller.Name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;

using Facilities;
using System.Windows.Threading;
using Util;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay;

namespace XProtocol.DetailView
{
  /// <summary>
  /// DV_RackControllerRack110CDUV365.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class DV_RackControllerRack110CDUV365 : BaseDetailView
  {
    /// <summary>
    /// Taken from the XAML resources in Init, so the bindings and this code share one model
    /// instance.
    /// </summary>
    private Models.DV_RackControllerRack110CDUV361Model model;
    /// <summary>
    /// rtgraph_col1 holds LP points and rtgraph_col2 holds HP points; every point is added to both
    /// with the same timestamp, so the two series stay aligned.
    /// </summary>
    private ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2;
    public DV_RackControllerRack110CDUV365()
    {
      InitializeComponent();
      Init();
    }
    public DV_RackControllerRack110CDUV365(Common.Controller ctrl, string controllerName)
    {
      InitializeComponent();

      // Assigned before Init, because Init reads controller.Name.
      controller = ctrl;
      Init();
    }

    private void Init()
    {
      // The XAML must define a resource keyed "model" of this model type; the as-cast gives null
      // for any other type.
      model = Resources["model"] as Models.DV_RackControllerRack110CDUV361Model;
      model.ControllerName = controller.Name;

      // Realtime Graph에 들어갈 색상 배열
      Color[] colorArray = new Color[] {
        Color.FromRgb(255, 161, 0),
        Color.FromRgb(75, 250, 6)
      };

      // The collections must exist before AddLineGraph, because each data source wraps and
      // observes this exact instance.
      rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
      rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
      // LP is drawn in colorArray[0] and HP in colorArray[1], both at line width 2; the legend
      // labels come from the "lp" and "hp" resources.
      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col1),
        colorArray[0],
        2,
        Res2Str("lp"));
      realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col2),
        colorArray[1],
        2,
        Res2Str("hp"));
      ((FrameworkElement)(realtimePlotter.NewLegend)).HorizontalAlignment = HorizontalAlignment.Right;
    }

    #region GRAPH DATASOURCE
    // 그래프에 쓰일 데이터 소스를 컬렉션으로부터 생성
    protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
    {
      // The data source enumerates the live collection; X passes each Date through dateAxis so
      // time becomes an axis double, and Y is the raw Rate.
      var res = new EnumerableDataSource<RealtimeGraphItem>(rates);
      // x 값에 Date를 mapping 한다.
      res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
      // y 값에 Rate를 mapping 한다.
      res.SetYMapping(ci => ci.Rate);

      return res;
    }
    #endregion

    #region UPDATE UI
    // Update GUI
    public override void UpdateUI(byte[] data)
    {
      // Update UI Data
      model.Update(data);
      
      // comp_n 중 하나라도 켜져있으면 Pipe Animation을 돌려준다.
      bool IsPipeRunning = !(model.Output_Comp1 == false && model.Output_Comp2 == false && model.Output_Comp3 == false) || (model.Output_Comp4 == true);
      // IsPipeRunning is true when any of the four compressors is on; for example, Comp1 to Comp3
      // off and Comp4 on gives !(true) || true = true. The shared pipes follow this flag, while
      // each compressor's own pipes follow only its own output.
      UpdateAnimation(ani, "AccumInPipe", IsPipeRunning);
      UpdateAnimation(ani, "AccumOutPipe", IsPipeRunning);
      UpdateAnimation(ani, "OilSepInPipe", IsPipeRunning);
      UpdateAnimation(ani, "OilSepOutPipe", IsPipeRunning);
      UpdateAnimation(ani, "RecvInPipe", IsPipeRunning);
      UpdateAnimation(ani, "RecvOutPipe", IsPipeRunning);
      UpdateAnimation(ani, "Comp1InPipe", model.Output_Comp1);
      UpdateAnimation(ani, "Comp1OutPipe", model.Output_Comp1);
      UpdateAnimation(ani, "Comp1", model.Output_Comp1);
      UpdateAnimation(ani, "Comp2InPipe", model.Output_Comp2);
      UpdateAnimation(ani, "Comp2OutPipe", model.Output_Comp2);
      UpdateAnimation(ani, "Comp2", model.Output_Comp2);
      UpdateAnimation(ani, "Comp3InPipe", model.Output_Comp3);
      UpdateAnimation(ani, "Comp3OutPipe", model.Output_Comp3);
      UpdateAnimation(ani, "Comp3", model.Output_Comp3);
      UpdateAnimation(ani, "Comp4InPipe", model.Output_Comp4);
      UpdateAnimation(ani, "Comp4OutPipe", model.Output_Comp4);
      UpdateAnimation(ani, "Comp4", model.Output_Comp4);
      // The fan animations are offset from the outputs: Fan1 follows Output_Injection, and Fan2 to
      // Fan4 follow Output_Fan1 to Output_Fan3.
      UpdateAnimation(ani, "Fan1", model.Output_Injection);
      UpdateAnimation(ani, "Fan2", model.Output_Fan1);
      UpdateAnimation(ani, "Fan3", model.Output_Fan2);
      UpdateAnimation(ani, "Fan4", model.Output_Fan3);

      // Runs after model.Update, so the plotted LP and HP come from this frame.
      UpdateRealtimeGraph(model.LP, model.HP);
    }
    #endregion

    #region UPDATE REALTIME GRAPH
    private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
    private void UpdateRealtimeGraph(double value1, double value2)
    {
      // BeginInvoke queues the call on the plotter's dispatcher and returns at once, so the
      // collections are only changed on that thread and the point may appear after UpdateUI
      // returns.
      realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
    }
    private void UpdateRealtimeGraphCall(double value1, double value2)
    {
      // now is read once so both series get the same timestamp; the pruning below reads
      // DateTime.Now again.
      DateTime now = DateTime.Now;
      try
      {
        RealtimeGraphItem item;
        while (true)
        {
          if (rtgraph_col1.Count > 0)
          {
            item = rtgraph_col1[0];
            // Points are trimmed from the front while they are older than RealtimeGraphWidth
            // minutes; with a width of 5, anything over 300 s old is dropped. This relies on the
            // oldest point being first, which holds because points are only appended in time
            // order.
            if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col1.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }
        // The HP series is trimmed separately with the same rule; since both series share
        // timestamps, they lose the same points.
        while (true)
        {
          if (rtgraph_col2.Count > 0)
          {
            item = rtgraph_col2[0];
            if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
              rtgraph_col2.RemoveAt(0);
            else
              break;
          }
          else
            break;
        }
        
        // Only the LP series is checked. If now is not later than its last point, as happens with
        // two frames in one clock tick or a clock set back, both adds are skipped, so the series
        // keep equal lengths.
        if (rtgraph_col1.Count > 0)
        {
          item = rtgraph_col1[rtgraph_col1.Count - 1];
          if (now <= item.Date)
            return;
        }

        rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
        rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
      }
      catch (Exception ex)
      {
        // Any exception is logged and swallowed, so a failed graph update does not stop the next
        // frame.
        Logging.PrintLog(string.Format("DV_RackControllerRack110CDUV361::UpdateRealtimeGraphCall() : {0}\n{1}", ex.Message, ex.StackTrace));
      }
    }
    #endregion

    #region EVENT HANDLER
    // 저압치단 설정 버튼 클릭 핸들러
    private void btnSetupLowPressure_Click(object sender, RoutedEventArgs e)
    {
      // Each setup call passes the unit, the target address (200 here), a factor of 10.0, the
      // range text, and the minimum and maximum in displayed units.
      SetupControllerValue(sender, "bar", 200, 10.0, Range2Str("-1~10", "bar"), -1.0, 10.0);
    }
    // 고압차단 설정 버튼 클릭 핸들러
    private void btnSetupHiPressure_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 201, 10.0, Range2Str("10~35", "bar"), 10.0, 35.0);
    }
    // 저압편차입력 설정 버튼 클릭 핸들러
    private void btnSetupLowPressureToleranceIn_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 202, 10.0, Range2Str("0.1~9.9", "bar"), 0.1, 9.9);
    }
    // 저압편차차단 설정 버튼 클릭 핸들러
    private void btnSetupLowPressureToleranceOut_Click(object sender, RoutedEventArgs e)
    {
      // This setting writes to address 247, outside the 200 to 203 run used by the neighbouring
      // pressure settings.
      SetupControllerValue(sender, "bar", 247, 10.0, Range2Str("-9.9~0", "bar"), -9.9, 0);
    }
    // 고압편차 설정 버튼 클릭 핸들러
    private void btnSetupHiPressureTolerance_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 203, 10.0, Range2Str("0.1~9.9", "bar"), 0.1, 9.9);
    }
    // Comp단수 설정 버튼 클릭 핸들러
    private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("step1"));
      items.Add(2, Res2Str("step2"));
      items.Add(3, Res2Str("step3"));
      items.Add(4, Res2Str("step4"));
      // The current value comes from recent_data at the address minus 200: 204 reads index 4, 205
      // reads 5, 219 reads 19, 243 reads 43 and 246 reads 46.
      SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[4], 204, true, items);
    }
    // Fan단수 설정 버튼 클릭 핸들러
    private void btnSetupFanStep_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("step1"));
      items.Add(2, Res2Str("step2"));
      // 응축기제어방법이 '팬'일 때만 3단계를 출력한다.
      if(model.Param_CondensorControl.Equals(Res2Str("fan")))
        items.Add(3, Res2Str("step3"));
      SetupControllerListValue(Res2Str("fan_step"), controller.recent_data[5], 205, true, items);
    }
    // 정전복귀시간 설정 버튼 클릭 핸들러
    private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, Res2Str("sec"), 206, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
    }
    // 정지시간 설정 버튼 클릭 핸들러
    private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, Res2Str("sec"), 207, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
    }
    // 최대LP 설정 버튼 클릭 핸들러
    private void btnSetupMaxLP_Click(object sender, RoutedEventArgs e)
    {
      // The upper limit depends on the pressure range: ONE_9 allows up to 10.0 bar with the
      // "unused" raw value 101, and any other range allows 50.0 bar with 501. Each is one past the
      // scaled limit, for example 50.0 × 10 + 1 = 501. The last argument tells the dialog whether
      // the current raw value is that value.
      if (model.Param_Pressure == Models.DV_RackControllerRack110CDUV361Model.PRESSURE_TYPE.ONE_9)
        SetupControllerValue_SingleMatchedValue(sender, "bar", 208, 10.0, Range2Str("-1.0~10.0", "bar"), -1.0, 10.0, true, 101, Res2Str("unused"), controller.recent_data[8] == 101);
      else
        SetupControllerValue_SingleMatchedValue(sender, "bar", 208, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0, true, 501, Res2Str("unused"), controller.recent_data[8] == 501);
    }
    // 최소LP 설정 버튼 클릭 핸들러
    private void btnSetupMinLP_Click(object sender, RoutedEventArgs e)
    {
      // -11 is one below the scaled minimum (-1.0 × 10 - 1), and the dialog shows it as "unused".
      SetupControllerValue_SingleMatchedValue(sender, "bar", 209, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[9] == -11);
    }
    // 최대HP 설정 버튼 클릭 핸들러
    private void btnSetupMaxHP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(sender, "bar", 210, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0, true, 501, Res2Str("unused"), controller.recent_data[10] == 501);
    }
    // 최소HP 설정 버튼 클릭 핸들러
    private void btnSetupMinHP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(sender, "bar", 211, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[11] == -11);
    }
    // 저압보정값 설정 버튼 클릭 핸들러
    private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "bar", 212, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }
    // 고압보정값 설정 버튼 클릭 핸들러
    private void btnSetupHiPressureCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "bar", 213, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }
    // COMP ON 지연시간 설정 버튼 클릭 핸들러
    private void btnSetupCompOnDelay_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, Res2Str("sec"), 214, 1, Range2Str("0~300", Res2Str("sec")), 0, 300);
    }
    // FAN ON 지연시간 설정 버튼 클릭 핸들러
    private void btnSetupFanOnDelay_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, Res2Str("sec"), 216, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
    }
    // FAN OFF 지연시간 설정 버튼 클릭 핸들러
    private void btnSetupFanOffDelay_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, Res2Str("sec"), 217, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
    }
    // 비트 설정 항목을 확인 후 전환한다.
    private void ChangeSwitchingItem(string name, UInt16 address, int recent_value_index, UInt16 mask, string strOn, string strOff)
    {
      // Bit settings can only be changed while the controller is stopped.
      if (controller.IsRunning)
      {
        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      // The bit is tested on the cached word in recent_data, and the question names the state the
      // bit would switch to.
      UInt16 value = (UInt16)controller.recent_data[recent_value_index];
      string query = string.Empty;
      bool currentOn = ((value & mask) > 0);
      if (currentOn) query = string.Format(Res2Str("try_change_value_formatted"), name, strOff);
      else query = string.Format(Res2Str("try_change_value_formatted"), name, strOn);
      if (MessageBox.Show(query, Res2Str("check"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
      {
        // Writes the inverted state of the masked bit only.
        SetupBitControl(name, address, mask, !currentOn, strOn, strOff, true);
      }
    }
    // 팬 운전/분배 선택 버튼 클릭 핸들러
    private void btnSetupFanSwitching_Click(object sender, RoutedEventArgs e)
    {
      // The fan and compressor switching settings share address 218 and word index 18; mask 1 and
      // mask 2 select different bits, so each toggles only its own.
      ChangeSwitchingItem(Res2Str("fan_switching"), 218, 18, 1, Res2Str("used"), Res2Str("unused"));
    }
    // COMP 운전/분배 선택 버튼 클릭 핸들러
    private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
    {
      ChangeSwitchingItem(Res2Str("comp_switching"), 218,  18, 2, Res2Str("runtime"), Res2Str("sequencial"));
    }
    // 오일회수 설정 버튼 클릭 핸들러
    private void btnSetupOilCollect_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, Res2Str("unused"));
      items.Add(1, Res2Str("used"));
      SetupControllerListValue(Res2Str("oil_recovery"), controller.recent_data[19], 219, true, items);
    }
    // 오일회수중 AUTO_ON 설정 버튼 클릭 핸들러
    private void btnSetupOilCollectCompON_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, Res2Str("minute"), 220, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
    }
    // 오일회수중 AUTO_OFF 설정 버튼 클릭 핸들러
    private void btnSetupOilCollectCompOFF_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, Res2Str("sec"), 221, 1, Range2Str("1~360", Res2Str("sec")), 1, 360);
    }
    // 운전시작 버튼 클릭 핸들러
    private void btnRun_Click(object sender, RoutedEventArgs e)
    {
      // controller is checked for null here only, before recent_data is read.
      if (controller == null)
      {
        MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      // Address 222 pairs with recent_data[22]; the current word is passed with the value 1.
      SetupChangePowerValue(222, (UInt16)controller.recent_data[22], 1);
    }
    // 인젝션 설정 버튼 클릭 핸들러
    private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
    {
      // The raw value 0 lies below the 1 to 150 range and is shown as "unused".
      SetupControllerValue_SingleMatchedValue(sender, "℃", 248, 1, Range2Str("1~150", "℃"), 1, 150, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
    }
    // 인젝션 편차 설정 버튼 클릭 핸들러
    private void btnSetupInjectionDev_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 249, 1, Range2Str("1~9", "℃"), 1, 9);
    }
    // 토출가스 보정값 설정 버튼 클릭 핸들러
    private void btnSetupDischargeGasCorrection_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 250, 1, Range2Str("-20~20", "℃"), -20, 20);
    }
    // 압력대선택 설정 버튼 클릭 핸들러
    private void btnSetupPressureSelection_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "-1~9bar");
      items.Add(1, "-1~50bar");
      // This overload takes the sender in place of a title string.
      SetupControllerListValue(sender, controller.recent_data[46], 246, true, items);
    }
    // 응축기제어방법 설정 버튼 클릭 핸들러
    private void btnSetupCondensorControl_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, Res2Str("fan"));
      items.Add(1, Res2Str("fan_n_ao"));
      // "AO" is given as a literal rather than a resource string.
      items.Add(2, "AO");
      SetupControllerListValue(sender, controller.recent_data[43], 243, true, items);
    }
    // AO하한치 설정 버튼 클릭 핸들러
    private void btnSetupAOLowerLimit_Click(object sender, RoutedEventArgs e)
    {
      string unit = "%";
      string range = Range2Str("0~100", unit);
      ParameterSetupControllerValue(sender, unit, 244, 1, range, 0, 100);
    }
    // AO출력치 설정 버튼 클릭 핸들러
    private void btnSetupAOOutputValue_Click(object sender, RoutedEventArgs e)
    {
      string unit = "%";
      string range = Range2Str("0~100", unit);
      ParameterSetupControllerValue(sender, unit, 254, 1, range, 0, 100);
    }
    #endregion

    #region INITIALIZE
    public override void InitializeUI()
    {
      // Resets the model's values and stops every animation, so the view shows no running parts
      // until the next frame arrives.
      model.Init();

      RunAnimation(ani, false);
    }
    #endregion
  }
}
