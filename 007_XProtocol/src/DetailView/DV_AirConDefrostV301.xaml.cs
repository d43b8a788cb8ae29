#pragma warning disable 1591

namespace XProtocol.DetailView {
    
    
    /// <summary>
    /// DV_AirConDefrostV301
    /// </summary>
    public partial class DV_AirConDefrostV301 : XProtocol.DetailView.BaseDetailView, System.Windows.Markup.IComponentConnector {
        
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        
        
        #line 13 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtDetailController;
        
        #line default
        #line hidden
        
        
        #line 59 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgDefrost;
        
        #line default
        #line hidden
        
        
        #line 64 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgPower;
        
        #line default
        #line hidden
        
        
        #line 65 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Border bdAni;
        
        #line default
        #line hidden
        
        
        #line 66 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal Facilities.TemperHumid ani;
        
        #line default
        #line hidden
        
        
        #line 70 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal Microsoft.Research.DynamicDataDisplay.ChartPlotter realtimePlotter;
        
        #line default
        #line hidden
        
        
        #line 71 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal Microsoft.Research.DynamicDataDisplay.Charts.HorizontalDateTimeAxis dateAxis;
        
        #line default
        #line hidden
        
        
        #line 72 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal Microsoft.Research.DynamicDataDisplay.Header plotterHeader1;
        
        #line default
        #line hidden
        
        
        #line 85 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal Microsoft.Research.DynamicDataDisplay.VerticalAxisTitle plotterUnit1;
        
        #line default
        #line hidden
        
        
        #line 87 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal Microsoft.Research.DynamicDataDisplay.HorizontalAxisTitle plotterXAxisTitle1;
        
        #line default
        #line hidden
        
        
        #line 98 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.RowDefinition HumidCurrentInCurValuesPanel;
        
        #line default
        #line hidden
        
        
        #line 104 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock curTemper;
        
        #line default
        #line hidden
        
        
        #line 118 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock curHumid;
        
        #line default
        #line hidden
        
        
        #line 130 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock curHumidCurrent;
        
        #line default
        #line hidden
        
        
        #line 143 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgSystemRemoteStop;
        
        #line default
        #line hidden
        
        
        #line 147 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgSystemCooling;
        
        #line default
        #line hidden
        
        
        #line 151 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgSystemHeating;
        
        #line default
        #line hidden
        
        
        #line 155 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgSystemHumid;
        
        #line default
        #line hidden
        
        
        #line 159 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgSystemDehumid;
        
        #line default
        #line hidden
        
        
        #line 176 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputComp1;
        
        #line default
        #line hidden
        
        
        #line 180 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputSol1;
        
        #line default
        #line hidden
        
        
        #line 184 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputComp2;
        
        #line default
        #line hidden
        
        
        #line 188 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputSol2;
        
        #line default
        #line hidden
        
        
        #line 192 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputHeater1;
        
        #line default
        #line hidden
        
        
        #line 196 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputHeater2;
        
        #line default
        #line hidden
        
        
        #line 200 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputHeater3;
        
        #line default
        #line hidden
        
        
        #line 204 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputHeater4;
        
        #line default
        #line hidden
        
        
        #line 208 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputHeater5;
        
        #line default
        #line hidden
        
        
        #line 212 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputAirBlower;
        
        #line default
        #line hidden
        
        
        #line 216 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputHumid1;
        
        #line default
        #line hidden
        
        
        #line 220 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputDefrost;
        
        #line default
        #line hidden
        
        
        #line 224 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputWaterSupply;
        
        #line default
        #line hidden
        
        
        #line 228 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgOutputDrain;
        
        #line default
        #line hidden
        
        
        #line 245 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnAirBlower;
        
        #line default
        #line hidden
        
        
        #line 251 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnComp1;
        
        #line default
        #line hidden
        
        
        #line 257 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnComp2;
        
        #line default
        #line hidden
        
        
        #line 263 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnTemperSensor;
        
        #line default
        #line hidden
        
        
        #line 269 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnHumidSensor;
        
        #line default
        #line hidden
        
        
        #line 275 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnHumidificationCheck;
        
        #line default
        #line hidden
        
        
        #line 281 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnWaterLeakCheck;
        
        #line default
        #line hidden
        
        
        #line 290 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnHiTemperCheck;
        
        #line default
        #line hidden
        
        
        #line 296 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnHeaterCheck;
        
        #line default
        #line hidden
        
        
        #line 302 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnAmpereLack;
        
        #line default
        #line hidden
        
        
        #line 308 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnDrainCheck;
        
        #line default
        #line hidden
        
        
        #line 314 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnOverAmpereCheck;
        
        #line default
        #line hidden
        
        
        #line 321 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnWaterSupplyCheck;
        
        #line default
        #line hidden
        
        
        #line 327 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnFilter;
        
        #line default
        #line hidden
        
        
        #line 331 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnDefrost;
        
        #line default
        #line hidden
        
        
        #line 335 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Image imgWarnWaterShortageCheck;
        
        #line default
        #line hidden
        
        
        #line 339 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtWarnWaterShortageCheck;
        
        #line default
        #line hidden
        
        
        #line 349 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtCoolingProportion;
        
        #line default
        #line hidden
        
        
        #line 357 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtTemperRecord;
        
        #line default
        #line hidden
        
        
        #line 365 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtHumidRecord;
        
        #line default
        #line hidden
        
        
        #line 374 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtComp1AccumTime;
        
        #line default
        #line hidden
        
        
        #line 383 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtComp2AccumTime;
        
        #line default
        #line hidden
        
        
        #line 392 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtHeater1AccumTime;
        
        #line default
        #line hidden
        
        
        #line 401 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtHeater2AccumTime;
        
        #line default
        #line hidden
        
        
        #line 410 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtHeater3AccumTime;
        
        #line default
        #line hidden
        
        
        #line 419 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtHeater4AccumTime;
        
        #line default
        #line hidden
        
        
        #line 428 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtHeater5AccumTime;
        
        #line default
        #line hidden
        
        
        #line 437 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtHumid1AccumTime;
        
        #line default
        #line hidden
        
        
        #line 447 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupTemper;
        
        #line default
        #line hidden
        
        
        #line 451 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupTemper;
        
        #line default
        #line hidden
        
        
        #line 457 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupHumid;
        
        #line default
        #line hidden
        
        
        #line 461 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupHumid;
        
        #line default
        #line hidden
        
        
        #line 467 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupCoolingDeviation;
        
        #line default
        #line hidden
        
        
        #line 471 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupCoolingDeviation;
        
        #line default
        #line hidden
        
        
        #line 475 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupHeatingDeviation;
        
        #line default
        #line hidden
        
        
        #line 479 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupHeatingDeviation;
        
        #line default
        #line hidden
        
        
        #line 483 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupHumidifyDeviation;
        
        #line default
        #line hidden
        
        
        #line 487 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupHumidifyDeviation;
        
        #line default
        #line hidden
        
        
        #line 491 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupDehumidifyDeviation;
        
        #line default
        #line hidden
        
        
        #line 495 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupDehumidifyDeviation;
        
        #line default
        #line hidden
        
        
        #line 503 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Border bdParameterPanel;
        
        #line default
        #line hidden
        
        
        #line 507 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupPowerCutReturn;
        
        #line default
        #line hidden
        
        
        #line 511 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupPowerCutReturn;
        
        #line default
        #line hidden
        
        
        #line 515 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupStopDelay;
        
        #line default
        #line hidden
        
        
        #line 519 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupStopDelay;
        
        #line default
        #line hidden
        
        
        #line 523 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupCompAlarm;
        
        #line default
        #line hidden
        
        
        #line 527 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupCompAlarm;
        
        #line default
        #line hidden
        
        
        #line 531 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupTemperDeviation;
        
        #line default
        #line hidden
        
        
        #line 535 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupTemperDeviation;
        
        #line default
        #line hidden
        
        
        #line 539 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupHumidDeviation;
        
        #line default
        #line hidden
        
        
        #line 543 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupHumidDeviation;
        
        #line default
        #line hidden
        
        
        #line 547 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupAmpereDeviation;
        
        #line default
        #line hidden
        
        
        #line 551 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupAmpereDeviation;
        
        #line default
        #line hidden
        
        
        #line 555 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupSetupVoltage;
        
        #line default
        #line hidden
        
        
        #line 559 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupSetupVoltage;
        
        #line default
        #line hidden
        
        
        #line 563 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupSetupCapacity;
        
        #line default
        #line hidden
        
        
        #line 567 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupSetupCapacity;
        
        #line default
        #line hidden
        
        
        #line 571 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupDrainCount;
        
        #line default
        #line hidden
        
        
        #line 575 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupDrainCount;
        
        #line default
        #line hidden
        
        
        #line 579 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupCompDelay;
        
        #line default
        #line hidden
        
        
        #line 583 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupCompDelay;
        
        #line default
        #line hidden
        
        
        #line 587 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupHeatingDelay;
        
        #line default
        #line hidden
        
        
        #line 591 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupHeatingDelay;
        
        #line default
        #line hidden
        
        
        #line 595 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupPumpDown;
        
        #line default
        #line hidden
        
        
        #line 599 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupPumpDown;
        
        #line default
        #line hidden
        
        
        #line 603 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupHumidifierType;
        
        #line default
        #line hidden
        
        
        #line 607 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupHumidifierType;
        
        #line default
        #line hidden
        
        
        #line 611 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupCoolingStep;
        
        #line default
        #line hidden
        
        
        #line 615 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupCoolingStep;
        
        #line default
        #line hidden
        
        
        #line 619 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupDehumidStep;
        
        #line default
        #line hidden
        
        
        #line 623 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupDehumidStep;
        
        #line default
        #line hidden
        
        
        #line 627 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupHeatingStep;
        
        #line default
        #line hidden
        
        
        #line 631 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupHeatingStep;
        
        #line default
        #line hidden
        
        
        #line 635 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupHumidStep;
        
        #line default
        #line hidden
        
        
        #line 639 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupHumidStep;
        
        #line default
        #line hidden
        
        
        #line 643 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.Button btnSetupHiTemperWarning;
        
        #line default
        #line hidden
        
        
        #line 647 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
        internal System.Windows.Controls.TextBlock txtSetupHiTemperWarning;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        private System.Windows.Media.Color[] rt_colors = null;
        public DV_AirConDefrostV301() {
            InitializeComponent();
            rt_colors = new System.Windows.Media.Color[2];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 161, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 250, 6);
            rtgraph_col1 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                rt_colors[0],
                2,
                Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                rt_colors[1],
                2,
                Res2Str("humi"));
        }
        public DV_AirConDefrostV301(Common.Controller ctrl, string controllerName) {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            rt_colors = new System.Windows.Media.Color[2];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 161, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 250, 6);
            rtgraph_col1 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                rt_colors[0],
                2,
                Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                rt_colors[1],
                2,
                Res2Str("humi"));
            if (ctrl.ProtocolKey.Equals("ACDDC400RDFOV302001")) {
                ShowControl(imgWarnWaterShortageCheck, true);
                ShowControl(txtWarnWaterShortageCheck, true);
            }
            else {
                ShowControl(imgWarnWaterShortageCheck, false);
                ShowControl(txtWarnWaterShortageCheck, false);
            }
        }
        
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates) {
            Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> rate_source = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            rate_source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            rate_source.SetYMapping(ci => ci.Rate);
            return rate_source;
        }
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        
        private void ShowHumidCurrentInCurValuesPanel(bool bShow) {
            if (HumidCurrentInCurValuesPanel.CheckAccess()) ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall),
                    bShow);
        }
        
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow) {
            if (bShow) HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(0);
        }
        
        private void ShowParameterSetup(byte value, byte compare) {
            if ((value & compare) > 0) {
                ShowControl(bdParameterPanel, false);
            }
            else {
                ShowControl(bdParameterPanel, true);
            }
        }
        
        public override void UpdateUI(byte[] data) {
            if (data == null) return;
            if (data.Length == 0) return;
            byte[] b = new byte[2];
            b[0] = data[4];
            b[1] = data[3];
            short h = System.BitConverter.ToInt16(b, 0);
            ushort i;
            double d = (double)h * 0.1;
            string s = d.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, s);
            b[0] = data[6];
            b[1] = data[5];
            i = System.BitConverter.ToUInt16(b, 0);
            d = (double)i * 0.1;
            s = d.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, s);
            b[0] = data[8];
            b[1] = data[7];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, s);
            b[0] = data[10];
            b[1] = data[9];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, s);
            b[0] = data[12];
            b[1] = data[11];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarm, s);
            double tempValue;
            double humidValue;
            sbyte g = (sbyte)data[16];
            d = (double)g * 0.1;
            s = d.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperDeviation, s);
            g = (sbyte)data[18];
            d = (double)g * 0.1;
            s = d.ToString() + "%";
            UpdateTextBlock(txtSetupHumidDeviation, s);
            g = (sbyte)data[20];
            d = (double)g * 0.1;
            s = d.ToString() + "A";
            UpdateTextBlock(txtSetupAmpereDeviation, s);
            b[0] = data[22];
            b[1] = data[21];
            i = System.BitConverter.ToUInt16(b, 0);
            s = (i == 0 ? "220V" : (i == 1 ? "380V" : "440V"));
            UpdateTextBlock(txtSetupSetupVoltage, s);
            b[0] = data[24];
            b[1] = data[23];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + "㎏/h";
            UpdateTextBlock(txtSetupSetupCapacity, s);
            b[0] = data[26];
            b[1] = data[25];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDrainCount, s);
            b[0] = data[28];
            b[1] = data[27];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, s);
            b[0] = data[30];
            b[1] = data[29];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, s);
            b[0] = data[32];
            b[1] = data[31];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, s);
            b[0] = data[34];
            b[1] = data[33];
            i = System.BitConverter.ToUInt16(b, 0);
            switch (i) {
                case 0:
                    s = Res2Str("unused");
                    break;
                case 1:
                    s = Res2Str("electrode");
                    break;
                case 2:
                    s = Res2Str("heat_type");
                    break;
                case 3:
                    s = Res2Str("proportion");
                    break;
                default:
                    s = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupHumidifierType, s);
            if (i == 1) ShowHumidCurrentInCurValuesPanel(true);
            else
                ShowHumidCurrentInCurValuesPanel(false);
            b[0] = data[36];
            b[1] = data[35];
            i = System.BitConverter.ToUInt16(b, 0);
            if (i == 0) s = Res2Str("unused");
            else if (i == 3) s = Res2Str("proportion");
            else
                s = i.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupCoolingStep, s);
            b[0] = data[38];
            b[1] = data[37];
            i = System.BitConverter.ToUInt16(b, 0);
            if (i == 0) s = Res2Str("unused");
            else if (i == 3) s = Res2Str("proportion");
            else
                s = i.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupDehumidStep, s);
            b[0] = data[40];
            b[1] = data[39];
            i = System.BitConverter.ToUInt16(b, 0);
            if (i == 0) s = Res2Str("unused");
            else if (i == 6) s = Res2Str("proportion");
            else
                s = i.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, s);
            b[0] = data[42];
            b[1] = data[41];
            i = System.BitConverter.ToUInt16(b, 0);
            if (i == 0) s = Res2Str("unused");
            else if (i == 2) s = Res2Str("proportion");
            else
                s = i.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHumidStep, s);
            b[0] = data[44];
            b[1] = data[43];
            i = System.BitConverter.ToUInt16(b, 0);
            d = (double)i * 0.1;
            s = d.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, s);
            b[0] = data[46];
            b[1] = data[45];
            i = System.BitConverter.ToUInt16(b, 0);
            d = (double)i * 0.1;
            s = d.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, s);
            b[0] = data[48];
            b[1] = data[47];
            i = System.BitConverter.ToUInt16(b, 0);
            d = (double)i * 0.1;
            s = d.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, s);
            b[0] = data[50];
            b[1] = data[49];
            i = System.BitConverter.ToUInt16(b, 0);
            d = (double)i * 0.1;
            s = d.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, s);
            b[0] = data[54];
            b[1] = data[53];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, s);
            b[0] = data[56];
            b[1] = data[55];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, s);
            b[0] = data[58];
            b[1] = data[57];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, s);
            b[0] = data[60];
            b[1] = data[59];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, s);
            b[0] = data[62];
            b[1] = data[61];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, s);
            b[0] = data[64];
            b[1] = data[63];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, s);
            b[0] = data[66];
            b[1] = data[65];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater5AccumTime, s);
            b[0] = data[68];
            b[1] = data[67];
            i = System.BitConverter.ToUInt16(b, 0);
            s = i.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid1AccumTime, s);
            b[0] = data[72];
            b[1] = data[71];
            h = System.BitConverter.ToInt16(b, 0);
            d = (double)h * 0.1;
            s = d.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemperWarning, s);
            SetLEDForRemoteStop(data[118], 1, imgSystemRemoteStop);
            SetImagePowerButton(imgPower, data[76], 1);
            SetImageDefrostButton(imgDefrost, data[75], 4);
            SetLEDForSystem(data[76], 4, imgSystemCooling);
            SetLEDForSystem(data[76], 8, imgSystemHeating);
            SetLEDForSystem(data[76], 16, imgSystemHumid);
            SetLEDForSystem(data[76], 32, imgSystemDehumid);
            ShowParameterSetupButton(data[76], 1);
            SetLEDForWarning(data[78], 1, imgWarnAirBlower);
            SetLEDForWarning(data[78], 2, imgWarnComp1);
            SetLEDForWarning(data[78], 4, imgWarnComp2);
            SetLEDForWarning(data[78], 8, imgWarnTemperSensor);
            SetLEDForWarning(data[78], 16, imgWarnHumidSensor);
            SetLEDForWarning(data[78], 32, imgWarnHumidificationCheck);
            SetLEDForWarning(data[78], 64, imgWarnWaterLeakCheck);
            SetLEDForWarning(data[77], 1, imgWarnFilter);
            SetLEDForWarning(data[77], 2, imgWarnHiTemperCheck);
            SetLEDForWarning(data[77], 4, imgWarnDefrost);
            SetLEDForWarning(data[80], 1, imgWarnHeaterCheck);
            SetLEDForWarning(data[80], 2, imgWarnAmpereLack);
            SetLEDForWarning(data[80], 4, imgWarnDrainCheck);
            SetLEDForWarning(data[80], 8, imgWarnOverAmpereCheck);
            SetLEDForWarning(data[80], 16, imgWarnWaterSupplyCheck);
            SetLEDForWarning(data[80], 64, imgWarnWaterShortageCheck);
            b[0] = data[88];
            b[1] = data[87];
            i = System.BitConverter.ToUInt16(b, 0);
            UpdateTextBlock(txtCoolingProportion, i.ToString());
            b[0] = data[90];
            b[1] = data[89];
            i = System.BitConverter.ToUInt16(b, 0);
            UpdateTextBlock(txtTemperRecord, i.ToString());
            b[0] = data[92];
            b[1] = data[91];
            i = System.BitConverter.ToUInt16(b, 0);
            UpdateTextBlock(txtHumidRecord, i.ToString());
            b[0] = data[96];
            b[1] = data[95];
            i = System.BitConverter.ToUInt16(b, 0);
            d = (double)i * 0.1;
            s = d.ToString() + "A";
            UpdateTextBlock(curHumidCurrent, s);
            SetLEDForSystem(data[112], 1, imgOutputAirBlower);
            SetLEDForSystem(data[112], 2, imgOutputSol1);
            SetLEDForSystem(data[112], 4, imgOutputComp1);
            SetLEDForSystem(data[112], 8, imgOutputSol2);
            SetLEDForSystem(data[112], 16, imgOutputComp2);
            SetLEDForSystem(data[112], 32, imgOutputHeater1);
            SetLEDForSystem(data[112], 64, imgOutputHeater2);
            SetLEDForSystem(data[112], 128, imgOutputHeater3);
            SetLEDForSystem(data[114], 1, imgOutputHeater4);
            SetLEDForSystem(data[114], 2, imgOutputHeater5);
            SetLEDForSystem(data[114], 4, imgOutputHumid1);
            SetLEDForSystem(data[114], 8, imgOutputDefrost);
            SetLEDForSystem(data[114], 16, imgOutputWaterSupply);
            SetLEDForSystem(data[114], 32, imgOutputDrain);
            if ((data[112] & 1) > 0) {
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }
            if ((((data[112] & 2) > 0) 
                        || (((data[112] & 4) > 0) 
                        || (((data[112] & 8) > 0) 
                        || ((data[112] & 16) > 0))))) UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            if ((((data[112] & 2) > 0) 
                        || ((data[112] & 4) > 0))) UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            if ((((data[112] & 8) > 0) 
                        || ((data[112] & 16) > 0))) UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);
            if (((data[112] & 2) > 0)) UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            if (((data[112] & 8) > 0)) UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            if ((data[112] & 4) > 0) {
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }
            if ((data[112] & 16) > 0) {
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }
            if ((((data[112] & 32) > 0) 
                        || (((data[112] & 64) > 0) 
                        || (((data[112] & 128) > 0) 
                        || (((data[114] & 1) > 0) 
                        || ((data[114] & 2) > 0)))))) UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);
            if ((((data[114] & 4) > 0) 
                        || ((data[114] & 8) > 0))) UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);
            b[0] = data[120];
            b[1] = data[119];
            h = System.BitConverter.ToInt16(b, 0);
            d = (double)h * 0.1;
            tempValue = d;
            s = string.Format("{0:F1}℃", d);
            UpdateTextBlock(curTemper, s);
            b[0] = data[122];
            b[1] = data[121];
            i = System.BitConverter.ToUInt16(b, 0);
            d = (double)i * 0.1;
            humidValue = d;
            s = string.Format("{0:F1}%", d);
            UpdateTextBlock(curHumid, s);
            UpdateRealtimeGraph(tempValue, humidValue);
        }
        private void ShowParameterSetupButton(byte value, byte compare) {
            if ((value & compare) > 0) {
                ShowControl(bdParameterPanel, false);
            }
            else {
                ShowControl(bdParameterPanel, true);
            }
        }
        
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        
        private void UpdateRealtimeGraph(double value1, double value2) {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1,
                value2);
        }
        
        private void UpdateRealtimeGraphCall(double value1, double value2) {
            System.DateTime now = System.DateTime.Now;
            try {
                RealtimeGraphItem item;
                while (rtgraph_col1.Count > 0) {
                    item = rtgraph_col1[0];
                    if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0) {
                    item = rtgraph_col2[0];
                    if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                if (rtgraph_col1.Count > 0) {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
            }
            catch (System.Exception ex) {
                Util.Logging.PrintLog("DV_AirConDefrostV301::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        
        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("-40.0~70.0", "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, range, -40.0, 70.0);
        }
        
        private void btnSetupHumid_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("0.1~99.9", "%");
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10.0, range, 0.1, 99.9);
        }
        
        private void btnSetupPowerCutReturn_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 202, 1.0, range, 1.0, 255.0);
        }
        
        private void btnSetupStopDelay_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 203, 1.0, range, 1.0, 255.0);
        }
        
        private void btnSetupCompAlarm_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("0~250", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 204, 1.0, range, 0.0, 250.0);
        }
        
        private void btnSetupTemperDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("-9.9~9.9", "℃");
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperDeviation.Text, "℃", 206, 10.0, range, -9.9, 9.9);
        }
        
        private void btnSetupHumidDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("-12.0~12.0", "%");
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidDeviation.Text, "%", 207, 10.0, range, -12.0, 12.0);
        }
        
        private void btnSetupAmpereDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("-9.9~9.9", "A");
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmpereDeviation.Text, "A", 208, 10.0, range, -9.9, 9.9);
        }
        
        private void btnSetupSetupVoltage_Click(object sender, System.Windows.RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[9], 209, false, items);
        }
        
        private void btnSetupSetupCapacity_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("2~45", "㎏/h");
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupSetupCapacity.Text, "㎏/h", 210, 1.0, range, 2.0, 45.0);
        }
        
        private void btnSetupDrainCount_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("7~15", Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 211, 1.0, range, 7.0, 15.0);
        }
        
        private void btnSetupCompDelay_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 212, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[12] == 0);
        }
        
        private void btnSetupHeatingDelay_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 213, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[13] == 0);
        }
        
        private void btnSetupPumpDown_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 214, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[14] == 0);
        }
        
        private void btnSetupHumidifierType_Click(object sender, System.Windows.RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[15], 215, false, items);
        }
        
        private void btnSetupCoolingStep_Click(object sender, System.Windows.RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[16], 216, false, items);
        }
        
        private void btnSetupDehumidStep_Click(object sender, System.Windows.RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[17], 217, false, items);
        }
        
        private void btnSetupHeatingStep_Click(object sender, System.Windows.RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[18], 218, false, items);
        }
        
        private void btnSetupHumidStep_Click(object sender, System.Windows.RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[19], 219, false, items);
        }
        
        private void btnSetupCoolingDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("0.1~20.0", "℃");
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 220, 10.0, range, 0.1, 20.0);
        }
        
        private void btnSetupHeatingDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("0.1~20.0", "℃");
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 221, 10.0, range, 0.1, 20.0);
        }
        
        private void btnSetupHumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("1.0~20.0", "%");
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 222, 10.0, range, 1.0, 20.0);
        }
        
        private void btnSetupDehumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("1.0~20.0", "%");
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 223, 10.0, range, 1.0, 20.0);
        }
        
        private void btnSetupHiTemperWarning_Click(object sender, System.Windows.RoutedEventArgs e) {
            string range = Range2Str("-45.0~99.9", "℃");
            SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarning.Text, "℃", 234, 10.0, range, -45.0, 99.9);
        }
        
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (controller == null) {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(236,
                (ushort)controller.recent_data[36],
                1);
        }
        
        public override void InitializeUI() {
            RunAnimation(ani, false);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemHeating);
            SetLEDForSystem(0, 0, imgSystemHumid);
            SetLEDForSystem(0, 0, imgSystemDehumid);
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnHumidificationCheck);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnHiTemperCheck);
            SetLEDForSystem(0, 0, imgWarnHeaterCheck);
            SetLEDForSystem(0, 0, imgWarnAmpereLack);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyCheck);
            SetLEDForSystem(0, 0, imgWarnFilter);
            SetLEDForSystem(0, 0, imgWarnDefrost);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtCoolingProportion, "");
            UpdateTextBlock(txtTemperRecord, "");
            UpdateTextBlock(txtHumidRecord, "");
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupTemperDeviation, "");
            UpdateTextBlock(txtSetupHumidDeviation, "");
            UpdateTextBlock(txtSetupAmpereDeviation, "");
            UpdateTextBlock(txtSetupSetupVoltage, "");
            UpdateTextBlock(txtSetupSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupHumidifierType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupHiTemperWarning, "");
            SetImagePowerButton(imgPower, 0, 0);
        }
        
        private void imgDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (controller == null) {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            if (OwnerAuthority == Common.UserAuthority.NORMAL) {
                System.Windows.MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            bool runDefrost = (controller.recent_data[36] & 0x0400) > 0;
            System.Windows.MessageBoxResult res;
            if (runDefrost) res = System.Windows.MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            else
                res = System.Windows.MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            if (res == System.Windows.MessageBoxResult.No) return;
            runDefrost = !runDefrost;
            ushort appliedValue = (ushort)(controller.recent_data[36] | 0x0800);
            string name = string.Format("{0} : {1}", Res2Str("defrost"), (runDefrost ? Res2Str("run") : Res2Str("stop")));
            bool ret = SetValueForController(236,
                appliedValue,
                name,
                (byte)2,
                (runDefrost ? 1 : 0));
            if (ret) {
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("notify"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
            else {
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                    Res2Str("error"),
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
            }
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/XProtocol;component/detailview/dv_aircondefrostv301.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.txtDetailController = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 2:
            this.imgDefrost = ((System.Windows.Controls.Image)(target));
            
            #line 59 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.imgDefrost.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.imgDefrost_MouseUp);
            
            #line default
            #line hidden
            return;
            case 3:
            this.imgPower = ((System.Windows.Controls.Image)(target));
            
            #line 64 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.imgPower.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.imgPower_MouseUp);
            
            #line default
            #line hidden
            return;
            case 4:
            this.bdAni = ((System.Windows.Controls.Border)(target));
            return;
            case 5:
            this.ani = ((Facilities.TemperHumid)(target));
            return;
            case 6:
            this.realtimePlotter = ((Microsoft.Research.DynamicDataDisplay.ChartPlotter)(target));
            return;
            case 7:
            this.dateAxis = ((Microsoft.Research.DynamicDataDisplay.Charts.HorizontalDateTimeAxis)(target));
            return;
            case 8:
            this.plotterHeader1 = ((Microsoft.Research.DynamicDataDisplay.Header)(target));
            return;
            case 9:
            this.plotterUnit1 = ((Microsoft.Research.DynamicDataDisplay.VerticalAxisTitle)(target));
            return;
            case 10:
            this.plotterXAxisTitle1 = ((Microsoft.Research.DynamicDataDisplay.HorizontalAxisTitle)(target));
            return;
            case 11:
            this.HumidCurrentInCurValuesPanel = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 12:
            this.curTemper = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.curHumid = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 14:
            this.curHumidCurrent = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.imgSystemRemoteStop = ((System.Windows.Controls.Image)(target));
            return;
            case 16:
            this.imgSystemCooling = ((System.Windows.Controls.Image)(target));
            return;
            case 17:
            this.imgSystemHeating = ((System.Windows.Controls.Image)(target));
            return;
            case 18:
            this.imgSystemHumid = ((System.Windows.Controls.Image)(target));
            return;
            case 19:
            this.imgSystemDehumid = ((System.Windows.Controls.Image)(target));
            return;
            case 20:
            this.imgOutputComp1 = ((System.Windows.Controls.Image)(target));
            return;
            case 21:
            this.imgOutputSol1 = ((System.Windows.Controls.Image)(target));
            return;
            case 22:
            this.imgOutputComp2 = ((System.Windows.Controls.Image)(target));
            return;
            case 23:
            this.imgOutputSol2 = ((System.Windows.Controls.Image)(target));
            return;
            case 24:
            this.imgOutputHeater1 = ((System.Windows.Controls.Image)(target));
            return;
            case 25:
            this.imgOutputHeater2 = ((System.Windows.Controls.Image)(target));
            return;
            case 26:
            this.imgOutputHeater3 = ((System.Windows.Controls.Image)(target));
            return;
            case 27:
            this.imgOutputHeater4 = ((System.Windows.Controls.Image)(target));
            return;
            case 28:
            this.imgOutputHeater5 = ((System.Windows.Controls.Image)(target));
            return;
            case 29:
            this.imgOutputAirBlower = ((System.Windows.Controls.Image)(target));
            return;
            case 30:
            this.imgOutputHumid1 = ((System.Windows.Controls.Image)(target));
            return;
            case 31:
            this.imgOutputDefrost = ((System.Windows.Controls.Image)(target));
            return;
            case 32:
            this.imgOutputWaterSupply = ((System.Windows.Controls.Image)(target));
            return;
            case 33:
            this.imgOutputDrain = ((System.Windows.Controls.Image)(target));
            return;
            case 34:
            this.imgWarnAirBlower = ((System.Windows.Controls.Image)(target));
            return;
            case 35:
            this.imgWarnComp1 = ((System.Windows.Controls.Image)(target));
            return;
            case 36:
            this.imgWarnComp2 = ((System.Windows.Controls.Image)(target));
            return;
            case 37:
            this.imgWarnTemperSensor = ((System.Windows.Controls.Image)(target));
            return;
            case 38:
            this.imgWarnHumidSensor = ((System.Windows.Controls.Image)(target));
            return;
            case 39:
            this.imgWarnHumidificationCheck = ((System.Windows.Controls.Image)(target));
            return;
            case 40:
            this.imgWarnWaterLeakCheck = ((System.Windows.Controls.Image)(target));
            return;
            case 41:
            this.imgWarnHiTemperCheck = ((System.Windows.Controls.Image)(target));
            return;
            case 42:
            this.imgWarnHeaterCheck = ((System.Windows.Controls.Image)(target));
            return;
            case 43:
            this.imgWarnAmpereLack = ((System.Windows.Controls.Image)(target));
            return;
            case 44:
            this.imgWarnDrainCheck = ((System.Windows.Controls.Image)(target));
            return;
            case 45:
            this.imgWarnOverAmpereCheck = ((System.Windows.Controls.Image)(target));
            return;
            case 46:
            this.imgWarnWaterSupplyCheck = ((System.Windows.Controls.Image)(target));
            return;
            case 47:
            this.imgWarnFilter = ((System.Windows.Controls.Image)(target));
            return;
            case 48:
            this.imgWarnDefrost = ((System.Windows.Controls.Image)(target));
            return;
            case 49:
            this.imgWarnWaterShortageCheck = ((System.Windows.Controls.Image)(target));
            return;
            case 50:
            this.txtWarnWaterShortageCheck = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 51:
            this.txtCoolingProportion = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 52:
            this.txtTemperRecord = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 53:
            this.txtHumidRecord = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 54:
            this.txtComp1AccumTime = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 55:
            this.txtComp2AccumTime = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 56:
            this.txtHeater1AccumTime = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 57:
            this.txtHeater2AccumTime = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 58:
            this.txtHeater3AccumTime = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 59:
            this.txtHeater4AccumTime = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 60:
            this.txtHeater5AccumTime = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 61:
            this.txtHumid1AccumTime = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 62:
            this.btnSetupTemper = ((System.Windows.Controls.Button)(target));
            
            #line 447 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupTemper.Click += new System.Windows.RoutedEventHandler(this.btnSetupTemper_Click);
            
            #line default
            #line hidden
            return;
            case 63:
            this.txtSetupTemper = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 64:
            this.btnSetupHumid = ((System.Windows.Controls.Button)(target));
            
            #line 457 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupHumid.Click += new System.Windows.RoutedEventHandler(this.btnSetupHumid_Click);
            
            #line default
            #line hidden
            return;
            case 65:
            this.txtSetupHumid = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 66:
            this.btnSetupCoolingDeviation = ((System.Windows.Controls.Button)(target));
            
            #line 467 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupCoolingDeviation.Click += new System.Windows.RoutedEventHandler(this.btnSetupCoolingDeviation_Click);
            
            #line default
            #line hidden
            return;
            case 67:
            this.txtSetupCoolingDeviation = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 68:
            this.btnSetupHeatingDeviation = ((System.Windows.Controls.Button)(target));
            
            #line 475 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupHeatingDeviation.Click += new System.Windows.RoutedEventHandler(this.btnSetupHeatingDeviation_Click);
            
            #line default
            #line hidden
            return;
            case 69:
            this.txtSetupHeatingDeviation = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 70:
            this.btnSetupHumidifyDeviation = ((System.Windows.Controls.Button)(target));
            
            #line 483 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupHumidifyDeviation.Click += new System.Windows.RoutedEventHandler(this.btnSetupHumidifyDeviation_Click);
            
            #line default
            #line hidden
            return;
            case 71:
            this.txtSetupHumidifyDeviation = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 72:
            this.btnSetupDehumidifyDeviation = ((System.Windows.Controls.Button)(target));
            
            #line 491 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupDehumidifyDeviation.Click += new System.Windows.RoutedEventHandler(this.btnSetupDehumidifyDeviation_Click);
            
            #line default
            #line hidden
            return;
            case 73:
            this.txtSetupDehumidifyDeviation = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 74:
            this.bdParameterPanel = ((System.Windows.Controls.Border)(target));
            return;
            case 75:
            this.btnSetupPowerCutReturn = ((System.Windows.Controls.Button)(target));
            
            #line 507 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupPowerCutReturn.Click += new System.Windows.RoutedEventHandler(this.btnSetupPowerCutReturn_Click);
            
            #line default
            #line hidden
            return;
            case 76:
            this.txtSetupPowerCutReturn = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 77:
            this.btnSetupStopDelay = ((System.Windows.Controls.Button)(target));
            
            #line 515 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupStopDelay.Click += new System.Windows.RoutedEventHandler(this.btnSetupStopDelay_Click);
            
            #line default
            #line hidden
            return;
            case 78:
            this.txtSetupStopDelay = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 79:
            this.btnSetupCompAlarm = ((System.Windows.Controls.Button)(target));
            
            #line 523 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupCompAlarm.Click += new System.Windows.RoutedEventHandler(this.btnSetupCompAlarm_Click);
            
            #line default
            #line hidden
            return;
            case 80:
            this.txtSetupCompAlarm = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 81:
            this.btnSetupTemperDeviation = ((System.Windows.Controls.Button)(target));
            
            #line 531 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupTemperDeviation.Click += new System.Windows.RoutedEventHandler(this.btnSetupTemperDeviation_Click);
            
            #line default
            #line hidden
            return;
            case 82:
            this.txtSetupTemperDeviation = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 83:
            this.btnSetupHumidDeviation = ((System.Windows.Controls.Button)(target));
            
            #line 539 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupHumidDeviation.Click += new System.Windows.RoutedEventHandler(this.btnSetupHumidDeviation_Click);
            
            #line default
            #line hidden
            return;
            case 84:
            this.txtSetupHumidDeviation = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 85:
            this.btnSetupAmpereDeviation = ((System.Windows.Controls.Button)(target));
            
            #line 547 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupAmpereDeviation.Click += new System.Windows.RoutedEventHandler(this.btnSetupAmpereDeviation_Click);
            
            #line default
            #line hidden
            return;
            case 86:
            this.txtSetupAmpereDeviation = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 87:
            this.btnSetupSetupVoltage = ((System.Windows.Controls.Button)(target));
            
            #line 555 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupSetupVoltage.Click += new System.Windows.RoutedEventHandler(this.btnSetupSetupVoltage_Click);
            
            #line default
            #line hidden
            return;
            case 88:
            this.txtSetupSetupVoltage = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 89:
            this.btnSetupSetupCapacity = ((System.Windows.Controls.Button)(target));
            
            #line 563 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupSetupCapacity.Click += new System.Windows.RoutedEventHandler(this.btnSetupSetupCapacity_Click);
            
            #line default
            #line hidden
            return;
            case 90:
            this.txtSetupSetupCapacity = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 91:
            this.btnSetupDrainCount = ((System.Windows.Controls.Button)(target));
            
            #line 571 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupDrainCount.Click += new System.Windows.RoutedEventHandler(this.btnSetupDrainCount_Click);
            
            #line default
            #line hidden
            return;
            case 92:
            this.txtSetupDrainCount = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 93:
            this.btnSetupCompDelay = ((System.Windows.Controls.Button)(target));
            
            #line 579 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupCompDelay.Click += new System.Windows.RoutedEventHandler(this.btnSetupCompDelay_Click);
            
            #line default
            #line hidden
            return;
            case 94:
            this.txtSetupCompDelay = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 95:
            this.btnSetupHeatingDelay = ((System.Windows.Controls.Button)(target));
            
            #line 587 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupHeatingDelay.Click += new System.Windows.RoutedEventHandler(this.btnSetupHeatingDelay_Click);
            
            #line default
            #line hidden
            return;
            case 96:
            this.txtSetupHeatingDelay = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 97:
            this.btnSetupPumpDown = ((System.Windows.Controls.Button)(target));
            
            #line 595 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupPumpDown.Click += new System.Windows.RoutedEventHandler(this.btnSetupPumpDown_Click);
            
            #line default
            #line hidden
            return;
            case 98:
            this.txtSetupPumpDown = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 99:
            this.btnSetupHumidifierType = ((System.Windows.Controls.Button)(target));
            
            #line 603 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupHumidifierType.Click += new System.Windows.RoutedEventHandler(this.btnSetupHumidifierType_Click);
            
            #line default
            #line hidden
            return;
            case 100:
            this.txtSetupHumidifierType = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 101:
            this.btnSetupCoolingStep = ((System.Windows.Controls.Button)(target));
            
            #line 611 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupCoolingStep.Click += new System.Windows.RoutedEventHandler(this.btnSetupCoolingStep_Click);
            
            #line default
            #line hidden
            return;
            case 102:
            this.txtSetupCoolingStep = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 103:
            this.btnSetupDehumidStep = ((System.Windows.Controls.Button)(target));
            
            #line 619 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupDehumidStep.Click += new System.Windows.RoutedEventHandler(this.btnSetupDehumidStep_Click);
            
            #line default
            #line hidden
            return;
            case 104:
            this.txtSetupDehumidStep = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 105:
            this.btnSetupHeatingStep = ((System.Windows.Controls.Button)(target));
            
            #line 627 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupHeatingStep.Click += new System.Windows.RoutedEventHandler(this.btnSetupHeatingStep_Click);
            
            #line default
            #line hidden
            return;
            case 106:
            this.txtSetupHeatingStep = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 107:
            this.btnSetupHumidStep = ((System.Windows.Controls.Button)(target));
            
            #line 635 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupHumidStep.Click += new System.Windows.RoutedEventHandler(this.btnSetupHumidStep_Click);
            
            #line default
            #line hidden
            return;
            case 108:
            this.txtSetupHumidStep = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 109:
            this.btnSetupHiTemperWarning = ((System.Windows.Controls.Button)(target));
            
            #line 643 "..\..\..\..\DetailView\DV_AirConDefrostV301.xaml"
            this.btnSetupHiTemperWarning.Click += new System.Windows.RoutedEventHandler(this.btnSetupHiTemperWarning_Click);
            
            #line default
            #line hidden
            return;
            case 110:
            this.txtSetupHiTemperWarning = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
