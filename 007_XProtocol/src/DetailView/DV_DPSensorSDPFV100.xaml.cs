/*
 * Shows live readings from a differential-pressure device and lets the user edit its settings.
 * UpdateUI takes each raw frame, reads the display settings from the controller's additional_List,
 * and decodes a signed 16-bit value from bytes 3 and 4. It scales that value by "Multiply" and
 * shows it on the circular gauge. PT_DPSensorSDPFV100 decides the two warning LEDs, and the value
 * is posted through the dispatcher to a graph that keeps only a recent time window. The button
 * handlers open list or value dialogs and write the chosen setting back into additional_List and
 * through XProtocolManager. Only the Controller overload of the constructor assigns controller
 * here, and UpdateUI and the handlers dereference it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Util;
using XProtocol.ProcessProtocol;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_DPSensorSDPFV100 : BaseDetailView
    {
        //차압센서

        #region member variable
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        delegate void UpdateGaugeDelegate(string prop, double value);
        /// <summary>
        /// Matches UpdateRealtimeGraphCall so that call can be posted to the plotter's dispatcher
        /// with its argument packed in an object array.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1);
        #endregion

        #region Constructor
        public DV_DPSensorSDPFV100()
        {
            InitializeComponent();
            InitializeUI();

            Color[] clrs = { Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // The line is bound to rtgraph_col1 through an observable data source, so adding to or
            // removing from the collection updates the plot: an orange line, 2 wide, labelled with
            // the "dp" resource string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), clrs[0], 2, Res2Str("dp"));
        }

        public DV_DPSensorSDPFV100(Controller ctr)
        {
            InitializeComponent();
            InitializeUI();

            // The controller's name is shown before controller is stored, since the text block
            // needs only the name.
            UpdateTextBlock(txtDetailController, ctr.Name);
            this.controller = ctr;

            Color[] clrs = { Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), clrs[0], 2, Res2Str("dp"));
        }
        #endregion

        #region private Method
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The date axis turns each item's DateTime into a double, so X is time and Y is the
            // scaled reading.
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);

            return source;
        }
        #endregion

        #region override Method
        public override void UpdateUI(byte[] data)
        {
            // Null or empty frames are ignored; any other frame must hold at least five bytes,
            // because indexes 3 and 4 are read below.
            if (data == null) return;
            if (data.Length == 0) return;

            // 데이터 업데이트

            byte[] tmpbytes = new byte[2];

            // Settings are read again on every frame, so a change made through the buttons shows
            // up with the next frame.
            string unit2 = (string)this.controller.additional_List["Unit"];

            double decimalPlace = Convert.ToDouble(this.controller.additional_List["Multiply"]);
            double UsedLowDP = Convert.ToDouble(this.controller.additional_List["IsUsedLowDP"]);
            double LowDP = Convert.ToDouble(this.controller.additional_List["LowDP"]);
            double UsedHighDP = Convert.ToDouble(this.controller.additional_List["IsUsedHighDP"]);
            double HighDP = Convert.ToDouble(this.controller.additional_List["HighDP"]);
            
            UpdateTextBlock(txtSetupUnit, unit2);
            UpdateTextBlock(txtSetupMultiply, decimalPlace.ToString());
            UpdateTextBlock(txtSetupHighDP, HighDP.ToString() + unit2);
            UpdateTextBlock(txtSetupLowDP, LowDP.ToString() + unit2);
            UpdateTextBlock(txtSetupUsedHighDP, UsedHighDP > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSetupUsedLowDP, UsedLowDP > 0 ? Res2Str("used") : Res2Str("unused"));

            // Byte 3 is the high byte and byte 4 the low byte; they are swapped so BitConverter
            // reads them as a little-endian Int16. Example: 0x01, 0x2C gives 300, and with
            // Multiply 0.1 that is 30.0; 0xFF, 0x38 gives -200, which scales to -20.0.
            tmpbytes[0] = data[4];
            tmpbytes[1] = data[3];
            Int16 di = BitConverter.ToInt16(tmpbytes, 0);
            
            // 차압 - 계측기
            double v = (double)(di * decimalPlace);
            double v2 = v;

            // The gauge shows the scaled value with the configured unit text.
            SetGaguge(DPGauge, v, unit2);
            
            Dictionary<int, string> wrns = new Dictionary<int, string>();

            // The protocol class fills wrns from the raw frame; this view reads key 0 as the
            // low-DP warning and key 1 as the high-DP warning.
            PT_DPSensorSDPFV100.Instance().CheckWarningData(controller, data, wrns);

            // SetLEDForWarning(1, 1, ...) lights an indicator and (0, 0, ...) turns it off, so
            // each LED follows the current frame only.
            if (wrns.ContainsKey(0)) SetLEDForWarning(1, 1, imgWarnLowDP);
            else SetLEDForWarning(0, 0, imgWarnLowDP);
            if (wrns.ContainsKey(1)) SetLEDForWarning(1, 1, imgWarnHighDP);
            else SetLEDForWarning(0, 0, imgWarnHighDP);

            UpdateRealtimeGraph(v2);
        }

        private void UpdateRealtimeGraph(double value1)
        {
            // The update is queued asynchronously on the plotter's dispatcher, so the observable
            // collection is only changed on the UI thread, even when frames arrive on another
            // thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1 });
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // One timestamp is taken for the new point, while the trimming below compares against
            // the clock at each step.
            DateTime _now = DateTime.Now;
            try
            {
                // Removes points from the front while they are older than RealtimeGraphWidth * 60
                // seconds; with a width of 5 that is 300 s. Points are appended in time order, so
                // the loop stops at the first one still inside the window.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem x = rtgraph_col1[0];
                        if ((DateTime.Now - x.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth*60)
                            rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem gi = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A point is dropped unless its time is later than the last point's. This
                    // keeps X strictly increasing; if two frames land on the same clock value, the
                    // second is discarded.
                    if (_now <= gi.Date) return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = _now, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed update only loses that point.
                Util.Logging.PrintLog("DV_DPSensorSDPFV100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void SetGaguge(HVACControlLibrary.CircularGaugeControl gauge, double value,string unit)
        {
            // Off the gauge's thread, the method re-queues itself on the application dispatcher
            // with the same arguments, which then takes the direct branch.
            if (gauge.CheckAccess())
            {
                gauge.CurrentValue = value;
                gauge.CurrentValueTextUnit = unit;
            }
            else
                Application.Current.Dispatcher.BeginInvoke((new Action<HVACControlLibrary.CircularGaugeControl, double,string>(SetGaguge)), new object[] { gauge, value, unit });
        }

        /// <summary>
        /// Resets the view: the gauge goes to its minimum with no unit, the settings text is
        /// cleared and both LEDs are turned off. Both constructors call it before any controller is
        /// assigned.
        /// </summary>
        public override void InitializeUI()
        {
            SetGaguge(DPGauge, DPGauge.MinValue, "");

            UpdateTextBlock(txtSetupUnit, "");
            UpdateTextBlock(txtSetupMultiply, "");
            UpdateTextBlock(txtSetupHighDP, "");
            UpdateTextBlock(txtSetupLowDP, "");
            UpdateTextBlock(txtSetupUsedHighDP, "");
            UpdateTextBlock(txtSetupUsedLowDP, "");
            SetLEDForWarning(0, 0, imgWarnHighDP);
            SetLEDForWarning(0, 0, imgWarnLowDP);
        }
        #endregion

        #region UIEvent
        /// <summary>
        /// Stores the dialog's chosen item text (NewItem) under key. The key is returned early if
        /// it is missing, and it is only written when the dialog returns true. The in-memory value
        /// is replaced before XProtocolManager is asked to apply it. On success the change is
        /// logged through InsertControllingData and confirmed; on failure the manager's error
        /// message is shown.
        /// </summary>
        private void SetupAdditional(ListValueItems items, string key, string title, int selectedIndex)
        {
            if (!this.controller.additional_List.ContainsKey(key))
            {
                return;
            }

            SetupWnd_ListValues wnd = new SetupWnd_ListValues();
            wnd.Owner = XProtocolManager.Instance().Owner;
            wnd.ItemName = title;
            wnd.ValueIndex = selectedIndex;
            wnd.Values = items;

            if (wnd.ShowDialog() == true)
            {
                (this.controller.additional_List)[key] = wnd.NewItem;

                if (XProtocolManager.Instance().SetupChangeAdditionalInfo(this.controller, key))
                {
                    string inserttitle = string.Format("{0} {1} : {2}", title, Res2Str("changed"), wnd.NewItem);
                    InsertControllingData(controller.ConverterID, controller.ID, 0, inserttitle);
                    MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }


        /// <summary>
        /// Same flow as SetupAdditional, but it stores the chosen index rather than the text. This
        /// gives the IsUsed keys 0 or 1, which UpdateUI tests with &gt; 0. The logged text still
        /// uses NewItem.
        /// </summary>
        private void SetupAdditionalToSelectedIndex(ListValueItems items, string key, string title, int selectedIndex)
        {
            if (!this.controller.additional_List.ContainsKey(key))
            {
                return;
            }

            SetupWnd_ListValues wnd = new SetupWnd_ListValues();
            wnd.Owner = XProtocolManager.Instance().Owner;
            wnd.ItemName = title;
            wnd.ValueIndex = selectedIndex;
            wnd.Values = items;

            if (wnd.ShowDialog() == true)
            {
                (this.controller.additional_List)[key] = wnd.ValueIndex;

                if (XProtocolManager.Instance().SetupChangeAdditionalInfo(this.controller, key))
                {
                    string inserttitle = string.Format("{0} {1} : {2}", title, Res2Str("changed"), wnd.NewItem);
                    InsertControllingData(controller.ConverterID, controller.ID, 0, inserttitle);
                    MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void btnSetupUnit_Click(object sender, RoutedEventArgs e)
        {
            string key = "Unit";
            if (!this.controller.additional_List.ContainsKey(key))
            {
                return;
            }

            string title = Res2Str("setup_unit");
            // The unit is stored as display text, so the current choice is found by matching it
            // against the list below.
            string selectedValue = (string)this.controller.additional_List[key];

            ListValueItems items = new ListValueItems();
            items.Add(0, "㎜Aq");
            items.Add(1, "㎜H20");
            items.Add(2, "inH20");
            items.Add(3, "㎩");
            items.Add(4, "KPR");
            items.Add(5, "MPR");
            items.Add(6, "BRP");
            items.Add(7, "mBRP");
            items.Add(8, "K6/㎠");
            items.Add(9, "㎜H6");
            items.Add(10, "PSI");

            // Stays -1 when the stored text matches none of the items.
            int selectedIndex = -1;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] == selectedValue)
                {
                    selectedIndex = i;
                    break;
                }
            }

            SetupAdditional(items, key, title, selectedIndex);
        }

        private void btnSetupMultiply_Click(object sender, RoutedEventArgs e)
        {
            string key = "Multiply";
            if (!this.controller.additional_List.ContainsKey(key))
            {
                return;
            }

            string title = Res2Str("setup_decimal_place");
            double selectedValue = Convert.ToDouble(this.controller.additional_List[key]);

            ListValueItems items = new ListValueItems();
            items.Add(0, "1");
            items.Add(1, "0.1");
            items.Add(2, "0.01");
            items.Add(3, "0.001");
            items.Add(4, "0.0001");

            // The selected index comes from the digit count of the stored multiplier. For 0.01,
            // "0.01" becomes "001", length 3, giving index 2, the "0.01" item; 1 gives "1" and
            // index 0; 0.0001 gives index 4.
            SetupAdditional(items, key, title, selectedValue.ToString().Replace(".","").Length - 1);
        }

        private void btnSetupUsedLowDP_Click(object sender, RoutedEventArgs e)
        {
            string key = "IsUsedLowDP";
            if (!this.controller.additional_List.ContainsKey(key))
            {
                return;
            }

            string title = Res2Str("low_dp_enable");
            double selectedValue = Convert.ToDouble(this.controller.additional_List[key]);

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Any positive stored flag preselects "used" (index 1); zero or less preselects
            // "unused".
            SetupAdditionalToSelectedIndex(items, key, title, selectedValue > 0 ? 1 : 0);
        }

        private void btnSetupUsedHighDP_Click(object sender, RoutedEventArgs e)
        {
            string key = "IsUsedHighDP";
            if (!this.controller.additional_List.ContainsKey(key))
            {
                return;
            }

            string title = Res2Str("high_dp_enable");
            double selectedValue = Convert.ToDouble(this.controller.additional_List[key]);

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupAdditionalToSelectedIndex(items, key, title, selectedValue > 0 ? 1 : 0);
        }

        private void btnSetupLowDP_Click(object sender, RoutedEventArgs e)
        {
            string key = "LowDP";
            if (!this.controller.additional_List.ContainsKey(key))
            {
                return;
            }

            string title = Res2Str("low_dp");
            double selectedValue = Convert.ToDouble(this.controller.additional_List[key]);
            string unit = (string)this.controller.additional_List["Unit"];

            // Passes the current value with its unit as the display text, and the bounds -100 and
            // 100 with a matching range hint, to the base SetupChangeAdditionalInfo for the LowDP
            // key.
            SetupChangeAdditionalInfo(title, selectedValue.ToString() + unit, unit, key, 1, "-100~100" + unit, -100, 100);
        }

        private void btnSetupHighDP_Click(object sender, RoutedEventArgs e)
        {
            string key = "HighDP";
            if (!this.controller.additional_List.ContainsKey(key))
            {
                return;
            }

            string title = Res2Str("high_dp");
            double selectedValue = Convert.ToDouble(this.controller.additional_List[key]);
            string unit = (string)this.controller.additional_List["Unit"];

            // The high threshold uses the same -100 to 100 bounds and unit text as the low
            // threshold.
            SetupChangeAdditionalInfo(title, selectedValue.ToString() + unit, unit, key, 1, "-100~100" + unit, -100, 100);
        }
        #endregion
    }
}
