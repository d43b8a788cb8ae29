/*
 * Builds in code the detail view of a controller with cooling, heating, humidity, pressure and
 * defrost control, then attaches its handlers. InitializeComponent is the entry point the
 * constructors call. PlaceControls first wraps the class's control fields through the statically
 * imported DetailViewLayout helpers and stacks them in one scrollable StackPanel.
 * ConnectNamedElementEvents runs only after that, on controls already in the tree. The fields keep
 * their names, so the rest of the class reaches the same controls and RowDefinitions directly, and
 * Connect is left empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using static XProtocol.DetailView.DetailViewLayout;

namespace XProtocol.DetailView
{
    // This view has no XAML: its named controls are the fields created in
    // DV_UCDDC530THPV100.Controls.cs. InitializeComponent, which the constructors call, places them
    // in the view (PlaceControls) and attaches their handlers there (as
    // DV_TORVALOR_HVACCO2License_DDC470_V110 does); with no markup there is nothing for Connect to
    // hook up. PlaceControls builds what a XAML file would: each setup button carries the title
    // and value TextBlocks BaseDetailView's sender-taking helpers read, and the view's Resources
    // get the HVACStateON/HVACStateOFF styles Init reads.
    public partial class DV_UCDDC530THPV100
    {
        /// <summary>
        /// Public and parameterless, so it serves as the IComponentConnector.InitializeComponent
        /// implementation. PlaceControls runs before ConnectNamedElementEvents, so handlers are
        /// attached to controls already placed. Calling it twice would place the same field
        /// controls a second time, and WPF gives an element only one parent.
        /// </summary>
        public void InitializeComponent()
        {
            PlaceControls();
            ConnectNamedElementEvents();
        }

        /// <summary>
        /// An explicit IComponentConnector member, so the class must list that interface; it
        /// accepts and ignores every connectionId and target.
        /// </summary>
        void IComponentConnector.Connect(int connectionId, object target)
        {
        }

        /// <summary>
        /// The order of the Add calls is the order on screen: header row, animation border,
        /// realtime plot, value grid, readings and settings groups, then output and warning LEDs,
        /// run-time counters and analog output values.
        /// </summary>
        private void PlaceControls()
        {
            // The two state styles differ only in brush, LimeGreen for ON and LightGray for OFF;
            // the key strings are the names Init looks up, so a renamed key must change there too.
            Resources["HVACStateON"] = StateStyle(Brushes.LimeGreen);
            Resources["HVACStateOFF"] = StateStyle(Brushes.LightGray);

            // txtRemoteStop sits bare in the header row with no title wrapper, so this fixed Text
            // is its caption; txtDetailController gets no text from this method.
            txtRemoteStop.Text = "Remote stop";
            StackPanel root = new StackPanel();
            // Header row: controller name, power and forced-defrost images sized to 32, the four
            // captioned state borders (cooling, heating, humidify, dehumidify), then the
            // remote-stop text.
            root.Children.Add(ItemsRow(txtDetailController, SizedImage(imgPower, 32), SizedImage(imgForcedDefrost, 32),
                StateBorder("Cooling", bdCooing), StateBorder("Heating", bdHeating), StateBorder("Humidify", bdHumid), StateBorder("Dehumidify", bdDehumid),
                txtRemoteStop));

            // bdAni frames the ani element with a 1-pixel gray border at a fixed 220 height,
            // needed because the StackPanel offers unlimited height; Child takes a single element,
            // so ani is the border's only content.
            bdAni.Height = 220;
            bdAni.BorderBrush = Brushes.Gray;
            bdAni.BorderThickness = new Thickness(1);
            bdAni.Child = ani;
            root.Children.Add(bdAni);

            // The chart needs a fixed height for the same reason: inside the vertical StackPanel
            // and ScrollViewer it gets no height from its container.
            realtimePlotter.Height = 250;
            // Plotter ties the chart to its date axis and the header, unit and x-axis title
            // TextBlocks; the unit caption is plain text, so changing it changes the label only.
            root.Children.Add(Plotter(realtimePlotter, dateAxis, plotterHeader1, "Realtime", plotterUnit1, "℃ / % / K / A", plotterXAxisTitle1));

            // The rows ValuesVisibilityControlValuesPanel opens (45) and closes (0): humidity and current.
            Grid current = new Grid();
            // Every row here uses a named RowDefinition: KeyValue1 holds temperature with the
            // LP/HP pressure pair, KeyValue2 humidity and KeyValue4 current; a value added to a
            // row shares that row's visibility.
            AddValuesRow(current, KeyValue1, ValueText("Temperature", curTemper), ValueText("LP / HP", curLowHighPressure));
            AddValuesRow(current, KeyValue2, ValueText("Humidity", curHumi));
            AddValuesRow(current, KeyValue4, ValueText("Current", curCurrent));
            root.Children.Add(current);

            // These two TextBlocks are passed below as titles instead of strings, so they stay
            // reachable by field name and other code in the class can recaption them; these lines
            // set only their starting text.
            titleScheduleCurSetHumi.Text = "Step humidity :";
            txtSetupDITimeOverCoolingTitle.Text = "Overcooling input delay";
            // Read-only pressure and defrost readings; the defrost ready time's caption is the
            // field txtDefrostReadyTimeTitle, whose text this method does not set.
            root.Children.Add(GroupOf("Readings",
                ValueText("Low pressure", txtCurrentlowpressure),
                ValueText("High pressure", txtVcurrenthighpressure),
                ValueText("Hydraulic pressure", txtCurrenthydraulic),
                ValueText("Defrost temperature", txtDefrosttemper),
                ValueText(txtDefrostReadyTimeTitle, txtDefrostReadyTime)));
            // btnUseScheduleStep is passed with null in place of a value TextBlock, so no readout
            // is paired with it; the four ValueText lines after it show the running step, its
            // progress time and its temperature and humidity targets.
            root.Children.Add(GroupOf("Schedule",
                SetupButton("Schedule", btnUseSchedule, txtUseSchedule),
                SetupButton("Schedule steps", btnUseScheduleStep, null),
                ValueText("Current step", txtScheduleCurStep),
                ValueText("Step progress time", txtScheduleCurStepProgressTime),
                ValueText("Step temperature", txtScheduleCurSetTemp),
                ValueText(titleScheduleCurSetHumi, txtScheduleCurSetHumi)));
            // Control pairs each setpoint with its deviations: temperature with cooling and
            // heating deviation and the air-blow proportion, humidity with humidify and dehumidify
            // deviation, and high pressure with its deviation. As elsewhere, the TextBlock given
            // with a button is the one the sender-taking helpers reach from it, so swapping two
            // would show a value under the wrong caption.
            root.Children.Add(GroupOf("Control",
                SetupButton("Temperature", btnSetupTemper, txtSetupTemper),
                SetupButton("Cooling deviation", btnSetupCoolingDeviation, txtSetupCoolingDeviation),
                SetupButton("Heating deviation", btnSetupHeatingDeviation, txtSetupHeatingDeviation),
                SetupButton("Air blow proportion", btnSetupAirBlowProp, txtSetupAirBlowProp),
                SetupButton("Humidity", btnSetupHumi, txtSetupHumi),
                SetupButton("Humidify deviation", btnSetupHumidifyDeviation, txtSetupHumidifyDeviation),
                SetupButton("Dehumidify deviation", btnSetupDehumidifyDeviation, txtSetupDehumidifyDeviation),
                SetupButton("High pressure", btnSetupHp, txtSetupHp),
                SetupButton("High pressure deviation", btnSetupHpdev, txtSetupHpdev)));
            // Twenty-one operation settings; the DI type entries are listed DI8, DI10, DI3, and
            // the two condenser-fan entries use the field names btnSetuPcondenserfanstep and
            // btnSetupCondensationfanalternation as they stand.
            root.Children.Add(GroupOf("Operation settings",
                SetupButton("Power return delay", btnSetupPowerReturn, txtSetupPowerReturn),
                SetupButton("Stop delay", btnSetupStopDelay, txtSetupStopDelay),
                SetupButton("Cooling delay", btnSetupCoolingDelay, txtSetupCoolingDelay),
                SetupButton("Heating delay", btnSetupHeatingDelay, txtSetupHeatingDelay),
                SetupButton("Compressor delay", btnSetupCompDelay, txtSetupCompDelay),
                SetupButton("Pump down", btnSetupPumpDown, txtSetupPumpDown),
                SetupButton("Pump down pressure", btnSetupPumpDownPressure, txtSetupPumpDownPressure),
                SetupButton("Humidify delay", btnSetupHumiDelay, txtSetupHumiDelay),
                SetupButton("Dehumidify delay", btnSetupDehumiDelay, txtSetupDehumiDelay),
                SetupButton("Control specification", btnSetupControlSpecification, txtSetupControlSpecification),
                SetupButton("Control sensor", btnSetupControlSensor, txtSetupControlSensor),
                SetupButton("DI8 type", btnSetupDI08Type, txtSetupDI08Type),
                SetupButton("DI10 type", btnSetupDI10Type, txtSetupDI10Type),
                SetupButton("DI3 type", btnSetupDI3Type, txtSetupDI3Type),
                SetupButton("Air blowers", btnSetupAirBlowControl, txtSetupAirBlowControl),
                SetupButton("Air blow type", btnSetupAirBlowType, txtSetupAirBlowType),
                SetupButton("Air blow cycle run", btnSetupAirBlowCycleRun, txtSetupAirBlowCycleRun),
                SetupButton("Air blow cycle stop", btnSetupAirBlowCycleStop, txtSetupAirBlowCycleStop),
                SetupButton("Dehumidify type", btnSetupDehumiType, txtSetupDehumiType),
                SetupButton("Condenser fan steps", btnSetuPcondenserfanstep, txtSetuPcondenserfanstep),
                SetupButton("Condenser fan rotation", btnSetupCondensationfanalternation, txtSetupCondensationfanalternation)));
            // btnDefrostRunType shows its value in txtSetupDefrostType and
            // btnDefrostHighTempgDelay in txtDefrostHighTempDelay, so button and value names do
            // not always match; the final Defrost schedule button is passed with null, so no
            // readout is paired with it.
            root.Children.Add(GroupOf("Defrost",
                SetupButton("Defrost type", btnDefrostRunType, txtSetupDefrostType),
                SetupButton("Defrost start condition", btnDefrostStartCondition, txtDefrostStartCondition),
                SetupButton("Defrost end condition", btnDefrostEndCondition, txtDefrostEndCondition),
                SetupButton("Defrost start cycle", btnDefrostStartCycle, txtDefrostStartCycle),
                SetupButton("Defrost start level", btnDefrostStartTimeLevel, txtDefrostStartTimeLevel),
                SetupButton("Defrost operation time", btnDefrostOperTime, txtDefrostOperTime),
                SetupButton("Defrost start temperature", btnDefrostStartTemp, txtDefrostStartTemp),
                SetupButton("Defrost end temperature", btnDefrostEndTemp, txtDefrostEndTemp),
                SetupButton("Defrost air blow delay", btnDefrostAirBlowDelay, txtDefrostAirBlowDelay),
                SetupButton("Defrost cooling delay", btnDefrostCoolingDelay, txtDefrostCoolingDelay),
                SetupButton("Defrost high temperature delay", btnDefrostHighTempgDelay, txtDefrostHighTempDelay),
                SetupButton("Defrost schedule", btnSetupDefrostSchedule, null)));
            // A type and a calibration setting per analog output channel, types for all four
            // channels first, then calibrations.
            root.Children.Add(GroupOf("Analog outputs",
                SetupButton("AO1 type", btnSetupAO1Type, txtSetupAO1Type),
                SetupButton("AO2 type", btnSetupAO2Type, txtSetupAO2Type),
                SetupButton("AO3 type", btnSetupAO3Type, txtSetupAO3Type),
                SetupButton("AO4 type", btnSetupAO4Type, txtSetupAO4Type),
                SetupButton("AO1 calibration", btnSetupAO1Cal, txtSetupAO1Cal),
                SetupButton("AO2 calibration", btnSetupAO2Cal, txtSetupAO2Cal),
                SetupButton("AO3 calibration", btnSetupAO3Cal, txtSetupAO3Cal),
                SetupButton("AO4 calibration", btnSetupAO4Cal, txtSetupAO4Cal)));
            root.Children.Add(GroupOf("Data record",
                SetupButton("Record temperature upper limit", btnSetupRecordTempUpperLimit, txtSetupRecordTempUpperLimit),
                SetupButton("Record temperature lower limit", btnSetupRecordTempLowerLimit, txtSetupRecordTempLowerLimit),
                SetupButton("Record humidity upper limit", btnSetupRecordHumiUpperLimit, txtSetupRecordHumiUpperLimit),
                SetupButton("Record humidity lower limit", btnSetupRecordHumiLowerLimit, txtSetupRecordHumiLowerLimit)));
            // Sensor setup: the STH-CR5N entry with its temperature and humidity calibration, the
            // three AI inputs with their calibrations, then pressure sensor 1, the current range
            // limits and pressure sensor 2.
            root.Children.Add(GroupOf("Sensors",
                SetupButton("STH-CR5N", btnSetupSTH_CR5N, txtSetupSTH_CR5N),
                SetupButton("STH temperature calibration", btnSetupSTH_TempCal, txtSetupSTH_TempCal),
                SetupButton("STH humidity calibration", btnSetupSTH_HumiCal, txtSetupSTH_HumiCal),
                SetupButton("AI1", btnSetupAI1, txtSetupAI1),
                SetupButton("AI2", btnSetupAI2, txtSetupAI2),
                SetupButton("AI3", btnSetupAI3, txtSetupAI3),
                SetupButton("AI1 calibration", btnSetupAI1Cal, txtSetupAI1Cal),
                SetupButton("AI2 calibration", btnSetupAI2Cal, txtSetupAI2Cal),
                SetupButton("AI3 calibration", btnSetupAI3Cal, txtSetupAI3Cal),
                SetupButton("Pressure sensor 1", btnSetupPressuresensor1, txtSetupPressuresensor1),
                SetupButton("Current lower limit", btnSetupCurrentlowerlimit, txtSetupCurrentlowerlimit),
                SetupButton("Current upper limit", btnSetupCurrentupperlimit, txtSetupCurrentupperlimit),
                SetupButton("Pressure sensor 2", btnSetupPressuresensor2, txtSetupPressuresensor2)));
            // The overcooling delay is the only entry here captioned by a TextBlock field, set
            // above, while its Input contacts counterpart uses a plain string.
            root.Children.Add(GroupOf("Input delays",
                SetupButton("Air blower 1 input delay", btnSetupDITimeAirBlow1, txtSetupDITimeAirBlow1),
                SetupButton("Air blower 2 input delay", btnSetupDITimeAirBlow2, txtSetupDITimeAirBlow2),
                SetupButton("Air blower 3 input delay", btnSetupDITimeAirBlow3, txtSetupDITimeAirBlow3),
                SetupButton("Compressor 1 input delay", btnSetupDITimeComp1, txtSetupDITimeComp1),
                SetupButton("LP1 input delay", btnSetupDITimeLP1, txtSetupDITimeLP1),
                SetupButton("HP1 input delay", btnSetupDITimeHP1, txtSetupDITimeHP1),
                SetupButton("OP input delay", btnSetupDITimeOP, txtSetupDITimeOP),
                SetupButton(txtSetupDITimeOverCoolingTitle, btnSetupDITimeOverCooling, txtSetupDITimeOverCooling),
                SetupButton("RP input delay", btnSetupDITimeRP, txtSetupDITimeRP),
                SetupButton("Remote stop input delay", btnSetupDITimeRemote, txtSetupDITimeRemote),
                SetupButton("Condenser fan 1 input delay", btnSetupCondenserpan1, txtSetupCondenserpan1),
                SetupButton("Condenser fan 2 input delay", btnSetupCondenserpan2, txtSetupCondenserpan2),
                SetupButton("Condenser fan 3 input delay", btnSetupCondenserpan3, txtSetupCondenserpan3)));
            // Lists the same thirteen inputs in the same order as Input delays, each with its
            // contact setting.
            root.Children.Add(GroupOf("Input contacts",
                SetupButton("Air blower 1 contact", btnSetupDIContactAirBlow1, txtSetupDIContactAirBlow1),
                SetupButton("Air blower 2 contact", btnSetupDIContactAirBlow2, txtSetupDIContactAirBlow2),
                SetupButton("Air blower 3 contact", btnSetupDIContactAirBlow3, txtSetupDIContactAirBlow3),
                SetupButton("Compressor 1 contact", btnSetupDIContactComp1, txtSetupDIContactComp1),
                SetupButton("LP1 contact", btnSetupDIContactLP1, txtSetupDIContactLP1),
                SetupButton("HP1 contact", btnSetupDIContactHP1, txtSetupDIContactHP1),
                SetupButton("OP contact", btnSetupDIContactOP, txtSetupDIContactOP),
                SetupButton("Overcooling contact", btnSetupDIContactOverCooling, txtSetupDIContactOverCooling),
                SetupButton("RP contact", btnSetupDIContactRP, txtSetupDIContactRP),
                SetupButton("Remote stop contact", btnSetupDIContactRemote, txtSetupDIContactRemote),
                SetupButton("Condenser fan 1 contact", btnSetupDIContactCondenserpan1, txtSetupDIContactCondenserpan1),
                SetupButton("Condenser fan 2 contact", btnSetupDIContactCondenserpan2, txtSetupDIContactCondenserpan2),
                SetupButton("Condenser fan 3 contact", btnSetupDIContactCondenserpan3, txtSetupDIContactCondenserpan3)));
            // Temperature and humidity limit alarms come first, then LP, HP and OP each followed
            // by its delay, and finally LP unstable, whose value TextBlock is named
            // txtSetuppLPUnstable.
            root.Children.Add(GroupOf("Alarms",
                SetupButton("Low temperature alarm", btnSetupLowTemper, txtSetupLowTemper),
                SetupButton("High temperature alarm", btnSetupHighTemper, txtSetupHighTemper),
                SetupButton("Low humidity alarm", btnSetupLowHumi, txtSetupLowHumi),
                SetupButton("High humidity alarm", btnSetupHighHumi, txtSetupHighHumi),
                SetupButton("LP alarm", btnSetupLP, txtSetupLP),
                SetupButton("LP alarm delay", btnSetupLPDelay, txtSetupLPDelay),
                SetupButton("HP alarm", btnSetupHP, txtSetupHP),
                SetupButton("HP alarm delay", btnSetupHPDelay, txtSetupHPDelay),
                SetupButton("OP alarm", btnSetupOP, txtSetupOP),
                SetupButton("OP alarm delay", btnSetupOPDelay, txtSetupOPDelay),
                SetupButton("LP unstable", btnSetupLPUnstable, txtSetuppLPUnstable)));
            // LedItem pairs each caption with an image field; the captions are plain strings, so
            // rewording them touches no field.
            root.Children.Add(GroupOf("Outputs",
                LedItem("Air blower 1", imgOutputAirBlowr1),
                LedItem("Air blower 2", imgOutputAirBlowr2),
                LedItem("Air blower 3", imgOutputAirBlowr3),
                LedItem("SV1", imgOutputSV1),
                LedItem("Compressor 1", imgOutputComp1),
                LedItem("Heater 1", imgOutputheater1),
                LedItem("Defrost 1", imgOutputDefrost1),
                LedItem("Humidify", imgOutputHumi),
                LedItem("Dehumidify", imgOutputDehumi),
                LedItem("Condenser fan 1", imgOutputCondenserpan1),
                LedItem("Condenser fan 2", imgOutputCondenserpan2),
                LedItem("Condenser fan 3", imgOutputCondenserpan3),
                LedItem("Door", imgOutputDoor),
                LedItem("Alarm", imgOutputAlarm)));
            // Warning LEDs; only the image field links an entry to the rest of the class.
            root.Children.Add(GroupOf("Warnings",
                LedItem("Control temperature sensor", imgWarnConTemp),
                LedItem("Defrost temperature sensor", imgWarnDefrostTemp),
                LedItem("Current", imgWarnCurrent),
                LedItem("TH sensor communication", imgWarnTHSensorComm),
                LedItem("Air blower 1", imgWarnAirBlow1),
                LedItem("Air blower 2", imgWarnAirBlow2),
                LedItem("Air blower 3", imgWarnAirBlow3),
                LedItem("Compressor", imgWarnComp),
                LedItem("LP", imgWarnLP),
                LedItem("HP", imgWarnHP),
                LedItem("OP", imgWarnOP),
                LedItem("Overcooling", imgWarnOvercoolingdishes),
                LedItem("RP", imgWarnRP),
                LedItem("Condenser fan 1", imgWarnCondenserpan1),
                LedItem("Condenser fan 2", imgWarnCondenserpan2),
                LedItem("Condenser fan 3", imgWarnCondenserpan3),
                LedItem("LP unstable", imgWarnLpunstable),
                LedItem("INT", imgWarnInt),
                LedItem("Low temperature", imgWarnLowTemp),
                LedItem("High temperature", imgWarnHighTemp),
                LedItem("Low humidity", imgWarnLowHumi),
                LedItem("High humidity", imgWarnHighHumi),
                LedItem("TH sensor", imgWarnThsensor),
                LedItem("Pressure sensor 1", imgWarnPressuresensor1),
                LedItem("Pressure sensor 1 communication", imgWarnPressuresensor1comm),
                LedItem("Pressure sensor 2", imgWarnPressuresensor2),
                LedItem("Pressure sensor 2 communication", imgWarnPressuresensor2comm),
                LedItem("Low pressure sensor", imgWarnSensorlowpressure),
                LedItem("High pressure sensor", imgWarnSensorhighpressure),
                LedItem("Hydraulic pressure sensor", imgWarnSensorhydraulics)));
            // The condenser fan run times use txtCondenserpan1 to txtCondenserpan3, fields
            // separate from the txtSetupCondenserpan ones in Input delays.
            root.Children.Add(GroupOf("Accumulated run time",
                ValueText("Air blower 1", txtAirblow1AccumTime),
                ValueText("Air blower 2", txtAirblow2AccumTime),
                ValueText("Air blower 3", txtAirblow3AccumTime),
                ValueText("Compressor 1", txtComp1AccumTime),
                ValueText("Heater 1", txtHeater1AccumTime),
                ValueText("Defrost 1", txtDefrost1AccumTime),
                ValueText("Condenser fan 1", txtCondenserpan1),
                ValueText("Condenser fan 2", txtCondenserpan2),
                ValueText("Condenser fan 3", txtCondenserpan3),
                ValueText("Humidify", txtHumiAccumTime),
                ValueText("Dehumidify", txtDehumiAccumTime)));
            // Live values of the four analog outputs, whose type and calibration settings sit in
            // Analog outputs above.
            root.Children.Add(GroupOf("Analog output values",
                ValueText("AO1", txtAO1),
                ValueText("AO2", txtAO2),
                ValueText("AO3", txtAO3),
                ValueText("AO4", txtAO4)));

            // The ScrollViewer gives the unbounded StackPanel a scroll range, showing the vertical
            // bar only when the content outgrows the view; assigning Content replaces whatever the
            // view held.
            Content = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = root };
        }
    }
}
