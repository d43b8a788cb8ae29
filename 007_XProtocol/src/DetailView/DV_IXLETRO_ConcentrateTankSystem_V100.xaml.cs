/*
 * Plots three tank temperatures from one controller on a live chart in a detail view. UpdateUI
 * passes raw data to the model taken from the XAML resources, then queues UpdateRealtimeGraph on
 * the plotter's dispatcher. That method trims each series to a sliding window and appends the
 * model's newest temperatures. Init must run after InitializeComponent, since it reads the "model"
 * resource and the chart elements.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Common;
using Facilities;

using System.Windows.Markup;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_IXLETRO_ConcentrateTankSystem_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_IXLETRO_ConcentrateTankSystem_V100 : BaseDetailView
    {
        /// <summary>
        /// View model read from the "model" resource in Init; UpdateUI feeds it raw bytes and the
        /// graph reads its three temperature values.
        /// </summary>
        private DV_IXLETRO_ConcentrateTankSystem_V100Model model;
        private Color[] rt_colors = null;

        #region 차트 데이터 컬럼 정의
        /// <summary>
        /// Appended together with one shared timestamp, so all three series hold the same ascending
        /// dates.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        #endregion

        #region 컨트롤러 초기화
        public DV_IXLETRO_ConcentrateTankSystem_V100()
        {
            InitializeComponent();
            Init();
        }

        public DV_IXLETRO_ConcentrateTankSystem_V100(Common.Controller ctrl)
        {
            InitializeComponent();

            // controller must be set before its Name is shown, and UpdateUI returns early while it
            // is null.
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);

            Init();
        }
        #endregion

        #region 차트 초기화
        private void Init()
        {
            // A missing or mistyped resource leaves model null, and model.Update would then throw
            // outside any try block.
            model = this.Resources["model"] as DV_IXLETRO_ConcentrateTankSystem_V100Model;

            rt_colors = new Color[6];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(251, 95, 255);
            rt_colors[5] = Color.FromRgb(90, 170, 107);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();


            // Series labels are localized through Res2Str, and each series reuses the collection
            // instance that UpdateRealtimeGraph later trims and appends to.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, Res2Str("extraction_tank_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, Res2Str("conecentration_tank_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col3), rt_colors[2], 2, Res2Str("mix_tank_temp"));
        }

        /// <summary>
        /// Each item is plotted with X set to its Date converted through dateAxis and Y set to its
        /// Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        #endregion
        #region UI 업데이트
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;

            model.Update(data);

            // Queued asynchronously, so the collections are changed only on the plotter's
            // dispatcher thread, after this method has returned.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);
            
        }

        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Points older than RealtimeGraphWidth minutes are removed from the front; with a width of
        /// 10, anything past 600 seconds goes. Any exception is caught and discarded, which ends
        /// the update until the next UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            DateTime dt = DateTime.Now;

            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem first_rtgraph_col = rtgraph_col1[0];

                    if ((DateTime.Now - first_rtgraph_col.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem first_rtgraph_col = rtgraph_col2[0];

                    if ((DateTime.Now - first_rtgraph_col.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem first_rtgraph_col = rtgraph_col3[0];

                    if ((DateTime.Now - first_rtgraph_col.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }


                // Only col1's last date is checked, because all three series share timestamps. A
                // clock reading that is not later than that date adds nothing, which keeps the
                // dates strictly ascending.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last_rtgraph_col = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= last_rtgraph_col.Date) return;
                }

                // col1 takes the extraction tank, col2 the concentration tank and col3 the mix
                // tank temperature from the model.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = model.dExtraction_tank_temp });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = model.dConecentration_tank_temp });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = model.dMix_tank_temp });
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets only the model; the plotted points are kept.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
        #endregion

    }
}
