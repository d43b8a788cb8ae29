/*
 * Holds the named WPF controls of a view derived from BaseDetailView and connects their input
 * events to the view's handler methods. Each field is built by its own initializer when the view
 * object is created, so every control reference is non-null before any constructor body runs. The
 * fields split into status displays (mode borders, text readouts, output and warning images, a
 * real-time chart) and setting rows, where a button is usually matched with a text block carrying
 * the same name suffix. ConnectNamedElementEvents is the single place where input is routed: it
 * hooks MouseUp on two images and Click on every Button field. It should run only once, because
 * each call adds another subscription to every control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;



using Util;

using Common;

using Facilities;


using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC530THPV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC530THPV100 : BaseDetailView
    {
        /// <summary>
        /// Field initializers run in declaration order before the constructor body, so these
        /// controls exist as soon as the view is created. Like all WPF elements, they belong to the
        /// thread that created them and must only be read or changed from that thread's dispatcher.
        /// Creating a control does not display it; it appears only after it is placed in a parent
        /// element in the visual tree.
        /// </summary>
        internal TextBlock txtDetailController = new TextBlock();
        /// <summary>
        /// Four separate Border instances, one per mode name. The first is spelled bdCooing, and
        /// any code that refers to it must use that exact spelling.
        /// </summary>
        internal Border bdCooing = new Border();
        internal Border bdHeating = new Border();
        internal Border bdHumid = new Border();
        internal Border bdDehumid = new Border();
        /// <summary>
        /// Each of these two images gets a MouseUp handler in ConnectNamedElementEvents. An Image
        /// with no Source draws nothing and measures to zero size unless it is given a size, so it
        /// offers no area to click until a Source or explicit size is set.
        /// </summary>
        internal Image imgForcedDefrost = new Image();
        internal Image imgPower = new Image();
        /// <summary>
        /// bdAni and ani are independent objects; nothing in this code places ani inside bdAni or
        /// any other parent.
        /// </summary>
        internal Border bdAni = new Border();
        internal UnitCooler ani = new UnitCooler();
        /// <summary>
        /// The defrost ready time has a separate title block and value block, so either one can be
        /// changed or hidden without touching the other.
        /// </summary>
        internal TextBlock txtDefrostReadyTimeTitle = new TextBlock();
        internal TextBlock txtDefrostReadyTime = new TextBlock();
        internal TextBlock txtRemoteStop = new TextBlock();
        /// <summary>
        /// Charting objects from the DynamicDataDisplay library. The axis, header and axis titles
        /// are created here as standalone objects, and this code does not attach any of them to
        /// realtimePlotter.
        /// </summary>
        internal ChartPlotter realtimePlotter = new ChartPlotter();
        internal HorizontalDateTimeAxis dateAxis = new HorizontalDateTimeAxis();
        internal Header plotterHeader1 = new Header();
        internal VerticalAxisTitle plotterUnit1 = new VerticalAxisTitle();
        internal HorizontalAxisTitle plotterXAxisTitle1 = new HorizontalAxisTitle();
        /// <summary>
        /// Row definitions kept as fields so code can reach specific grid rows directly. A
        /// RowDefinition affects layout only once it is in a Grid's RowDefinitions collection, and
        /// one instance can belong to only one Grid.
        /// </summary>
        internal RowDefinition KeyValue1 = new RowDefinition();
        internal RowDefinition KeyValue2 = new RowDefinition();
        internal RowDefinition KeyValue4 = new RowDefinition();
        /// <summary>
        /// Text blocks for the current readings. None of them is tied to an event here, so they
        /// change only when code sets their Text.
        /// </summary>
        internal TextBlock curTemper = new TextBlock();
        internal TextBlock curLowHighPressure = new TextBlock();
        internal TextBlock curHumi = new TextBlock();
        internal TextBlock curCurrent = new TextBlock();
        /// <summary>
        /// btnUseSchedule is wired to btnUseSchedule_Click and btnUseScheduleStep to
        /// btnUseScheduleStep_Click. txtUseSchedule has no event and is the text block that sits
        /// beside the first button.
        /// </summary>
        internal Button btnUseSchedule = new Button();
        internal TextBlock txtUseSchedule = new TextBlock();
        internal Button btnUseScheduleStep = new Button();
        /// <summary>
        /// Schedule step readouts. titleScheduleCurSetHumi is a separate title block, so the
        /// humidity label can be handled apart from its value in txtScheduleCurSetHumi.
        /// </summary>
        internal TextBlock titleScheduleCurSetHumi = new TextBlock();
        internal TextBlock txtScheduleCurStep = new TextBlock();
        internal TextBlock txtScheduleCurStepProgressTime = new TextBlock();
        internal TextBlock txtScheduleCurSetTemp = new TextBlock();
        internal TextBlock txtScheduleCurSetHumi = new TextBlock();
        /// <summary>
        /// The low-pressure block is named txtCurrentlowpressure while the high-pressure one is
        /// txtVcurrenthighpressure; these spellings must be used exactly as written.
        /// </summary>
        internal TextBlock txtCurrentlowpressure = new TextBlock();
        internal TextBlock txtVcurrenthighpressure = new TextBlock();
        internal TextBlock txtCurrenthydraulic = new TextBlock();
        internal TextBlock txtDefrosttemper = new TextBlock();
        /// <summary>
        /// Output indicator images, one per output. None of them has an event handler, so they only
        /// show state; clicking them does nothing.
        /// </summary>
        internal Image imgOutputAirBlowr1 = new Image();
        internal Image imgOutputAirBlowr2 = new Image();
        internal Image imgOutputAirBlowr3 = new Image();
        internal Image imgOutputSV1 = new Image();
        internal Image imgOutputComp1 = new Image();
        internal Image imgOutputheater1 = new Image();
        internal Image imgOutputDefrost1 = new Image();
        internal Image imgOutputHumi = new Image();
        internal Image imgOutputDehumi = new Image();
        internal Image imgOutputCondenserpan1 = new Image();
        internal Image imgOutputCondenserpan2 = new Image();
        internal Image imgOutputCondenserpan3 = new Image();
        internal Image imgOutputDoor = new Image();
        internal Image imgOutputAlarm = new Image();
        /// <summary>
        /// Warning indicator images. Like the output images, they have no handlers and change only
        /// when code updates them. Sensor and communication variants are separate fields, for
        /// example imgWarnPressuresensor1 and imgWarnPressuresensor1comm.
        /// </summary>
        internal Image imgWarnConTemp = new Image();
        internal Image imgWarnDefrostTemp = new Image();
        internal Image imgWarnCurrent = new Image();
        internal Image imgWarnTHSensorComm = new Image();
        internal Image imgWarnAirBlow1 = new Image();
        internal Image imgWarnAirBlow2 = new Image();
        internal Image imgWarnAirBlow3 = new Image();
        internal Image imgWarnComp = new Image();
        internal Image imgWarnLP = new Image();
        internal Image imgWarnHP = new Image();
        internal Image imgWarnOP = new Image();
        internal Image imgWarnOvercoolingdishes = new Image();
        internal Image imgWarnRP = new Image();
        internal Image imgWarnCondenserpan1 = new Image();
        internal Image imgWarnCondenserpan2 = new Image();
        internal Image imgWarnCondenserpan3 = new Image();
        internal Image imgWarnLpunstable = new Image();
        internal Image imgWarnInt = new Image();
        internal Image imgWarnLowTemp = new Image();
        internal Image imgWarnHighTemp = new Image();
        internal Image imgWarnLowHumi = new Image();
        internal Image imgWarnHighHumi = new Image();
        internal Image imgWarnThsensor = new Image();
        internal Image imgWarnPressuresensor1 = new Image();
        internal Image imgWarnPressuresensor1comm = new Image();
        internal Image imgWarnPressuresensor2 = new Image();
        internal Image imgWarnPressuresensor2comm = new Image();
        internal Image imgWarnSensorlowpressure = new Image();
        internal Image imgWarnSensorhighpressure = new Image();
        internal Image imgWarnSensorhydraulics = new Image();
        /// <summary>
        /// Accumulated-time readouts per output. txtCondenserpan1 to txtCondenserpan3 here are
        /// different fields from txtSetupCondenserpan1 to txtSetupCondenserpan3 further down, which
        /// sit next to setup buttons.
        /// </summary>
        internal TextBlock txtAirblow1AccumTime = new TextBlock();
        internal TextBlock txtAirblow2AccumTime = new TextBlock();
        internal TextBlock txtAirblow3AccumTime = new TextBlock();
        internal TextBlock txtComp1AccumTime = new TextBlock();
        internal TextBlock txtHeater1AccumTime = new TextBlock();
        internal TextBlock txtDefrost1AccumTime = new TextBlock();
        internal TextBlock txtCondenserpan1 = new TextBlock();
        internal TextBlock txtCondenserpan2 = new TextBlock();
        internal TextBlock txtCondenserpan3 = new TextBlock();
        internal TextBlock txtHumiAccumTime = new TextBlock();
        internal TextBlock txtDehumiAccumTime = new TextBlock();
        /// <summary>
        /// txtAO1 to txtAO4 are plain readouts with no button. They are distinct from the
        /// txtSetupAO1Type and txtSetupAO1Cal family of setting text blocks below.
        /// </summary>
        internal TextBlock txtAO1 = new TextBlock();
        internal TextBlock txtAO2 = new TextBlock();
        internal TextBlock txtAO3 = new TextBlock();
        internal TextBlock txtAO4 = new TextBlock();
        /// <summary>
        /// From here on, most settings come as a Button named btnSetupX with a TextBlock named
        /// txtSetupX. The button's Click is wired to btnSetupX_Click in ConnectNamedElementEvents,
        /// so adding a new setting row means adding both fields and one subscription line there.
        /// </summary>
        internal Button btnSetupTemper = new Button();
        internal TextBlock txtSetupTemper = new TextBlock();
        internal Button btnSetupCoolingDeviation = new Button();
        internal TextBlock txtSetupCoolingDeviation = new TextBlock();
        internal Button btnSetupHeatingDeviation = new Button();
        internal TextBlock txtSetupHeatingDeviation = new TextBlock();
        internal Button btnSetupAirBlowProp = new Button();
        internal TextBlock txtSetupAirBlowProp = new TextBlock();
        internal Button btnSetupHumi = new Button();
        internal TextBlock txtSetupHumi = new TextBlock();
        internal Button btnSetupHumidifyDeviation = new Button();
        internal TextBlock txtSetupHumidifyDeviation = new TextBlock();
        internal Button btnSetupDehumidifyDeviation = new Button();
        internal TextBlock txtSetupDehumidifyDeviation = new TextBlock();
        /// <summary>
        /// btnSetupHp and btnSetupHpdev differ only in letter case from btnSetupHP and the HP alarm
        /// fields further down. C# treats them as distinct fields with distinct handlers, so a
        /// change to one must not be applied to the other by mistake.
        /// </summary>
        internal Button btnSetupHp = new Button();
        internal TextBlock txtSetupHp = new TextBlock();
        internal Button btnSetupHpdev = new Button();
        internal TextBlock txtSetupHpdev = new TextBlock();
        internal Button btnSetupPowerReturn = new Button();
        internal TextBlock txtSetupPowerReturn = new TextBlock();
        internal Button btnSetupStopDelay = new Button();
        internal TextBlock txtSetupStopDelay = new TextBlock();
        internal Button btnSetupCoolingDelay = new Button();
        internal TextBlock txtSetupCoolingDelay = new TextBlock();
        internal Button btnSetupHeatingDelay = new Button();
        internal TextBlock txtSetupHeatingDelay = new TextBlock();
        internal Button btnSetupCompDelay = new Button();
        internal TextBlock txtSetupCompDelay = new TextBlock();
        internal Button btnSetupPumpDown = new Button();
        internal TextBlock txtSetupPumpDown = new TextBlock();
        internal Button btnSetupPumpDownPressure = new Button();
        internal TextBlock txtSetupPumpDownPressure = new TextBlock();
        internal Button btnSetupHumiDelay = new Button();
        internal TextBlock txtSetupHumiDelay = new TextBlock();
        internal Button btnSetupDehumiDelay = new Button();
        internal TextBlock txtSetupDehumiDelay = new TextBlock();
        /// <summary>
        /// Setting rows for control specification and control sensor. Each follows the same
        /// button-and-text pattern and has its own click handler.
        /// </summary>
        internal Button btnSetupControlSpecification = new Button();
        internal TextBlock txtSetupControlSpecification = new TextBlock();
        internal Button btnSetupControlSensor = new Button();
        internal TextBlock txtSetupControlSensor = new TextBlock();
        /// <summary>
        /// Three type settings named DI08, DI10 and DI3. Each has its own handler; they share no
        /// code in this class.
        /// </summary>
        internal Button btnSetupDI08Type = new Button();
        internal TextBlock txtSetupDI08Type = new TextBlock();
        internal Button btnSetupDI10Type = new Button();
        internal TextBlock txtSetupDI10Type = new TextBlock();
        internal Button btnSetupDI3Type = new Button();
        internal TextBlock txtSetupDI3Type = new TextBlock();
        internal Button btnSetupAirBlowControl = new Button();
        internal TextBlock txtSetupAirBlowControl = new TextBlock();
        internal Button btnSetupAirBlowType = new Button();
        internal TextBlock txtSetupAirBlowType = new TextBlock();
        internal Button btnSetupAirBlowCycleRun = new Button();
        internal TextBlock txtSetupAirBlowCycleRun = new TextBlock();
        internal Button btnSetupAirBlowCycleStop = new Button();
        internal TextBlock txtSetupAirBlowCycleStop = new TextBlock();
        internal Button btnSetupDehumiType = new Button();
        internal TextBlock txtSetupDehumiType = new TextBlock();
        /// <summary>
        /// The condenser fan step pair is spelled btnSetuPcondenserfanstep and
        /// txtSetuPcondenserfanstep, and its handler name follows that same spelling.
        /// </summary>
        internal Button btnSetuPcondenserfanstep = new Button();
        internal TextBlock txtSetuPcondenserfanstep = new TextBlock();
        internal Button btnSetupCondensationfanalternation = new Button();
        internal TextBlock txtSetupCondensationfanalternation = new TextBlock();
        /// <summary>
        /// Defrost rows use a btnDefrost prefix. The text block for btnDefrostRunType is named
        /// txtSetupDefrostType, so the pair does not share a suffix.
        /// </summary>
        internal Button btnDefrostRunType = new Button();
        internal TextBlock txtSetupDefrostType = new TextBlock();
        internal Button btnDefrostStartCondition = new Button();
        internal TextBlock txtDefrostStartCondition = new TextBlock();
        internal Button btnDefrostEndCondition = new Button();
        internal TextBlock txtDefrostEndCondition = new TextBlock();
        internal Button btnDefrostStartCycle = new Button();
        internal TextBlock txtDefrostStartCycle = new TextBlock();
        internal Button btnDefrostStartTimeLevel = new Button();
        internal TextBlock txtDefrostStartTimeLevel = new TextBlock();
        internal Button btnDefrostOperTime = new Button();
        internal TextBlock txtDefrostOperTime = new TextBlock();
        internal Button btnDefrostStartTemp = new Button();
        internal TextBlock txtDefrostStartTemp = new TextBlock();
        internal Button btnDefrostEndTemp = new Button();
        internal TextBlock txtDefrostEndTemp = new TextBlock();
        internal Button btnDefrostAirBlowDelay = new Button();
        internal TextBlock txtDefrostAirBlowDelay = new TextBlock();
        internal Button btnDefrostCoolingDelay = new Button();
        internal TextBlock txtDefrostCoolingDelay = new TextBlock();
        /// <summary>
        /// The button is spelled btnDefrostHighTempgDelay and its handler follows it, while the
        /// matching text block is txtDefrostHighTempDelay.
        /// </summary>
        internal Button btnDefrostHighTempgDelay = new Button();
        internal TextBlock txtDefrostHighTempDelay = new TextBlock();
        /// <summary>
        /// btnSetupDefrostSchedule has no matching text block field. Its handler is wired together
        /// with the defrost group.
        /// </summary>
        internal Button btnSetupDefrostSchedule = new Button();
        /// <summary>
        /// AO type and calibration rows, four of each. Every button has its own handler, and these
        /// are wired in the same order as they are declared.
        /// </summary>
        internal Button btnSetupAO1Type = new Button();
        internal TextBlock txtSetupAO1Type = new TextBlock();
        internal Button btnSetupAO2Type = new Button();
        internal TextBlock txtSetupAO2Type = new TextBlock();
        internal Button btnSetupAO3Type = new Button();
        internal TextBlock txtSetupAO3Type = new TextBlock();
        internal Button btnSetupAO4Type = new Button();
        internal TextBlock txtSetupAO4Type = new TextBlock();
        internal Button btnSetupAO1Cal = new Button();
        internal TextBlock txtSetupAO1Cal = new TextBlock();
        internal Button btnSetupAO2Cal = new Button();
        internal TextBlock txtSetupAO2Cal = new TextBlock();
        internal Button btnSetupAO3Cal = new Button();
        internal TextBlock txtSetupAO3Cal = new TextBlock();
        internal Button btnSetupAO4Cal = new Button();
        internal TextBlock txtSetupAO4Cal = new TextBlock();
        /// <summary>
        /// Upper and lower record limits for temperature and humidity, each as a button-and-text
        /// pair.
        /// </summary>
        internal Button btnSetupRecordTempUpperLimit = new Button();
        internal TextBlock txtSetupRecordTempUpperLimit = new TextBlock();
        internal Button btnSetupRecordTempLowerLimit = new Button();
        internal TextBlock txtSetupRecordTempLowerLimit = new TextBlock();
        internal Button btnSetupRecordHumiUpperLimit = new Button();
        internal TextBlock txtSetupRecordHumiUpperLimit = new TextBlock();
        internal Button btnSetupRecordHumiLowerLimit = new Button();
        internal TextBlock txtSetupRecordHumiLowerLimit = new TextBlock();
        /// <summary>
        /// STH_CR5N, temperature calibration and humidity calibration rows. The names are used
        /// exactly as they stand.
        /// </summary>
        internal Button btnSetupSTH_CR5N = new Button();
        internal TextBlock txtSetupSTH_CR5N = new TextBlock();
        internal Button btnSetupSTH_TempCal = new Button();
        internal TextBlock txtSetupSTH_TempCal = new TextBlock();
        internal Button btnSetupSTH_HumiCal = new Button();
        internal TextBlock txtSetupSTH_HumiCal = new TextBlock();
        /// <summary>
        /// AI rows: three inputs followed by three calibration settings, each with its own handler.
        /// </summary>
        internal Button btnSetupAI1 = new Button();
        internal TextBlock txtSetupAI1 = new TextBlock();
        internal Button btnSetupAI2 = new Button();
        internal TextBlock txtSetupAI2 = new TextBlock();
        internal Button btnSetupAI3 = new Button();
        internal TextBlock txtSetupAI3 = new TextBlock();
        internal Button btnSetupAI1Cal = new Button();
        internal TextBlock txtSetupAI1Cal = new TextBlock();
        internal Button btnSetupAI2Cal = new Button();
        internal TextBlock txtSetupAI2Cal = new TextBlock();
        internal Button btnSetupAI3Cal = new Button();
        internal TextBlock txtSetupAI3Cal = new TextBlock();
        /// <summary>
        /// The two pressure sensor rows surround the current limit rows in both declaration and
        /// wiring order.
        /// </summary>
        internal Button btnSetupPressuresensor1 = new Button();
        internal TextBlock txtSetupPressuresensor1 = new TextBlock();
        internal Button btnSetupCurrentlowerlimit = new Button();
        internal TextBlock txtSetupCurrentlowerlimit = new TextBlock();
        internal Button btnSetupCurrentupperlimit = new Button();
        internal TextBlock txtSetupCurrentupperlimit = new TextBlock();
        internal Button btnSetupPressuresensor2 = new Button();
        internal TextBlock txtSetupPressuresensor2 = new TextBlock();
        /// <summary>
        /// DITime rows, one per input. The btnSetupCondenserpan1 to btnSetupCondenserpan3 buttons
        /// at the end of this block are wired with this group.
        /// </summary>
        internal Button btnSetupDITimeAirBlow1 = new Button();
        internal TextBlock txtSetupDITimeAirBlow1 = new TextBlock();
        internal Button btnSetupDITimeAirBlow2 = new Button();
        internal TextBlock txtSetupDITimeAirBlow2 = new TextBlock();
        internal Button btnSetupDITimeAirBlow3 = new Button();
        internal TextBlock txtSetupDITimeAirBlow3 = new TextBlock();
        internal Button btnSetupDITimeComp1 = new Button();
        internal TextBlock txtSetupDITimeComp1 = new TextBlock();
        internal Button btnSetupDITimeLP1 = new Button();
        internal TextBlock txtSetupDITimeLP1 = new TextBlock();
        internal Button btnSetupDITimeHP1 = new Button();
        internal TextBlock txtSetupDITimeHP1 = new TextBlock();
        internal Button btnSetupDITimeOP = new Button();
        internal TextBlock txtSetupDITimeOP = new TextBlock();
        /// <summary>
        /// Over-cooling is the only DITime row with a separate title block,
        /// txtSetupDITimeOverCoolingTitle, next to its value block.
        /// </summary>
        internal Button btnSetupDITimeOverCooling = new Button();
        internal TextBlock txtSetupDITimeOverCoolingTitle = new TextBlock();
        internal TextBlock txtSetupDITimeOverCooling = new TextBlock();
        internal Button btnSetupDITimeRP = new Button();
        internal TextBlock txtSetupDITimeRP = new TextBlock();
        internal Button btnSetupDITimeRemote = new Button();
        internal TextBlock txtSetupDITimeRemote = new TextBlock();
        internal Button btnSetupCondenserpan1 = new Button();
        internal TextBlock txtSetupCondenserpan1 = new TextBlock();
        internal Button btnSetupCondenserpan2 = new Button();
        internal TextBlock txtSetupCondenserpan2 = new TextBlock();
        internal Button btnSetupCondenserpan3 = new Button();
        internal TextBlock txtSetupCondenserpan3 = new TextBlock();
        /// <summary>
        /// DIContact rows mirror the DITime inputs one for one, but each has its own button, text
        /// block and handler, so a change to one group does not carry over to the other.
        /// </summary>
        internal Button btnSetupDIContactAirBlow1 = new Button();
        internal TextBlock txtSetupDIContactAirBlow1 = new TextBlock();
        internal Button btnSetupDIContactAirBlow2 = new Button();
        internal TextBlock txtSetupDIContactAirBlow2 = new TextBlock();
        internal Button btnSetupDIContactAirBlow3 = new Button();
        internal TextBlock txtSetupDIContactAirBlow3 = new TextBlock();
        internal Button btnSetupDIContactComp1 = new Button();
        internal TextBlock txtSetupDIContactComp1 = new TextBlock();
        internal Button btnSetupDIContactLP1 = new Button();
        internal TextBlock txtSetupDIContactLP1 = new TextBlock();
        internal Button btnSetupDIContactHP1 = new Button();
        internal TextBlock txtSetupDIContactHP1 = new TextBlock();
        internal Button btnSetupDIContactOP = new Button();
        internal TextBlock txtSetupDIContactOP = new TextBlock();
        internal Button btnSetupDIContactOverCooling = new Button();
        internal TextBlock txtSetupDIContactOverCooling = new TextBlock();
        internal Button btnSetupDIContactRP = new Button();
        internal TextBlock txtSetupDIContactRP = new TextBlock();
        internal Button btnSetupDIContactRemote = new Button();
        internal TextBlock txtSetupDIContactRemote = new TextBlock();
        internal Button btnSetupDIContactCondenserpan1 = new Button();
        internal TextBlock txtSetupDIContactCondenserpan1 = new TextBlock();
        internal Button btnSetupDIContactCondenserpan2 = new Button();
        internal TextBlock txtSetupDIContactCondenserpan2 = new TextBlock();
        internal Button btnSetupDIContactCondenserpan3 = new Button();
        internal TextBlock txtSetupDIContactCondenserpan3 = new TextBlock();
        /// <summary>
        /// Low and high limit rows for temperature and humidity, followed by the LP, HP and OP
        /// rows, each with a value row and a delay row.
        /// </summary>
        internal Button btnSetupLowTemper = new Button();
        internal TextBlock txtSetupLowTemper = new TextBlock();
        internal Button btnSetupHighTemper = new Button();
        internal TextBlock txtSetupHighTemper = new TextBlock();
        internal Button btnSetupLowHumi = new Button();
        internal TextBlock txtSetupLowHumi = new TextBlock();
        internal Button btnSetupHighHumi = new Button();
        internal TextBlock txtSetupHighHumi = new TextBlock();
        internal Button btnSetupLP = new Button();
        internal TextBlock txtSetupLP = new TextBlock();
        internal Button btnSetupLPDelay = new Button();
        internal TextBlock txtSetupLPDelay = new TextBlock();
        /// <summary>
        /// btnSetupHP and btnSetupHPDelay are separate from btnSetupHp and btnSetupHpdev above,
        /// because the names differ only in case.
        /// </summary>
        internal Button btnSetupHP = new Button();
        internal TextBlock txtSetupHP = new TextBlock();
        internal Button btnSetupHPDelay = new Button();
        internal TextBlock txtSetupHPDelay = new TextBlock();
        internal Button btnSetupOP = new Button();
        internal TextBlock txtSetupOP = new TextBlock();
        internal Button btnSetupOPDelay = new Button();
        internal TextBlock txtSetupOPDelay = new TextBlock();
        /// <summary>
        /// The text block for the LP unstable setting is spelled txtSetuppLPUnstable, with a
        /// doubled p.
        /// </summary>
        internal Button btnSetupLPUnstable = new Button();
        internal TextBlock txtSetuppLPUnstable = new TextBlock();

        /// <summary>
        /// Subscribes every interactive named control to its handler, using a handler named after
        /// the control plus _Click or _MouseUp. Subscriptions are attached to the control instances
        /// that exist when this method runs. If a field is later given a new control, that control
        /// has no handlers. Calling this method twice adds each handler twice, so one click would
        /// run it twice.
        /// </summary>
        private void ConnectNamedElementEvents()
        {
            // Image has no Click event, so these two images use MouseUp. MouseUp fires when any
            // mouse button is released over the image, not only the left button.
            imgForcedDefrost.MouseUp += imgForcedDefrost_MouseUp;
            imgPower.MouseUp += imgPower_MouseUp;

            // The two schedule buttons are wired before the setting rows; the order of
            // subscription here has no effect on behaviour because each button has its own
            // handler.
            btnUseSchedule.Click += btnUseSchedule_Click;
            btnUseScheduleStep.Click += btnUseScheduleStep_Click;

            // Wiring for the general setting rows, in the same order the fields are declared.
            btnSetupTemper.Click += btnSetupTemper_Click;
            btnSetupCoolingDeviation.Click += btnSetupCoolingDeviation_Click;
            btnSetupHeatingDeviation.Click += btnSetupHeatingDeviation_Click;
            btnSetupAirBlowProp.Click += btnSetupAirBlowProp_Click;
            btnSetupHumi.Click += btnSetupHumi_Click;
            btnSetupHumidifyDeviation.Click += btnSetupHumidifyDeviation_Click;
            btnSetupDehumidifyDeviation.Click += btnSetupDehumidifyDeviation_Click;
            // btnSetupHp and btnSetupHpdev go to btnSetupHp_Click and btnSetupHpdev_Click, which
            // are different handlers from btnSetupHP_Click and btnSetupHPDelay_Click wired near
            // the end.
            btnSetupHp.Click += btnSetupHp_Click;
            btnSetupHpdev.Click += btnSetupHpdev_Click;
            btnSetupPowerReturn.Click += btnSetupPowerReturn_Click;
            btnSetupStopDelay.Click += btnSetupStopDelay_Click;
            btnSetupCoolingDelay.Click += btnSetupCoolingDelay_Click;
            btnSetupHeatingDelay.Click += btnSetupHeatingDelay_Click;
            btnSetupCompDelay.Click += btnSetupCompDelay_Click;
            btnSetupPumpDown.Click += btnSetupPumpDown_Click;
            btnSetupPumpDownPressure.Click += btnSetupPumpDownPressure_Click;
            btnSetupHumiDelay.Click += btnSetupHumiDelay_Click;
            btnSetupDehumiDelay.Click += btnSetupDehumiDelay_Click;
            btnSetupControlSpecification.Click += btnSetupControlSpecification_Click;
            btnSetupControlSensor.Click += btnSetupControlSensor_Click;
            btnSetupDI08Type.Click += btnSetupDI08Type_Click;
            btnSetupDI10Type.Click += btnSetupDI10Type_Click;
            btnSetupDI3Type.Click += btnSetupDI3Type_Click;
            btnSetupAirBlowControl.Click += btnSetupAirBlowControl_Click;
            btnSetupAirBlowType.Click += btnSetupAirBlowType_Click;
            btnSetupAirBlowCycleRun.Click += btnSetupAirBlowCycleRun_Click;
            btnSetupAirBlowCycleStop.Click += btnSetupAirBlowCycleStop_Click;
            btnSetupDehumiType.Click += btnSetupDehumiType_Click;
            btnSetuPcondenserfanstep.Click += btnSetuPcondenserfanstep_Click;
            btnSetupCondensationfanalternation.Click += btnSetupCondensationfanalternation_Click;

            // The defrost group includes btnSetupDefrostSchedule even though it uses the btnSetup
            // prefix.
            btnDefrostRunType.Click += btnDefrostRunType_Click;
            btnDefrostStartCondition.Click += btnDefrostStartCondition_Click;
            btnDefrostEndCondition.Click += btnDefrostEndCondition_Click;
            btnDefrostStartCycle.Click += btnDefrostStartCycle_Click;
            btnDefrostStartTimeLevel.Click += btnDefrostStartTimeLevel_Click;
            btnDefrostOperTime.Click += btnDefrostOperTime_Click;
            btnDefrostStartTemp.Click += btnDefrostStartTemp_Click;
            btnDefrostEndTemp.Click += btnDefrostEndTemp_Click;
            btnDefrostAirBlowDelay.Click += btnDefrostAirBlowDelay_Click;
            btnDefrostCoolingDelay.Click += btnDefrostCoolingDelay_Click;
            btnDefrostHighTempgDelay.Click += btnDefrostHighTempgDelay_Click;
            btnSetupDefrostSchedule.Click += btnSetupDefrostSchedule_Click;

            // AO type buttons, then AO calibration buttons.
            btnSetupAO1Type.Click += btnSetupAO1Type_Click;
            btnSetupAO2Type.Click += btnSetupAO2Type_Click;
            btnSetupAO3Type.Click += btnSetupAO3Type_Click;
            btnSetupAO4Type.Click += btnSetupAO4Type_Click;
            btnSetupAO1Cal.Click += btnSetupAO1Cal_Click;
            btnSetupAO2Cal.Click += btnSetupAO2Cal_Click;
            btnSetupAO3Cal.Click += btnSetupAO3Cal_Click;
            btnSetupAO4Cal.Click += btnSetupAO4Cal_Click;

            // Record limit buttons.
            btnSetupRecordTempUpperLimit.Click += btnSetupRecordTempUpperLimit_Click;
            btnSetupRecordTempLowerLimit.Click += btnSetupRecordTempLowerLimit_Click;
            btnSetupRecordHumiUpperLimit.Click += btnSetupRecordHumiUpperLimit_Click;
            btnSetupRecordHumiLowerLimit.Click += btnSetupRecordHumiLowerLimit_Click;

            // STH_CR5N and its calibration buttons.
            btnSetupSTH_CR5N.Click += btnSetupSTH_CR5N_Click;
            btnSetupSTH_TempCal.Click += btnSetupSTH_TempCal_Click;
            btnSetupSTH_HumiCal.Click += btnSetupSTH_HumiCal_Click;

            // AI inputs and their calibrations, then the pressure sensor and current limit
            // buttons.
            btnSetupAI1.Click += btnSetupAI1_Click;
            btnSetupAI2.Click += btnSetupAI2_Click;
            btnSetupAI3.Click += btnSetupAI3_Click;
            btnSetupAI1Cal.Click += btnSetupAI1Cal_Click;
            btnSetupAI2Cal.Click += btnSetupAI2Cal_Click;
            btnSetupAI3Cal.Click += btnSetupAI3Cal_Click;
            btnSetupPressuresensor1.Click += btnSetupPressuresensor1_Click;
            btnSetupCurrentlowerlimit.Click += btnSetupCurrentlowerlimit_Click;
            btnSetupCurrentupperlimit.Click += btnSetupCurrentupperlimit_Click;
            btnSetupPressuresensor2.Click += btnSetupPressuresensor2_Click;

            // DITime buttons; the three condenser pan setup buttons are subscribed as part of this
            // group.
            btnSetupDITimeAirBlow1.Click += btnSetupDITimeAirBlow1_Click;
            btnSetupDITimeAirBlow2.Click += btnSetupDITimeAirBlow2_Click;
            btnSetupDITimeAirBlow3.Click += btnSetupDITimeAirBlow3_Click;
            btnSetupDITimeComp1.Click += btnSetupDITimeComp1_Click;
            btnSetupDITimeLP1.Click += btnSetupDITimeLP1_Click;
            btnSetupDITimeHP1.Click += btnSetupDITimeHP1_Click;
            btnSetupDITimeOP.Click += btnSetupDITimeOP_Click;
            btnSetupDITimeOverCooling.Click += btnSetupDITimeOverCooling_Click;
            btnSetupDITimeRP.Click += btnSetupDITimeRP_Click;
            btnSetupDITimeRemote.Click += btnSetupDITimeRemote_Click;
            btnSetupCondenserpan1.Click += btnSetupCondenserpan1_Click;
            btnSetupCondenserpan2.Click += btnSetupCondenserpan2_Click;
            btnSetupCondenserpan3.Click += btnSetupCondenserpan3_Click;

            // DIContact buttons, one per DITime input.
            btnSetupDIContactAirBlow1.Click += btnSetupDIContactAirBlow1_Click;
            btnSetupDIContactAirBlow2.Click += btnSetupDIContactAirBlow2_Click;
            btnSetupDIContactAirBlow3.Click += btnSetupDIContactAirBlow3_Click;
            btnSetupDIContactComp1.Click += btnSetupDIContactComp1_Click;
            btnSetupDIContactLP1.Click += btnSetupDIContactLP1_Click;
            btnSetupDIContactHP1.Click += btnSetupDIContactHP1_Click;
            btnSetupDIContactOP.Click += btnSetupDIContactOP_Click;
            btnSetupDIContactOverCooling.Click += btnSetupDIContactOverCooling_Click;
            btnSetupDIContactRP.Click += btnSetupDIContactRP_Click;
            btnSetupDIContactRemote.Click += btnSetupDIContactRemote_Click;
            btnSetupDIContactCondenserpan1.Click += btnSetupDIContactCondenserpan1_Click;
            btnSetupDIContactCondenserpan2.Click += btnSetupDIContactCondenserpan2_Click;
            btnSetupDIContactCondenserpan3.Click += btnSetupDIContactCondenserpan3_Click;

            // Alarm limit and delay buttons. This block includes the upper-case btnSetupHP and
            // btnSetupHPDelay.
            btnSetupLowTemper.Click += btnSetupLowTemper_Click;
            btnSetupHighTemper.Click += btnSetupHighTemper_Click;
            btnSetupLowHumi.Click += btnSetupLowHumi_Click;
            btnSetupHighHumi.Click += btnSetupHighHumi_Click;
            btnSetupLP.Click += btnSetupLP_Click;
            btnSetupLPDelay.Click += btnSetupLPDelay_Click;
            btnSetupHP.Click += btnSetupHP_Click;
            btnSetupHPDelay.Click += btnSetupHPDelay_Click;
            btnSetupOP.Click += btnSetupOP_Click;
            btnSetupOPDelay.Click += btnSetupOPDelay_Click;
            // btnSetupLPUnstable is wired to btnSetupLPUnstable_Click, even though its text block
            // has the different spelling txtSetuppLPUnstable.
            btnSetupLPUnstable.Click += btnSetupLPUnstable_Click;
        }
    }
}
