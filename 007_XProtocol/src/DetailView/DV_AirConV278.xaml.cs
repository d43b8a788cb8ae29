/*
 * Turns each status frame from an air-conditioning controller into the text fields, LEDs,
 * animations and a live two-line graph of this detail view, and sends set-point and parameter
 * changes back to the controller. UpdateUI reads fixed byte offsets, most as two-byte big-endian
 * words, scales them, and writes them through the base-class helpers UpdateTextBlock, SetLED* and
 * UpdateAnimation. It ends by queuing a temperature/humidity sample that UpdateRealtimeGraphCall
 * adds to the two collections created in Init. The click handlers pass a register address, scale
 * and limits to the base setup dialogs, reading current list values from controller.recent_data.
 * InitializeUI blanks the fields and LEDs set by UpdateUI.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirConV278.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirConV278 : BaseDetailView
    {
        /// <summary>
        /// Builds the view with no controller assigned and no controller name shown; Init still
        /// creates the two graph series, so the plotter works even before any data arrives.
        /// </summary>
        public DV_AirConV278()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init so the setup handlers and the power button, which
        /// read controller.recent_data, have a source; the name is written into the header text
        /// block.
        /// </summary>
        public DV_AirConV278(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Index 0 of rt_colors and rtgraph_col1 belong to the temperature line, index 1 and
        /// rtgraph_col2 to humidity, following the order of the AddLineGraph calls in Init;
        /// UpdateRealtimeGraphCall keeps both collections the same length.
        /// </summary>
        Color[] rt_colors = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Must run after InitializeComponent, because it adds lines to realtimePlotter and sets
        /// the legend position of the plotter created by the XAML.
        /// </summary>
        void Init()
        {
            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 00);
            rt_colors[1] = Color.FromRgb(75, 250, 6);
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each collection is wrapped in a data source only once here; later Add and RemoveAt
            // calls on the ObservableCollection change the plotted line without registering it
            // again.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection of samples as a plot source whose X value is the sample time and
        /// whose Y value is the sample value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> s = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The X value goes through dateAxis so timestamps land on the same scale that the date
            // axis uses for its labels.
            s.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            s.SetYMapping(ci => ci.Rate);
            return s;
        }

                
        delegate void ResizeCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Marshals the row change onto the dispatcher of the grid row when called from another
        /// thread; BeginInvoke only queues the change, so the caller does not wait for it.
        /// </summary>
        void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }

        delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Runs on the UI thread, either directly or from the dispatcher queue.
        /// </summary>
        void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            // A height of 45 shows the humidifier-current row and 0 collapses it, without removing
            // the row from the grid.
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Decodes one status frame in a fixed order of byte offsets and pushes every value to the
        /// screen, then queues one graph sample. Two-byte fields sit high byte first; one-byte
        /// deviations are signed; temperatures, humidities, deviations and current are in tenths;
        /// times, counts and capacity are raw.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Only null and empty frames are rejected here; a frame shorter than 125 bytes throws
            // at the first direct read past its end, since plain indexing reaches data[124].
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // One two-byte buffer is reused for every word field; each block fills both bytes
            // before converting, so no value leaks from the previous field.
            byte[] tempbuf = new byte[2];

            short signed;
            UInt16 tempUINT16;
            double doubleValue;
            string textValue;

            // 21. Pv Temp - Settings
            tempbuf[0] = data[4];
            // The bytes are swapped into tempbuf: on a little-endian machine BitConverter reads
            // tempbuf[0] as the low byte, so data[3] is the high byte. Example: data[3]=0x00,
            // data[4]=0xFA gives 250, shown as 25℃.
            tempbuf[1] = data[3];
            // Read as signed so set temperatures below zero work: data[3]=0xFF, data[4]=0x38 gives
            // -200, shown as -20℃.
            signed = BitConverter.ToInt16(tempbuf, 0);
            doubleValue = (double)((double)signed * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "℃");
            UpdateTextBlock(txtSetupTemper, textValue);

            // 22. Pv Humi - Settings
            tempbuf[0] = data[6];
            tempbuf[1] = data[5];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            // Humidity is read unsigned, so 0x03E7 (999) is shown as 99.9%.
            doubleValue = (double)((double)tempUINT16 * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "%");
            UpdateTextBlock(txtSetupHumid, textValue);

            // 23. Power Outage Recovery Time - Settings (초설정)
            tempbuf[0] = data[8];
            tempbuf[1] = data[7];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            // Time fields are shown as raw seconds with no scaling, up to 65535.
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerCutReturn, textValue);

            // 24. Compressor Stop Delay - Settings (초설정)
            tempbuf[0] = data[10];
            tempbuf[1] = data[9];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, textValue);

            // 25. Compressor Alarm - Settings (초설정)
            tempbuf[0] = data[12];
            tempbuf[1] = data[11];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, textValue);

            // 26. Pv Temp Dev - Settings
            SByte signedbyte;
            // The deviation is a single signed byte, not a word: 0xF6 casts to -10 and is shown as
            // -1℃, and 0x63 gives 9.9℃.
            signedbyte = (SByte)data[16];
            doubleValue = (double)((double)signedbyte * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "℃");
            UpdateTextBlock(txtSetupTemperDeviation, textValue);

            // 27. Pv Humi Dev - Settings
            signedbyte = (SByte)data[18];
            doubleValue = (double)((double)signedbyte * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "%");
            UpdateTextBlock(txtSetupHumidDeviation, textValue);

            // 28. Ampere Dev - Settings
            signedbyte = (SByte)data[20];
            doubleValue = (double)((double)signedbyte * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "A");
            UpdateTextBlock(txtSetupAmpereDeviation, textValue);

            // 29. Voltage Setting - Settings (리스트선택, 220/380/440)
            tempbuf[0] = data[22];
            tempbuf[1] = data[21];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            // 0 gives 220V and 1 gives 380V; every other value, not only 2, is shown as 440V.
            if (tempUINT16 == 0)
                textValue = "220V";
            else if (tempUINT16 == 1)
                textValue = "380V";
            else
                textValue = "440V";
            UpdateTextBlock(txtSetupSetupVoltage, textValue);

            // 30. Setup Capacity - Settings (숫자입력)
            tempbuf[0] = data[24];
            tempbuf[1] = data[23];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            // Capacity is shown as the raw integer, without the 0.1 scaling used for temperatures.
            textValue = string.Format("{0}{1}", tempUINT16, "㎏/h");
            UpdateTextBlock(txtSetupSetupCapacity, textValue);

            // 31. Drain Count - Settings (숫자입력, times)
            tempbuf[0] = data[26];
            tempbuf[1] = data[25];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("count"));
            UpdateTextBlock(txtSetupDrainCount, textValue);

            // 32. Compressor Stop Delay - Settings (초설정)
            tempbuf[0] = data[28];
            tempbuf[1] = data[27];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, textValue);

            // 33. Heating Delay Time - Settings (초설정)
            tempbuf[0] = data[30];
            tempbuf[1] = data[29];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, textValue);

            // 34. Pump Down time - Settings (초설정)
            tempbuf[0] = data[32];
            tempbuf[1] = data[31];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, textValue);

            // 35. Humidified Type - Settings (리스트선택 None/Electrode/Heat/비율제어)
            tempbuf[0] = data[34];
            tempbuf[1] = data[33];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);

            // Codes 0 to 3 follow the list built in btnSetupHumidifierType_Click; any other code
            // leaves the field empty.
            if (tempUINT16 == 0) textValue = Res2Str("unused");
            else if (tempUINT16 == 1) textValue = Res2Str("electrode");
            else if (tempUINT16 == 2) textValue = Res2Str("heat_type");
            else if (tempUINT16 == 3) textValue = Res2Str("proportion");
            else textValue = "";

            // tempUINT16 still holds the humidifier type after this call, and the next step
            // depends on that: only type 1 shows the humidifier-current row, every other type
            // collapses it.
            UpdateTextBlock(txtSetupHumidifierType, textValue);

            // 가습현재 패널 비표시 under electrode only
            if (tempUINT16 == 1)
                ShowHumidCurrentInCurValuesPanel(true);
            else
                ShowHumidCurrentInCurValuesPanel(false);

            //35,36,37,38 자리에 16비트로 들어옴
            // 36. Cooling Step
            tempUINT16 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 216);
            // The step settings are read through CalAddress by register address (216 to 219)
            // rather than by byte offset, using the same numbers that the step setup handlers
            // write to. For cooling, dehumidifying and humidifying, 0 is Off, 3 is proportional
            // control and other values show as a step count.
            if (tempUINT16 == 0)
                textValue = "Off";
            else if (tempUINT16 == 3)
                textValue = Res2Str("proportion");
            else
                textValue = string.Format("{0}{1}", tempUINT16, Res2Str("step"));
            UpdateTextBlock(txtSetupCoolingStep, textValue);

            // 37. Dehumidify Step
            tempUINT16 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 217);       
            if (tempUINT16 == 0)
                textValue = "Off";
            else if (tempUINT16 == 3)
                textValue = Res2Str("proportion");
            else
                textValue = string.Format("{0}{1}", tempUINT16, Res2Str("step"));
            UpdateTextBlock(txtSetupDehumidStep, textValue);

            // 38. Heating Step
            tempUINT16 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 218);
            // Heating has five steps, so its proportional code is 6 rather than 3, matching the
            // seven-entry list in btnSetupHeatingStep_Click; a code of 3 here is shown as "3" plus
            // the step word.
            if (tempUINT16 == 0)
                textValue = "Off";
            else if (tempUINT16 == 6)
                textValue = Res2Str("proportion");
            else
                textValue = string.Format("{0}{1}", tempUINT16, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, textValue);

            // 39. Humid Step
            tempUINT16 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 219);            
            if (tempUINT16 == 0)
                textValue = "Off";
            else if (tempUINT16 == 3)
                textValue = Res2Str("proportion");
            else
                textValue = string.Format("{0}{1}", tempUINT16, Res2Str("step"));
            UpdateTextBlock(txtSetupHumidStep, textValue);

            // 40. Cooling Dev - Settings (숫자입력, 0.3~20)
            tempbuf[0] = data[44];
            tempbuf[1] = data[43];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            // Cooling, heating, humidifying and dehumidifying deviations are unsigned tenths: 3
            // shows as 0.3℃ and 200 as 20℃.
            doubleValue = (double)((double)tempUINT16 * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "℃");
            UpdateTextBlock(txtSetupCoolingDeviation, textValue);

            // 41. Heating dev - Settings (숫자입력, 0.3~20)
            tempbuf[0] = data[46];
            tempbuf[1] = data[45];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            doubleValue = (double)((double)tempUINT16 * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "℃");
            UpdateTextBlock(txtSetupHeatingDeviation, textValue);

            // 42. Humidifi Dev - Settings (숫자입력, 0.3~20)
            tempbuf[0] = data[48];
            tempbuf[1] = data[47];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            doubleValue = (double)((double)tempUINT16 * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "%");
            UpdateTextBlock(txtSetupHumidifyDeviation, textValue);

            // 43. Dehumidifi Dev - Settings (숫자입력, 0.3~20)
            tempbuf[0] = data[50];
            tempbuf[1] = data[49];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            doubleValue = (double)((double)tempUINT16 * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "%");
            UpdateTextBlock(txtSetupDehumidifyDeviation, textValue);

            // 57~69 누적운전시간, (Hours)
            // COMP1
            tempbuf[0] = data[54];
            tempbuf[1] = data[53];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            // Accumulated running hours for each compressor, heater and humidifier come from
            // consecutive words at data[53] to data[70], shown raw in hours.
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("hours"));
            UpdateTextBlock(txtComp1AccumTime, textValue);

            // COMP2
            tempbuf[0] = data[56];
            tempbuf[1] = data[55];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("hours"));
            UpdateTextBlock(txtComp2AccumTime, textValue);

            // H1
            tempbuf[0] = data[58];
            tempbuf[1] = data[57];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("hours"));
            UpdateTextBlock(txtHeater1AccumTime, textValue);

            // H2
            tempbuf[0] = data[60];
            tempbuf[1] = data[59];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("hours"));
            UpdateTextBlock(txtHeater2AccumTime, textValue);

            // H3
            tempbuf[0] = data[62];
            tempbuf[1] = data[61];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("hours"));
            UpdateTextBlock(txtHeater3AccumTime, textValue);

            // H4
            tempbuf[0] = data[64];
            tempbuf[1] = data[63];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("hours"));
            UpdateTextBlock(txtHeater4AccumTime, textValue);

            // H5
            tempbuf[0] = data[66];
            tempbuf[1] = data[65];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("hours"));
            UpdateTextBlock(txtHeater5AccumTime, textValue);

            // HM1
            tempbuf[0] = data[68];
            tempbuf[1] = data[67];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("hours"));
            UpdateTextBlock(txtHumid1AccumTime, textValue);

            // HM2
            tempbuf[0] = data[70];
            tempbuf[1] = data[69];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            textValue = string.Format("{0}{1}", tempUINT16, Res2Str("hours"));
            UpdateTextBlock(txtHumid2AccumTime, textValue);

            // 72. 온도이상경보 설정( 숫자입력 -45~70)
            tempbuf[0] = data[72];
            tempbuf[1] = data[71];
            // The high-temperature alarm limit is signed tenths, so -450 shows as -45℃.
            signed = BitConverter.ToInt16(tempbuf, 0);
            doubleValue = (double)((double)signed * 0.1);            
            textValue = string.Format("{0}{1}", doubleValue, "℃");
            UpdateTextBlock(txtSetupHiTemperWarning, textValue);

            // 73. 할론 온도부 설정
            tempbuf[0] = data[74];
            tempbuf[1] = data[73];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            // The halon setting is kept in its own variable because the halon-stop LED below needs
            // it after tempUINT16 has been reused.
            UInt16 halon = tempUINT16;

            // Only 0 selects a_cp; any nonzero code shows b_cp.
            textValue = (tempUINT16 == 0) ? Res2Str("a_cp") : Res2Str("b_cp");
            UpdateTextBlock(txtSetupHaron, textValue);
                        
            // 신규반영 278, 288
            
            //원격정지/할론정지 표시 LED 01bit 원격정지 ON/OFF, 02bit 할론정지 ON/OFF , data[118]      
            SetLEDForRemoteStop(data[118], (byte)1, imgSystemRemoteStop);
            // data[118] carries both stop flags: mask 1 for remote stop and mask 2 for halon stop,
            // and the halon LED also receives the halon setting read above.
            SetLEDForHaronStop(data[118], (byte)2, halon, imgSystemHaronStop);

            //전원버튼 LED  1bit전원버튼 ON/OFF, data[76]
            SetImagePowerButton(imgPower, data[76], (byte)1);

            // 이상표시 LED data[80] 1bit 송풍팬 에러, 2bit COMP1 에러, 4bit COMP2 에러, 8bit 온도센서 에러, 16bit HM1 습도센서 에러, 32bit CM1 에러, 64bit CM2 에러, 
            //                       data[79] 2bit 고온경보 에러
            //                       data[78] 1bit H1 에러, 2bit H2 에러, 4bit H3 에러, 8bit H4 에러, 16bit H5 에러, 32bit 제상S/H 에러, 64bit 제상MOTOR 에러
            SetLEDForWarning(data[80], (byte)1, imgWarnAirBlower);
            // Each warning LED tests one bit of the error bytes: data[80] carries seven bits from
            // 1 to 64, data[79] only bit 2, and data[78] seven bits from 1 to 64.
            SetLEDForWarning(data[80], (byte)2, imgWarnComp1);
            SetLEDForWarning(data[80], (byte)4, imgWarnComp2);
            SetLEDForWarning(data[80], (byte)8, imgWarnTemperSensor);
            SetLEDForWarning(data[80], (byte)16, imgWarnHumidSensor);
            SetLEDForWarning(data[80], (byte)32, imgWarnHumidificationCheck);
            SetLEDForWarning(data[80], (byte)64, imgWarnWaterLeakCheck);

            // Only mask 2 of data[79] is read; the other bits of that byte have no LED here.
            SetLEDForWarning(data[79], (byte)2, imgWarnHiTemperCheck);

            // The LED bound to each data[78] bit is set by image name alone; the order of masks 1,
            // 2, 4 … 64 follows the order of the images here.
            SetLEDForWarning(data[78], (byte)1, imgWarnHeaterCheck);
            SetLEDForWarning(data[78], (byte)2, imgWarnAmpereLack);
            SetLEDForWarning(data[78], (byte)4, imgWarnDrainCheck);
            SetLEDForWarning(data[78], (byte)8, imgWarnOverAmpereCheck);
            SetLEDForWarning(data[78], (byte)16, imgWarnWaterSupplyCheck);
            SetLEDForWarning(data[78], (byte)32, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[78], (byte)64, imgWarnWaterShortageCheck);

            // 150~183 주파수 비례제어  시 변환값 표시 89,90,91,91
            //COMP1
            tempbuf[0] = data[88];
            tempbuf[1] = data[87];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            // These four words from data[87] to data[94] are shown as plain integers with no unit
            // and no scaling.
            UpdateTextBlock(txtCoolingProportion, tempUINT16.ToString());

            //COMP2
            tempbuf[0] = data[90];
            tempbuf[1] = data[89];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            UpdateTextBlock(txtTemperRecord, tempUINT16.ToString());

            //H1
            tempbuf[0] = data[92];
            tempbuf[1] = data[91];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            UpdateTextBlock(txtHumidRecord, tempUINT16.ToString());

            //H2
            tempbuf[0] = data[94];
            tempbuf[1] = data[93];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            UpdateTextBlock(txtDehumidProportion, tempUINT16.ToString());

            // 126 가습현재
            tempbuf[0] = data[96];
            tempbuf[1] = data[95];
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            // Humidifier current is unsigned tenths of an ampere: 125 shows as 12.5A. Its row is
            // only visible for the electrode humidifier type.
            doubleValue = (double)((double)tempUINT16 * 0.1);
            textValue = string.Format("{0}{1}", doubleValue, "A");
            UpdateTextBlock(curHumidCurrent, textValue);

            // 입출력상태 LED 점등 data[112] 1bit 송풍ON/OFF, 2bit SOL1 ON/OFF, 4bit COMP1 ON/OFF, 8bit SOL2 ON/OFF, 16bit COMP2 ON/OFF, 32bit H1 ON/OFF, 64bit H2 ON/OFF, 128bit H3 ON/OFF
            //              data[114] 1bit H4 ON/OFF, 2bit H5 ON/OFF, 4bit HM1 ON/OFF, 8bit HM2 ON/OFF, 16bit 가습급수 ON/OFF, 32bit 드레인모터 ON/OFF
            SetLEDForSystem(data[112], (byte)1, imgOutputAirBlower);
            // data[112] uses all eight bits for outputs (fan, SOL1, COMP1, SOL2, COMP2, H1 to H3);
            // data[114] adds H4, H5, HM1, HM2, water supply and drain motor in bits 1 to 32.
            SetLEDForSystem(data[112], (byte)2, imgOutputSol1);
            SetLEDForSystem(data[112], (byte)4, imgOutputComp1);
            SetLEDForSystem(data[112], (byte)8, imgOutputSol2);
            SetLEDForSystem(data[112], (byte)16, imgOutputComp2);
            SetLEDForSystem(data[112], (byte)32, imgOutputHeater1);
            SetLEDForSystem(data[112], (byte)64, imgOutputHeater2);
            SetLEDForSystem(data[112], (byte)128, imgOutputHeater3);

            // Only the six low bits of data[114] are mapped; bits 64 and 128 have no LED.
            SetLEDForSystem(data[114], (byte)1, imgOutputHeater4);
            SetLEDForSystem(data[114], (byte)2, imgOutputHeater5);
            SetLEDForSystem(data[114], (byte)4, imgOutputHumid1);
            SetLEDForSystem(data[114], (byte)8, imgOutputHumid2);
            SetLEDForSystem(data[114], (byte)16, imgOutputWaterSupply);
            SetLEDForSystem(data[114], (byte)32, imgOutputDrain);

            //data[112] 1bit 송풍ON/OFF, 2bit SOL1 ON/OFF, 4bit COMP1 ON/OFF, 8bit SOL2 ON/OFF, 16bit COMP2 ON/OFF, 32bit H1 ON/OFF, 64bit H2 ON/OFF, 128bit H3 ON/OFF
            if ((data[112] & 0x01) > 0)
            {
                // Every animation from here on is switched on or off on each frame, so it follows
                // the latest output bits. Bit 0x01 drives the airflow animations; the evaporator
                // runs if any of bits 0x02 to 0x10 is set; each cycle pipe follows its solenoid or
                // compressor bit; the heater runs for any of H1 to H5; and the steam stream runs
                // for HM1 or HM2.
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

            // 1bit 송풍ON/OFF, 2bit SOL1 ON/OFF, 4bit COMP1 ON/OFF, 8bit SOL2 ON/OFF, 16bit COMP2 ON/OFF,  
            if ((data[112] & 0x02) > 0 || (data[112] & 0x04) > 0 || (data[112] & 0x08) > 0 || (data[112] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // 1bit 송풍ON/OFF, 2bit SOL1 ON/OFF, 4bit COMP1 ON/OFF, 
            if ((data[112] & 0x02) > 0 || (data[112] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            // 1bit 송풍ON/OFF, 8bit SOL2 ON/OFF, 16bit COMP2 ON/OFF
            if ((data[112] & 0x08) > 0 || (data[112] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            // 2bit SOL1 ON/OFF
            if ((data[112] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            // 8bit SOL2 ON/OFF
            if ((data[112] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // 4bit COMP1 ON/OFF, 
            if ((data[112] & 0x04) > 0)
            {
                // A running compressor also animates its condenser and condenser fan, so all three
                // switch together from the single COMP1 bit 0x04.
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

            // 16bit COMP2 ON/OFF
            if ((data[112] & 0x10) > 0)
            {
                // COMP2 uses bit 0x10 and drives the second cycle's compressor, condenser and fan
                // the same way.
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

            // 32bit H1 ON/OFF, 64bit H2 ON/OFF, 128bit H3 ON/OFF
            // data[114] 1bit H4 ON/OFF, 2bit H5 ON/OFF
            if ((data[112] & 0x20) > 0 || (data[112] & 0x40) > 0 || (data[112] & 0x80) > 0
                || (data[114] & 0x01) > 0 || (data[114] & 0x02) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // data[114] 4bit HM1 ON/OFF, 8bit HM2 ON/OFF, 
            if ((data[114] & 0x04) > 0 || (data[114] & 0x08) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);
            
            // 61~62 [PV] TEMP
            tempbuf[0] = data[120];
            // Present temperature is signed tenths; the scaled value is saved in temper for the
            // graph sample sent at the end.
            tempbuf[1] = data[119];
            signed = BitConverter.ToInt16(tempbuf, 0);
            doubleValue = (double)((double)signed * 0.1);
            double temper = doubleValue;

            // The F1 format always shows one decimal, so 250 prints as 25.0℃, where the setting
            // fields above would print 25℃.
            textValue = string.Format("{0:F1}℃", doubleValue);
            UpdateTextBlock(curTemper, textValue);

            // 63~64 [PV] HUMI
            tempbuf[0] = data[122];
            tempbuf[1] = data[121];
            // Present humidity is unsigned tenths and is saved in humidity for the second graph
            // line.
            tempUINT16 = BitConverter.ToUInt16(tempbuf, 0);
            doubleValue = (double)((double)tempUINT16 * 0.1);
            double humidity = doubleValue;

            textValue = string.Format("{0:F1}%", doubleValue);
            UpdateTextBlock(curHumid, textValue);

            // 신규반영 278 
            // 제습정지온도, data[124], data[123] 
            tempbuf[0] = data[124];
            tempbuf[1] = data[123];
            // Read as signed tenths, but a raw 0 means the function is switched off and shows the
            // unused label instead of 0℃. Example: 50 shows as 5℃.
            signed = BitConverter.ToInt16(tempbuf, 0);
            // 0 (unused)
            if (signed == 0) textValue = string.Format("{0}", Res2Str("unused"));
            else
            {
                // Only nonzero values reach this scaling, so the display never shows 0℃ for this
                // field.
                doubleValue = (double)((double)signed * 0.1);
                textValue = string.Format("{0}{1}", doubleValue, "℃");
            }
            UpdateTextBlock(txtSetupDeHumidStopTemp, textValue);

            // 그래프 UI
            UpdateRealtimeGraph(temper, humidity);
        }

        /// <summary>
        /// Always queues the sample on the plotter's dispatcher, even when already on the UI
        /// thread, so the collections change only on that thread.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Keeps only the samples inside the graph window and appends one new sample to each line.
        /// Both lines share a timestamp and are trimmed by the same age rule, so they stay aligned.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // The new sample time is captured once and used for both lines, while the age checks
            // below compare against a fresh DateTime.Now.
            DateTime dt = DateTime.Now;
            try
            {
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60, so it is in minutes. Samples are
                        // appended in time order, so trimming stops at the first sample still
                        // inside the window: with width 10, a sample 601 seconds old is removed
                        // and one 599 seconds old ends the loop.
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col2[0];
                        // The humidity line is trimmed by its own loop, but since both lines are
                        // added in pairs with equal timestamps, the same count is removed.
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only the last temperature sample is checked; if the new time is not later than
                // it (for example two queued calls with the same clock tick), neither line gets a
                // sample, which keeps the timestamps strictly rising.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[(rtgraph_col1.Count - 1)];
                    if (dt <= rgi.Date)
                        return;
                }
                // Both adds happen together so the two collections keep the same length and
                // matching times.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
            }
            catch (Exception ex)
            {
                // Any exception in trimming or adding is only logged, so a failed graph update
                // does not stop later frames.
                Logging.PrintLog("DV_AirConV278::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region Setup Events

        //36. 온습도 설정 - Settings
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : -30~70℃", Res2Str("range"));
            // Writes the set temperature to address 200 with a factor of 10, the inverse of the
            // 0.1 scaling UpdateUI uses when showing it; the limits are -30 and 70.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10, range, (double)-30, (double)70);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 0.1~99.9%", Res2Str("range"));
            // Address 201 takes set humidity with a factor of 10, between 0.1 and 99.9.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", (ushort)201, 10, range, (double)0.1, (double)99.9);
        }

        //37. 복전회복 시간  - Settings (초설정, 1~255sec)
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            // Time settings go through ParameterSetupControllerValue with a factor of 1, since
            // UpdateUI shows them as raw seconds.
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), (UInt16)202, 1, range, (double)1, (double)255);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            // Stop delay goes to address 203, limited to 1 to 255 seconds.
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (UInt16)203, 1, range, (double)1, (double)255);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 0~255{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), (UInt16)204, 1, range, (double)0, (double)250);
        }

        private void btnSetupTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // The three deviation handlers at addresses 206 to 208 allow negative values, matching
            // UpdateUI reading these fields as signed single bytes.
            SetupControllerValue(Res2Str("temper_dev"), txtSetupTemperDeviation.Text, "℃", (UInt16)206, 10, range, (double)-9.9, (double)9.9);
        }

        private void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : -9.9~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humi_dev"), txtSetupHumidDeviation.Text, "%", (UInt16)207, 10, range, (double)-9.9, (double)9.9);
        }

        private void btnSetupAmpereDeviation_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : -9.9~9.9A", Res2Str("range"));
            SetupControllerValue(Res2Str("current_dev"), txtSetupAmpereDeviation.Text, "A", (UInt16)208, 10, range, (double)-9.9, (double)9.9);
        }

        private void btnSetupSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            // The list keys 0 to 2 are the same codes UpdateUI decodes for voltage.
            ListValueItems list = new ListValueItems();
            list.Add(0, "220V");
            list.Add(1, "380V");
            list.Add(2, "440V");
            // The current value is taken from recent_data at the address minus 200 (209 gives
            // index 9); every list handler and the power button follow this same pattern.
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[9], (ushort)209, true, list);

        }
        private void btnSetupSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 2~15㎏/h", Res2Str("range"));
            // Capacity and drain count are whole numbers, so they use a factor of 1.
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupSetupCapacity.Text, "㎏/h", (UInt16)210, 1, range, (double)2, (double)15);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 7~12{1}", Res2Str("range"), Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), (UInt16)211, 1, range, (double)7, (double)12);
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            // Addresses 212 to 214 hold compressor delay, heating delay and pump-down time, each 0
            // to 250 seconds.
            ParameterSetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), (UInt16)212, 1, range, (double)0, (double)250);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), (UInt16)213, 1, range, (double)0, (double)250);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (UInt16)214, 1, range, (double)0, (double)250);
        }

        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("electrode"));
            list.Add(2, Res2Str("heat_type"));
            list.Add(3, Res2Str("proportion"));
            // Same codes as the humidifier type decoding in UpdateUI; changing the type also
            // changes whether the humidifier-current row is shown on the next frame.
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[15], (ushort)215, true, list);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();            
            list.Add(0, "Off");            
            list.Add(1, string.Format("1{0}", Res2Str("step")));
            list.Add(2, string.Format("2{0}", Res2Str("step")));
            list.Add(3, Res2Str("proportion"));
            // Cooling, dehumidify and humidify steps use four entries, with 3 as proportional
            // control.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[16], (ushort)216, true, list);
        }
                
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();            
            list.Add(0, "Off");            
            list.Add(1, string.Format("1{0}", Res2Str("step")));
            list.Add(2, string.Format("2{0}", Res2Str("step")));
            list.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[17], (ushort)217, true, list);
        }
        
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();            
            list.Add(0, "Off");            
            list.Add(1, string.Format("1{0}", Res2Str("step")));
            list.Add(2, string.Format("2{0}", Res2Str("step")));
            list.Add(3, string.Format("3{0}", Res2Str("step")));
            list.Add(4, string.Format("4{0}", Res2Str("step")));
            list.Add(5, string.Format("5{0}", Res2Str("step")));
            list.Add(6, Res2Str("proportion"));
            // Heating is the only step setting with seven entries, so its proportional code is 6.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[18], (ushort)218, true, list);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();            
            list.Add(0, "Off");            
            list.Add(1, string.Format("1{0}", Res2Str("step")));
            list.Add(2, string.Format("2{0}", Res2Str("step")));
            list.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[19], (ushort)219, true, list);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 0.3~20℃", Res2Str("range"));
            // Addresses 220 to 223 hold the four control deviations, each 0.3 to 20 with a factor
            // of 10.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", (UInt16)220, 10, range, (double)0.3, (double)20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 0.3~20℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", (UInt16)221, 10, range, (double)0.3, (double)20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 0.3~20%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", (UInt16)222, 10, range, (double)0.3, (double)20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 0.3~20%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", (UInt16)223, 10, range, (double)0.3, (double)20);
        }
        
        private void btnSetupHiTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : -45~70℃", Res2Str("range"));
            // This parameter uses a factor of 10 with limits -45 to 70, matching the signed tenths
            // decoding of the alarm limit in UpdateUI.
            ParameterSetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarning.Text, "℃", (UInt16)234, 10, range, (double)-45, (double)70);
        }
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            var range = string.Format("{0} : 1~10℃", Res2Str("range"));
            // Value 0 is paired with the unused label, as in UpdateUI, so 0 can be chosen outside
            // the 1 to 10 range; the last argument tells the dialog whether the value now stored
            // at index 60 is that 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", (UInt16)260, 10, range, (double)1, (double)10, true, 0, Res2Str("unused"),
                controller.recent_data[60]==0);
        }

        // 할론 온도부 설정
        private void btnSetupHaron_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("a_cp"));
            list.Add(1, Res2Str("b_cp"));
            // Halon setting at address 235: 0 selects a_cp and 1 selects b_cp.
            SetupControllerListValue(Res2Str("halon_cp"), controller.recent_data[35], (ushort)235, true, list);
        }
        #endregion

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read the power state from, so the
            // click stops with an error message.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // Sends address 236 with the current power value from recent_data[36] and the value 1.
            SetupChangePowerValue(((UInt16)236), (ushort)controller.recent_data[36], (UInt16)1);
        }
        public override void InitializeUI()
        {
            // Stops the animations and clears every LED and text field that UpdateUI fills, so no
            // stale values remain shown while no frame is available.
            RunAnimation(ani, false);
            // Every LED, including the warning and stop LEDs that UpdateUI drives through other
            // setters, gets a zero byte with a zero mask here.
            SetLEDForSystem(0, 0, imgSystemRemoteStop);
            SetLEDForSystem(0, 0, imgSystemHaronStop);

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
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterShortageCheck);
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
            SetLEDForSystem(0, 0, imgOutputHumid2);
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
            UpdateTextBlock(txtHumid2AccumTime, "");
            UpdateTextBlock(txtCoolingProportion, "");
            UpdateTextBlock(txtTemperRecord, "");
            UpdateTextBlock(txtHumidRecord, "");
            UpdateTextBlock(txtDehumidProportion, "");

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
            UpdateTextBlock(txtSetupHaron, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            // The power button image is reset with a zero state and a zero mask, like the LEDs
            // above.
            SetImagePowerButton(imgPower, 0, (byte)0);
        }
    }
}
