#pragma warning disable 1591

namespace XProtocol.DetailView {
    
    
    /// <summary>
    /// DV_AirConDefrostV301
    /// </summary>
    public partial class DV_AirConDefrostV301 : XProtocol.DetailView.BaseDetailView, System.Windows.Markup.IComponentConnector {
        
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        
        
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
    }
}

#pragma warning restore 1591
