/*
 * Drives a controller detail screen: it parses incoming status bytes into a bound model, plots
 * live temperature and humidity, and turns button clicks into setting writes. UpdateUI hands each
 * byte frame to the model, then queues the model's current temperature and humidity onto the
 * plotter's dispatcher. There, UpdateRealtimeGraphCall drops points older than the configured
 * window and appends a new timestamped pair to two parallel collections that back the chart's two
 * line graphs. Most setting handlers first refuse to act while controller.IsRunning is true, then
 * hand an offset, unit, scale, range text and limits to a base-class setup helper; list and
 * matched-value settings also pass the current word from controller.recent_data, and in every
 * handler that reads such a word the write offset is 200 above its recent_data index. The schedule
 * button instead opens a dialog prefilled from the model and, once confirmed, writes 22 values one
 * call at a time.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using Common;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
namespace XProtocol.DetailView
{
  public partial class DV_UC_DDC470_BS_V120 : BaseDetailView
  {
    /// <summary>
    /// Parsed view of the controller's status, fetched from the resource keyed "model" in Init;
    /// UpdateUI refreshes it from each frame, and the graph update and schedule dialog read their
    /// values from it.
    /// </summary>
    private DV_HVAC_DDC470_BRINEBEX_V105Model model;
    /// <summary>
    /// Leaves controller unset, so handlers that dereference it need the Controller overload;
    /// btnPower_Click and imgForcedDefrost1_MouseUp are the only handlers here that check for a
    /// null controller before using it.
    /// </summary>
    public DV_UC_DDC470_BS_V120()
    {
      // InitializeComponent has to run first, because Init reads the resources and the plotter and
      // axis elements that it creates.
      this.InitializeComponent();
      this.Init();
    }
    public DV_UC_DDC470_BS_V120(Controller ctrl)
    {
      this.InitializeComponent();
      this.controller = ctrl;
      this.Init();
      // model is assigned only inside Init, so this copy of the controller name must come after
      // the Init call.
      this.model.ControllerName = ctrl.Name;
    }
    private void Init()
    {
      // The "as" cast gives null when the resource is missing or of another type, and the
      // constructor's next use of model would then throw.
      this.model = this.Resources["model"] as DV_HVAC_DDC470_BRINEBEX_V105Model;
      // Index 0 colours the temperature line and index 1 the humidity line, matching the order in
      // which the two graphs are added below.
      this.rt_colors = new Color[] {
        Color.FromRgb (247, 219, 2),
        Color.FromRgb (195, 0, 16)
      };
      // One collection per plotted line; UpdateRealtimeGraphCall grows and trims them together so
      // that their items pair up by position and share timestamps.
      this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem> ();
      this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem> ();
      // Each line gets its own data source wrapping its own collection, so adding an item to
      // rtgraph_col1 feeds only this graph; the final string is the legend text for the line.
      this.gragh[0] = this.realtimePlotter.AddLineGraph (this.CreateRealtimeGraphDataSource (this.rtgraph_col1), this.rt_colors[0], 2.0, "현재온도");
      this.gragh[1] = this.realtimePlotter.AddLineGraph (this.CreateRealtimeGraphDataSource (this.rtgraph_col2), this.rt_colors[1], 2.0, "현재습도");
      this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

    }
    /// <summary>
    /// Holds the line graphs returned by AddLineGraph; Init fills slots 0 and 1 with the
    /// temperature and humidity lines.
    /// </summary>
    LineGraph[] gragh = new LineGraph[ 12 ];
    /// <summary>
    /// Builds the chart source over one collection: X maps each item's Date through
    /// dateAxis.ConvertToDouble so points land on the plotter's date axis scale, and Y takes the
    /// item's Rate as is. Both lines are created through this one method, so a change to the
    /// mappings affects both.
    /// </summary>
    protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource (ObservableCollection<RealtimeGraphItem> rates)
    {
      EnumerableDataSource<RealtimeGraphItem> enumerableDataSource = new EnumerableDataSource<RealtimeGraphItem> (rates);
      enumerableDataSource.SetXMapping ((RealtimeGraphItem ci) => this.dateAxis.ConvertToDouble (ci.Date));
      enumerableDataSource.SetYMapping ((RealtimeGraphItem ci) => ci.Rate);
      return enumerableDataSource;
    }
    /// <summary>
    /// Parses the frame into the model first and only then reads its current temperature and
    /// humidity, so the pair handed to the graph comes from the frame just parsed. The graph update
    /// itself is only queued, not performed, before this method returns.
    /// </summary>
    public override void UpdateUI (byte[] data)
    {
      double RT_temp = 0.0;
      double RT_humi = 0.0;
      this.model.Update (data);
      RT_temp = this.model.dCur_Temp;
      RT_humi = this.model.dCur_Humi;
      this.UpdateRealtimeGraph (RT_temp, RT_humi);
    }
    private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
    private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
    /// <summary>
    /// Uses BeginInvoke rather than a direct call, so UpdateRealtimeGraphCall runs later on the
    /// plotter's dispatcher thread and the chart's collections are changed only there, whichever
    /// thread called UpdateUI. This method returns before the point is actually added.
    /// </summary>
    private void UpdateRealtimeGraph (double value1, double value2)
    {
      // The object array supplies value1 then value2 in the delegate's parameter order; the
      // delegate type must match UpdateRealtimeGraphCall's signature.
      this.realtimePlotter.Dispatcher.BeginInvoke (new DV_UC_DDC470_BS_V120.UpdateRealtimGraphDelegate (this.UpdateRealtimeGraphCall), new object[ ]{
        value1,
        value2
      });
    }
    /// <summary>
    /// Keeps a sliding time window: pairs are dropped from the front while older than
    /// RealtimeGraphWidth minutes, then one new pair is appended with a shared timestamp. Any
    /// exception is logged with its stack trace and swallowed, so a failed update leaves the graph
    /// as it was instead of escaping the dispatcher callback.
    /// </summary>
    private void UpdateRealtimeGraphCall (double value1, double value2)
    {
      // Read once so both new items carry the identical timestamp and stay aligned on the time
      // axis.
      DateTime now = DateTime.Now;
      try
      {
        RealtimeGraphItem realtimeGraphItem;
        // Only the first collection's items are checked for age; the second is trimmed in step
        // with it, which depends on both always holding the same number of items.
        while (this.rtgraph_col1.Count > 0)
        {
          realtimeGraphItem = this.rtgraph_col1[ 0 ];
          // The window is RealtimeGraphWidth minutes converted to seconds; with a width of 10 the
          // limit is 600, so an item 601 seconds old is removed while one 599 seconds old ends the
          // loop.
          if ((DateTime.Now - realtimeGraphItem.Date).TotalSeconds > (double)(XProtocolManager.Instance().RealtimeGraphWidth * 60))
          {
            // Each removal is guarded on its own, so the second collection is only trimmed when it
            // still has an item to remove.
            if (this.rtgraph_col1 != null && this.rtgraph_col1.Count > 0)
              this.rtgraph_col1.RemoveAt (0);
            if (this.rtgraph_col2 != null && this.rtgraph_col2.Count > 0)
              this.rtgraph_col2.RemoveAt (0);
          }
          else
          {
            // Items are appended in time order, so once the oldest item is inside the window every
            // later one is too and the scan can stop.
            break;
          }
        }
        // Drops the whole update when the new time is not after the newest stored point, so a
        // repeated or backwards clock reading never adds a duplicate or out-of-order X value to
        // either line.
        if (this.rtgraph_col1.Count > 0)
        {
          // The last item is the newest one, because items are only ever appended and only with a
          // later time than the one before.
          realtimeGraphItem = this.rtgraph_col1[ this.rtgraph_col1.Count - 1 ];
          if (now <= realtimeGraphItem.Date)
            return;
        }
        // Both adds use the same captured time, keeping the temperature and humidity points at the
        // same X position.
        this.rtgraph_col1.Add (new RealtimeGraphItem {
          Date = now,
          Rate = value1
        });
        this.rtgraph_col2.Add (new RealtimeGraphItem {
          Date = now,
          Rate = value2
        });
      }
      catch (Exception ex)
      {
        Util.Logging.PrintLog ("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
      }
    }
    
    /// <summary>
    /// Line colours for the two graphs, set in Init before the graphs are created.
    /// </summary>
    private Color[] rt_colors = null;
    #region 전원 제어
    /// <summary>
    /// Checks for a missing controller instead of IsRunning; passes offset 244, the current word
    /// read at recent_data index 44 and the argument 1 to the power helper.
    /// </summary>
    private void btnPower_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller == null)
      {
        MessageBox.Show (Res2Str ("control_invalid_controller"), Res2Str ("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupChangePowerValue (244, ( ushort )this.controller.recent_data[ 44 ], 1);
    }
    /// <summary>
    /// Shares offset 244 and the same current word with btnPower_Click, but goes through the
    /// defrost helper with the argument 2.
    /// </summary>
    private void imgForcedDefrost1_MouseUp (object sender, MouseButtonEventArgs e)
    {
      if (this.controller == null)
      {
        MessageBox.Show (Res2Str ("control_invalid_controller"), Res2Str ("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      //디프로스트효과
      SetupChangeDefrostValue (244, ( ushort )this.controller.recent_data[ 44 ], 2);
    }
    #endregion
    /// <summary>
    /// Not gated on IsRunning. Throughout this class the 10.0 scale accompanies ranges written with
    /// one decimal place, while whole-number settings pass 1.0.
    /// </summary>
    private void btnSetupSet_Temp_Click (object sender, RoutedEventArgs e)
    {
      SetupControllerValue (sender, "℃", ( ushort )334, 10.0, Range2Str ("-20.0~80.0", "℃"), ( double )-20.0, ( double )80.0);
    }
    private void btnSetupSet_Humi_Click (object sender, RoutedEventArgs e)
    {
      // Humidity set point at offset 337 follows the same pattern as the temperature set point at
      // 334, with a 0.0 to 100.0 percent range.
      SetupControllerValue (sender, "%", ( ushort )337, 10.0, Range2Str ("0.0~100.0", "%"), ( double )0.0, ( double )100.0);
    }
    /// <summary>
    /// Three options keyed 0 to 2; the current choice is read from index 133 and the setting goes
    /// to offset 333. The list is built before the running check, so it is simply discarded when
    /// the controller is running.
    /// </summary>
    private void btnModesystem_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("냉방모드"));
      items.Add (1, ("난방모드"));
      items.Add (2, ("항온편차"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 133 ], ( ushort )333, true, items);
    }
    /// <summary>
    /// The deviation settings at 335, 336, 338, 339 and 364 all share the 0.1 to 9.9 range and the
    /// 10.0 scale; only the unit text differs between the temperature and humidity ones.
    /// </summary>
    private void btnSetupDev_Cool_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "℃", (ushort)335, 10.0, Range2Str ("0.1~9.9", "℃"), 0.1, 9.9);
    }

    private void btnSetupDev_Heat_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "℃", (ushort)336, 10.0, Range2Str ("0.1~9.9", "℃"), 0.1, 9.9);
    }
    private void btnSetupDev_Humi_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "%", (ushort)338, 10.0, Range2Str ("0.1~9.9", "%"), 0.1, 9.9);
    }
    private void btnSetupDev_Dehumi_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "%", (ushort)339, 10.0, Range2Str ("0.1~9.9", "%"), 0.1, 9.9);
    }
    private void btnHavDev_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue(sender, "%", (ushort)364, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
    }
    /// <summary>
    /// Timing parameters at offsets 317 to 322 share the 1 to 250 second range; each passes matched
    /// value 0.0 labelled "unused" together with a flag that is true when the current word 200
    /// below the offset is 0.
    /// </summary>
    private void btnSetupParam_OutageRecovery_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 317, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 117 ] == 0));
    }

    private void btnSetupParam_StopDelay_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 318, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 118 ] == 0));
    }

    private void btnSetupParam_CoolingDelay_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 319, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 119 ] == 0));
    }

    private void btnSetupParam_CompDelay_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 320, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 120 ] == 0));
    }

    private void btnSetupParam_HumiDelay_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 321, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 121 ] == 0));
    }

    /// <summary>
    /// Chooses between two matched values from the current word at index 122: when it is -1 the
    /// special value -1.0 labelled "LP" is offered and the flag is true by construction, otherwise
    /// the usual 0.0 "unused" pairing applies. The running check here uses if and else instead of
    /// an early return, with the same effect.
    /// </summary>
    private void btnSetupParam_PumpDown_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
      }
      else if (this.controller.recent_data[ 122 ] == -1)
      {
        this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 322, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, -1.0, "LP", (this.controller.recent_data[ 122 ] == -1));
      }
      else
      {
        this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 322, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 122 ] == 0));
      }
    }
    /// <summary>
    /// The range text starts at 0.1, but the minimum passed is 0.0, which equals the matched value
    /// labelled "unused"; the flag tests the word at index 163.
    /// </summary>
    private void btnSetup_DeHumiTemp_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, "℃", (ushort)363, 10.0, Range2Str ("0.1~50.0", "℃"),
          (double)0.0, (double)50.0, true, (double)0.0, Res2Str ("unused"),
          ((ushort)this.controller.recent_data[ 163 ] == 0));
    }

    /// <summary>
    /// Two options keyed 0 and 1, read from index 128 and written to offset 328.
    /// </summary>
    private void btnSetupOPSystem_SwitchCool_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("순차교번"));
      items.Add (1, ("적산교번"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 128 ], ( ushort )328, true, items);
    }
    /// <summary>
    /// Two options keyed 0 and 1 for the word at index 130 and offset 330.
    /// </summary>
    private void btnSetupOPSystem_Dehumi_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("냉방제습"));
      items.Add (1, ("제습출력"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 130 ], ( ushort )330, true, items);
    }

    private void btnSetupOPSystem_HumiWhileCool_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("사용안함"));
      items.Add (1, ("사용함"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 131 ], ( ushort )331, true, items);
    }

    /// <summary>
    /// Two options keyed 0 and 1 for index 132 and offset 332, the last of the consecutive list
    /// settings from 328 onward.
    /// </summary>
    private void btnSetupOPSystem_ControlSensor_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("온습도"));
      items.Add (1, ("온도"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 132 ], ( ushort )332, true, items);
    }
    /// <summary>
    /// Three options keyed 0 to 2, read from index 123 and written to offset 323.
    /// </summary>
    private void btnSetupFanRun_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("수동"));
      items.Add (1, ("자동"));
      items.Add (2, ("교반"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 123 ], ( ushort )323, true, items);
    }
    /// <summary>
    /// Run time at 324 is a plain 1 to 60 minute value with no matched "unused" entry, unlike the
    /// stop time at 325 below.
    /// </summary>
    private void btnoperation_Runtime_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "분", ( ushort )324, 1.0, Range2Str ("1~60", "분"), 1.0, 60.0);
    }
    /// <summary>
    /// Same 1 to 60 minute range as the run time, but adds a matched 0 shown as "unused", flagged
    /// when the word at index 125 is 0.
    /// </summary>
    private void btnoperation_Stoptime_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue_SingleMatchedValue (sender, Res2Str ("min"), ( ushort )325, 1.0, Range2Str ("1~60", Res2Str ("min")), 1.0, 60.0,
          true, 0f, Res2Str ("unused"), ( controller.recent_data[ 125 ] == 0 ));
    }
    /// <summary>
    /// The two on/off toggles at 326 and 327 read their current state from indexes 126 and 127.
    /// </summary>
    private void btnSetupequ1_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("사용안함"));
      items.Add (1, ("사용함"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 126 ], ( ushort )326, true, items);
    }
    private void btnSetupequ2_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("사용안함"));
      items.Add (1, ("사용함"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 127 ], ( ushort )327, true, items);
    }
    /// <summary>
    /// Two options keyed 0 and 1, read from index 157 and written to offset 357.
    /// </summary>
    private void btnAlarmRun_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("개별정지"));
      items.Add (1, ("전체정지"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 157 ], ( ushort )357, true, items);
    }

    /// <summary>
    /// Four options keyed 0 to 3, read from index 140 and written to offset 340.
    /// </summary>
    private void btnDefrosting_system_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("사용안함"));
      items.Add (1, ("히터"));
      items.Add (2, ("자연"));
      items.Add (3, ("핫가스"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 140 ], ( ushort )340, true, items);
    }

    /// <summary>
    /// Five options keyed 0 to 4, read from index 141 and written to offset 341.
    /// </summary>
    private void btnDefrosting_Run_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("주기"));
      items.Add (1, ("온도"));
      items.Add (2, ("주기온도"));
      items.Add (3, ("콤프적산"));
      items.Add (4, ("입력"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 141 ], ( ushort )341, true, items);
    }

    /// <summary>
    /// Three options keyed 0 to 2, read from index 142 and written to offset 342.
    /// </summary>
    private void btnDefrosting_Stop_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("시간"));
      items.Add (1, ("온도"));
      items.Add (2, ("시간온도"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 142 ], ( ushort )342, true, items);
    }

    /// <summary>
    /// Whole hours from 1 to 23 at offset 343, with scale 1.0 and no matched value.
    /// </summary>
    private void btnoperation_Cycle_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "시간", ( ushort )343, 1.0, Range2Str ("1~23", "시간"), 1.0, 23.0);
    }

    private void btnoperation_Time_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "분", ( ushort )344, 1.0, Range2Str ("1~60", "분"), 1.0, 60.0);
    }

    /// <summary>
    /// On/off toggle at 345, read from index 145.
    /// </summary>
    private void btnDefrosting_SenUse_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("사용안함"));
      items.Add (1, ("사용함"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 145 ], ( ushort )345, true, items);
    }

    /// <summary>
    /// Start and end temperatures at 346 and 347 share the -50.0 to 150.0 range with the 10.0
    /// scale.
    /// </summary>
    private void btnDefrosting_Start_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "℃", ( ushort )346, 10.0, Range2Str ("-50.0~150.0", "℃"), -50.0, 150.0);
    }
    private void btnDefrosting_Close_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "℃", ( ushort )347, 10.0, Range2Str ("-50.0~150.0", "℃"), -50.0, 150.0);
    }
    /// <summary>
    /// The delays at 348 and 349 allow 1 to 360 seconds, with a matched 0 labelled "unused" flagged
    /// from the words at 148 and 149.
    /// </summary>
    private void btnDefrosting_Fan_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue_SingleMatchedValue (sender, "초", ( ushort )348, 1.0, Range2Str ("1~360", "초"), 1.0, 360.0, true, 0f, Res2Str ("unused"), ( controller.recent_data[ 148 ] == 0 ));
    }
    private void btnDefrosting_Cooling_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue_SingleMatchedValue (sender, "초", ( ushort )349, 1.0, Range2Str ("1~360", "초"), 1.0, 360.0, true, 0f,
          Res2Str ("unused"), ( controller.recent_data[ 149 ] == 0 ));
    }
    /// <summary>
    /// Whole minutes from 1 to 240 at offset 350, with no matched "unused" value.
    /// </summary>
    private void btnDefrosting_HighAlarm_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, Res2Str ("min"), ( ushort )350, 1.0, Range2Str ("1~240", Res2Str ("min")), 1.0, 240.0);
    }

    /// <summary>
    /// Uses the two-entry list from Useing with the current word at index 67; this handler has no
    /// running check, and offset 267 is also written by the schedule dialog in btnSchedule_Click.
    /// </summary>
    private void btnSetupSchedule_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = Useing ();
      this.SetupControllerListValue (sender, this.controller.recent_data[ 67 ], 267, true, items);
    }

    /// <summary>
    /// Weekday list keyed 1 to 7 starting with Sunday, read from index 68; offset 268 is not among
    /// the offsets the schedule dialog writes.
    /// </summary>
    private void btnSetupScheduleDayOfWeek_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = DayOfWeek ();
      this.SetupControllerListValue (sender, this.controller.recent_data[ 68 ], 268, true, items);
    }

    /// <summary>
    /// Prefills the schedule dialog from the model and, only if the user confirms and the running
    /// bit is clear, writes 22 values: the use flag at 267, Sunday to Saturday start indexes at 269
    /// to 275, end indexes at 276 to 282, and per-day flags at 283 to 289.
    /// </summary>
    private void btnSchedule_Click (object sender, RoutedEventArgs e)
    {
      ScheduleWndForHVAC scheduleWndForHVAC = new ScheduleWndForHVAC ();
      // Check boxes are only ever set to true here; when a model flag is false the box keeps
      // whatever state the dialog starts with.
      if (this.model.Schedule_Use)
        scheduleWndForHVAC.chkUseSchedule.IsChecked = new bool?(true);
      if (this.model.Schedule_Use_Sunday)
        scheduleWndForHVAC.chkSundayUse.IsChecked = new bool?(true);
      // Start and end times are combo-box positions, so model values go in directly as
      // SelectedIndex and come back out as indexes, not as clock values.
      scheduleWndForHVAC.cmbSundayStartTime.SelectedIndex = this.model.Schedule_Start_Sunday;
      scheduleWndForHVAC.cmbSundayEndTime.SelectedIndex = this.model.Schedule_Finish_Sunday;
      if (this.model.Schedule_Use_Monday)
        scheduleWndForHVAC.chkMondayUse.IsChecked = new bool?(true);
      scheduleWndForHVAC.cmbMondayStartTime.SelectedIndex = this.model.Schedule_Start_Monday;
      scheduleWndForHVAC.cmbMondayEndTime.SelectedIndex = this.model.Schedule_Finish_Monday;
      if (this.model.Schedule_Use_Tuesday)
        scheduleWndForHVAC.chkTuesdayUse.IsChecked = new bool?(true);
      scheduleWndForHVAC.cmbTuesdayStartTime.SelectedIndex = this.model.Schedule_Start_Tuesday;
      scheduleWndForHVAC.cmbTuesdayEndTime.SelectedIndex = this.model.Schedule_Finish_Tuesday;
      if (this.model.Schedule_Use_Wednesday)
        scheduleWndForHVAC.chkWednsdayUse.IsChecked = new bool?(true);
      scheduleWndForHVAC.cmbWednsdayStartTime.SelectedIndex = this.model.Schedule_Start_Wednesday;
      scheduleWndForHVAC.cmbWednsdayEndTime.SelectedIndex = this.model.Schedule_Finish_Wednesday;
      if (this.model.Schedule_Use_Thursday)
        scheduleWndForHVAC.chkThursdayUse.IsChecked = new bool?(true);
      scheduleWndForHVAC.cmbThursdayStartTime.SelectedIndex = this.model.Schedule_Start_Thursday;
      scheduleWndForHVAC.cmbThursdayEndTime.SelectedIndex = this.model.Schedule_Finish_Thursday;
      if (this.model.Schedule_Use_Friday)
        scheduleWndForHVAC.chkFridayUse.IsChecked = new bool?(true);
      scheduleWndForHVAC.cmbFridayStartTime.SelectedIndex = this.model.Schedule_Start_Friday;
      scheduleWndForHVAC.cmbFridayEndTime.SelectedIndex = this.model.Schedule_Finish_Friday;
      if (this.model.Schedule_Use_Saturday)
        scheduleWndForHVAC.chkSaturdayUse.IsChecked = new bool?(true);
      scheduleWndForHVAC.cmbSaturdayStartTime.SelectedIndex = this.model.Schedule_Start_Saturday;
      scheduleWndForHVAC.cmbSaturdayEndTime.SelectedIndex = this.model.Schedule_Finish_Saturday;
      // ShowDialog returns a nullable bool whose Value is read directly; only a true result leads
      // to any write.
      if (scheduleWndForHVAC.ShowDialog().Value)
      {
        // The running test here is bit 0 of the word at index 44, read after the dialog closes
        // rather than via controller.IsRunning; for a word of 5 (binary 101) the bit is set, so
        // the message is shown and nothing is written.
        int in_data = ( int )this.controller.recent_data[ 44 ];
        bool flag = ( in_data & 1 ) > 0;
        if (flag)
        {
          MessageBox.Show (Res2Str ("cant_change_on_running"));
        }
        else
        {
          ushort usValue = 0;
          // One call per offset; each boolean or index is converted to a double for the helper.
          this.SetValueForController ((ushort)267, (double)(scheduleWndForHVAC.chkUseSchedule.IsChecked.Value ? 1 : 0));
          usValue = (ushort)scheduleWndForHVAC.cmbSundayStartTime.SelectedIndex;
          this.SetValueForController ((ushort)269, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbMondayStartTime.SelectedIndex;
          this.SetValueForController ((ushort)270, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbTuesdayStartTime.SelectedIndex;
          this.SetValueForController ((ushort)271, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbWednsdayStartTime.SelectedIndex;
          this.SetValueForController ((ushort)272, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbThursdayStartTime.SelectedIndex;
          this.SetValueForController ((ushort)273, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbFridayStartTime.SelectedIndex;
          this.SetValueForController ((ushort)274, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbSaturdayStartTime.SelectedIndex;
          this.SetValueForController ((ushort)275, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbSundayEndTime.SelectedIndex;
          this.SetValueForController ((ushort)276, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbMondayEndTime.SelectedIndex;
          this.SetValueForController ((ushort)277, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbTuesdayEndTime.SelectedIndex;
          this.SetValueForController ((ushort)278, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbWednsdayEndTime.SelectedIndex;
          this.SetValueForController ((ushort)279, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbThursdayEndTime.SelectedIndex;
          this.SetValueForController ((ushort)280, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbFridayEndTime.SelectedIndex;
          this.SetValueForController ((ushort)281, (double)usValue);
          usValue = (ushort)scheduleWndForHVAC.cmbSaturdayEndTime.SelectedIndex;
          this.SetValueForController ((ushort)282, (double)usValue);
          usValue = (ushort)(scheduleWndForHVAC.chkSundayUse.IsChecked.Value ? 1 : 0);
          this.SetValueForController ((ushort)283, (double)usValue);
          usValue = (ushort)(scheduleWndForHVAC.chkMondayUse.IsChecked.Value ? 1 : 0);
          this.SetValueForController ((ushort)284, (double)usValue);
          usValue = (ushort)(scheduleWndForHVAC.chkTuesdayUse.IsChecked.Value ? 1 : 0);
          this.SetValueForController ((ushort)285, (double)usValue);
          usValue = (ushort)(scheduleWndForHVAC.chkWednsdayUse.IsChecked.Value ? 1 : 0);
          this.SetValueForController ((ushort)286, (double)usValue);
          usValue = (ushort)(scheduleWndForHVAC.chkThursdayUse.IsChecked.Value ? 1 : 0);
          this.SetValueForController ((ushort)287, (double)usValue);
          usValue = (ushort)(scheduleWndForHVAC.chkFridayUse.IsChecked.Value ? 1 : 0);
          this.SetValueForController ((ushort)288, (double)usValue);
          usValue = (ushort)(scheduleWndForHVAC.chkSaturdayUse.IsChecked.Value ? 1 : 0);
          // Only this final write passes the changed_schedule text.
          this.SetValueForController ((ushort)289, (double)usValue, Res2Str ("changed_schedule"));
        }
      }
    }

    /// <summary>
    /// Twelve inputs share the word at offset 247 and each owns one bit: DI1 uses mask 1 and DIn
    /// uses 1 shifted left by n minus 1, so DI12 uses 2048. The mask is passed twice to
    /// SettingBitValue3 together with the N.C and N.O labels.
    /// </summary>
    private void btnDI1_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 1;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");

    }
    private void btnDI2_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 2;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    private void btnDI3_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 4;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    private void btnDI4_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 8;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    /// <summary>
    /// Mask 16 selects bit 4 of the shared word at 247.
    /// </summary>
    private void btnDI5_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 16;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    private void btnDI6_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 32;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    private void btnDI7_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 64;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    private void btnDI8_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 128;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    /// <summary>
    /// Mask 256 selects bit 8, the first bit outside the low byte of the shared word.
    /// </summary>
    private void btnDI9_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 256;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    private void btnDI10_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 512;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    private void btnDI11_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 1024;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }
    /// <summary>
    /// Mask 2048 selects bit 11, the highest of the twelve input bits.
    /// </summary>
    private void btnDI12_Click (object sender, RoutedEventArgs e)
    {
      ushort startOffset = 247;
      ushort num = 2048;
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SettingBitValue3 (sender, startOffset, num, num,
          "N.C", "N.O");
    }

    /// <summary>
    /// Alarm delays at 249 to 251 and 255 to 260 follow the matched-zero pattern, each reading the
    /// current word at its offset minus 200.
    /// </summary>
    private void btnSetAlarm1_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 249, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 49 ] == 0));
    }

    private void btnSetAlarm2_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 250, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 50 ] == 0));
    }

    /// <summary>
    /// The only alarm delay that allows up to 600 seconds rather than 250.
    /// </summary>
    private void btnSetAlarm3_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 251, 1.0, this.Range2Str ("1~600", Res2Str ("sec")), 1.0, 600.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 51 ] == 0));
    }

    private void btnSetAlarm4_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 255, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 55 ] == 0));
    }

    private void btnSetAlarm5_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 256, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 56 ] == 0));
    }

    private void btnSetAlarm6_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 257, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 57 ] == 0));
    }

    private void btnSetAlarm7_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 258, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 58 ] == 0));
    }

    private void btnSetAlarm8_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 259, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 59 ] == 0));
    }

    private void btnSetAlarm9_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, Res2Str ("sec"), 260, 1.0, this.Range2Str ("1~250", Res2Str ("sec")), 1.0, 250.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 60 ] == 0));
    }

    /// <summary>
    /// The minimum -20.1 sits one tenth below the -20.0 in the range text, and the matched value
    /// -201.0 equals that minimum times the 10.0 scale; the word at index 158 is compared with -201
    /// directly, without the ushort cast used in the zero checks.
    /// </summary>
    private void btnSetupAlarm_LowTemp_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, "℃", 358, 10.0, this.Range2Str ("-20.0~80.0", "℃"), -20.1, 80.0, true, -201.0, Res2Str ("unused"), (this.controller.recent_data[ 158 ] == -201));
    }

    /// <summary>
    /// Same -201 pairing as the low limit, tested against the word at index 159.
    /// </summary>
    private void btnSetupAlarm_HighTemp_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, "℃", 359, 10.0, this.Range2Str ("-20.0~80.0", "℃"), -20.1, 80.0, true, -201.0, Res2Str ("unused"), (this.controller.recent_data[ 159 ] == -201));
    }

    /// <summary>
    /// Humidity alarms at 360 and 361 use 0.0 both as the minimum and as the matched "unused"
    /// value, tested against indexes 160 and 161.
    /// </summary>
    private void btnSetupAlarm_LowHumi_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, "%", 360, 10.0, this.Range2Str ("0.0~100.0", "%"), 0.0, 100.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 160 ] == 0));
    }

    private void btnSetupAlarm_HighHumi_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, "%", 361, 10.0, this.Range2Str ("0.0~100.0", "%"), 0.0, 100.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 161 ] == 0));
    }

    /// <summary>
    /// A count rather than a time: 1 to 20 at offset 362, with a matched 0 tested against the word
    /// at index 162.
    /// </summary>
    private void btnAlarm_LPUnstable_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue_SingleMatchedValue (sender, "회", 362, 1.0, this.Range2Str ("1~20", "회"), 1.0, 20.0, true, 0.0, Res2Str ("unused"), ((ushort)this.controller.recent_data[ 162 ] == 0));
    }

    /// <summary>
    /// In each record-limit pair the upper limit uses the higher offset: 352 over 351 for
    /// temperature and 354 over 353 for humidity.
    /// </summary>
    private void btnRecord_TempUpperLimit_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue (sender, "℃", 352, 10.0, this.Range2Str ("-50.0~150.0", "℃"), -50.0, 150.0);
    }

    private void btnRecord_TempLowerLimit_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue (sender, "℃", 351, 10.0, this.Range2Str ("-50.0~150.0", "℃"), -50.0, 150.0);
    }

    private void btnRecord_HumiUpperLimit_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue (sender, "%", 354, 10.0, this.Range2Str ("0.0~100.0", "%"), 0.0, 100.0);
    }

    private void btnRecord_HumiLowerLimit_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue (sender, "%", 353, 10.0, this.Range2Str ("0.0~100.0", "%"), 0.0, 100.0);
    }

    /// <summary>
    /// Humidity calibration at 356 allows -20.0 to 20.0, wider than the -9.9 to 9.9 temperature
    /// calibrations at 308 to 311.
    /// </summary>
    private void btnCal_HumiSensor_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue (sender, "%", 356, 10.0, this.Range2Str ("-20.0~20.0", "%"), -20.0, 20.0);
    }

    private void btnCal_IntempSensor_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue (sender, "℃", 308, 10.0, this.Range2Str ("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnCal_DefSensor_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue (sender, "℃", 309, 10.0, this.Range2Str ("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnCal_FumSensor_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue (sender, "℃", 310, 10.0, this.Range2Str ("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnCal_DisSensor_Click (object sender, RoutedEventArgs e)
    {
      if (this.controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.SetupControllerValue (sender, "℃", 311, 10.0, this.Range2Str ("-9.9~9.9", "℃"), -9.9, 9.9);
    }
    /// <summary>
    /// Three options keyed 0 to 2, read from index 129 and written to offset 329.
    /// </summary>
    private void btnCoolingStop_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, ("편차"));
      items.Add(1, ("듀얼"));
      items.Add(2, ("동시"));
      if (controller.IsRunning)
      {
        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue(sender, controller.recent_data[129], (ushort)329, true, items);
    }

    /// <summary>
    /// The four analog outputs share one six-option list keyed 0 to 5; output n reads index 95 plus
    /// n and writes offset 295 plus n, so AO1 uses 96 and 296.
    /// </summary>
    private void btnSetAO_AO1_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("냉방비례"));
      items.Add (1, ("난방비례"));
      items.Add (2, ("가습비례"));
      items.Add (3, ("제습비례"));
      items.Add (4, ("온도레코드"));
      items.Add (5, ("습도레코드"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 96 ], ( ushort )296, true, items);
    }
    private void btnSetAO_AO2_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("냉방비례"));
      items.Add (1, ("난방비례"));
      items.Add (2, ("가습비례"));
      items.Add (3, ("제습비례"));
      items.Add (4, ("온도레코드"));
      items.Add (5, ("습도레코드"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 97 ], ( ushort )297, true, items);
    }
    private void btnSetAO_AO3_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("냉방비례"));
      items.Add (1, ("난방비례"));
      items.Add (2, ("가습비례"));
      items.Add (3, ("제습비례"));
      items.Add (4, ("온도레코드"));
      items.Add (5, ("습도레코드"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 98 ], ( ushort )298, true, items);
    }
    private void btnSetAO_AO4_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("냉방비례"));
      items.Add (1, ("난방비례"));
      items.Add (2, ("가습비례"));
      items.Add (3, ("제습비례"));
      items.Add (4, ("온도레코드"));
      items.Add (5, ("습도레코드"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 99 ], ( ushort )299, true, items);
    }

    /// <summary>
    /// Analog output calibrations at 300 to 303 take whole percent values from -20 to 20 with scale
    /// 1.0.
    /// </summary>
    private void btnSetAO_AO1Cal_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "%", ( ushort )300, 1.0, Range2Str ("-20~20", "%"), -20.0, 20.0);
    }
    private void btnSetAO_AO2Cal_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "%", ( ushort )301, 1.0, Range2Str ("-20~20", "%"), -20.0, 20.0);
    }
    private void btnSetAO_AO3Cal_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "%", ( ushort )302, 1.0, Range2Str ("-20~20", "%"), -20.0, 20.0);
    }
    private void btnSetAO_AO4Cal_Click (object sender, RoutedEventArgs e)
    {
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerValue (sender, "%", ( ushort )303, 1.0, Range2Str ("-20~20", "%"), -20.0, 20.0);
    }

    /// <summary>
    /// The three sensor toggles at 305, 306 and 307 read their current state from indexes 105, 106
    /// and 107.
    /// </summary>
    private void btnSensorUse_DefTemp_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("사용안함"));
      items.Add (1, ("사용함"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 105 ], ( ushort )305, true, items);
    }
    private void btnSensorUse_Fumon_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("사용안함"));
      items.Add (1, ("사용함"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 106 ], ( ushort )306, true, items);
    }
    private void btnSetupDisTemp_Click (object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems ();
      items.Add (0, ("사용안함"));
      items.Add (1, ("사용함"));
      if (controller.IsRunning)
      {
        MessageBox.Show (Res2Str ("cant_change_on_running"), Res2Str ("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      SetupControllerListValue (sender, controller.recent_data[ 107 ], ( ushort )307, true, items);
    }
    /// <summary>
    /// Keys run from 1 for Sunday to 7 for Saturday, unlike the 0-based keys used elsewhere in this
    /// class. Calls to DayOfWeek() in this class resolve to this method rather than to
    /// System.DayOfWeek.
    /// </summary>
    private ListValueItems DayOfWeek ()
    {
      return new ListValueItems {
        {
          1,
          this.Res2Str ("sun")
        },
        {
          2,
          this.Res2Str ("mon")
        },
        {
          3,
          this.Res2Str ("tue")
        },
        {
          4,
          this.Res2Str ("wed")
        },
        {
          5,
          this.Res2Str ("thu")
        },
        {
          6,
          this.Res2Str ("fri")
        },
        {
          7,
          this.Res2Str ("sat")
        }
      };
    }
    /// <summary>
    /// Key 0 shows the "unused" text and key 1 the "used" text; btnSetupSchedule_Click calls it.
    /// </summary>
    private ListValueItems Useing ()
    {
      return new ListValueItems {
        {
          0,
          this.Res2Str ("unused")
        },
        {
          1,
          this.Res2Str ("used")
        }
      };
    }
    /// <summary>
    /// Resets only the model through its Init; the graph collections are left as they are.
    /// </summary>
    public override void InitializeUI ()
    {
      this.model.Init ();
    }
    /// <summary>
    /// Matches UpdateRealtimeGraphCall's two-double signature so the method can be handed to
    /// Dispatcher.BeginInvoke.
    /// </summary>
    private delegate void UpdateRealtimGraphDelegate (double value1, double value2);
  }
}
