/*
 * Shows the live state of one refrigeration controller and lets the operator change its settings.
 * Each data frame passes through UpdateUI into the model kept in the XAML resources. The model
 * then drives the equipment animations and, while the defrost schedule dialog is open, the
 * schedule chart. Setup buttons pass a literal setup address, unit, scale and range to helpers on
 * BaseDetailView. Those that show a current value read it from controller.recent_data at the
 * address minus 200: 248 reads recent_data[PV.CH48], and 329 reads recent_data[129]. Defrost slot
 * times edited in the chart come back through ChangeDefrostTime and SetDefrostTimeForDWController,
 * which map slot 1 to 10 onto one hour register and one minute register and write both.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using XControls;
using Common;
using XProtocol.SetupWindows;
using Facilities;
using Util;

namespace XProtocol.DetailView
{
  /// <summary>
  /// DV_SCCoolerBitzerSteplessFENTEMEXV100.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class DV_SCCoolerBitzerSteplessFENTEMEXV100 : BaseDetailView
  {
    /// <summary>
    /// Taken from the "model" resource in Init. UpdateUI, InitializeUI and several setup handlers
    /// use it, so it has to be set before any of them runs.
    /// </summary>
    Models.DV_SCStepless_TH_V222Model model;

    #region Delegates
    /// <summary>
    /// Has ShowUI's exact signature, so ShowUI can queue a call to itself on the element's
    /// dispatcher.
    /// </summary>
    delegate void ShowUIDelegate(UIElement el, bool b);
    #endregion

    #region Initailize
    #region Constructor, Destructor
    /// <summary>
    /// Does not assign controller before Init, so Init fills ControllerName only if controller is
    /// already non-null at that point.
    /// </summary>
    public DV_SCCoolerBitzerSteplessFENTEMEXV100()
    {
      // Init reads the "model" entry from this.Resources, so the component tree has to be loaded
      // before Init runs.
      InitializeComponent();
      
      Init();
    }

    public DV_SCCoolerBitzerSteplessFENTEMEXV100(Controller ctrl)
    {
      InitializeComponent();

      // Assigned before Init so that Init can copy the controller's name into the model.
      controller = ctrl;

      Init();
    }
    #endregion

    #region Utility
    /// <summary>
    /// Visible for true, Collapsed for false; Collapsed also frees the element's layout space. When
    /// called off the element's thread, it posts itself with BeginInvoke and returns at once, so
    /// the change happens later on the owning thread.
    /// </summary>
    public void ShowUI(UIElement el, bool b)
    {
      // CheckAccess is true only on the thread that owns the element's dispatcher; setting
      // Visibility from any other thread makes WPF throw.
      if (el.CheckAccess())
      {
        if (b)
          el.Visibility = Visibility.Visible;
        else
          el.Visibility = Visibility.Collapsed;
      }
      else
        el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
    }
    #endregion
    #endregion

    #region Event Handler
    private void Init()
    {
      // The 'as' cast gives null when the resource is missing or has another type, and every later
      // use of model would then throw.
      model = this.Resources["model"] as Models.DV_SCStepless_TH_V222Model;
      
      // The name is copied only when a controller was supplied. With the parameterless constructor
      // this step is skipped unless controller was already set.
      if (controller != null)
        model.ControllerName = controller.Name;
    }

    /// <summary>
    /// Called with each raw data frame. The model parses the frame first, so every flag read below
    /// belongs to this same frame.
    /// </summary>
    public override void UpdateUI(byte[] data)
    {
      model.Update(data);
      
      // Each call passes a part name inside ani and one boolean taken from the freshly updated
      // model.
      UpdateAnimation(ani, "Defrost", model.DO_Defrost);
      UpdateAnimation(ani, "Evaporator", model.DO_Fan);
      UpdateAnimation(ani, "SolenoidValve", model.DO_SV);
      // Compressor and Pipe share one condition: both run while any of DO_CMain, DO_CY or DO_CD is
      // set. For example, DO_CY alone being true is enough.
      UpdateAnimation(ani, "Compressor", 
        model.DO_CMain || 
        model.DO_CY || 
        model.DO_CD);
      UpdateAnimation(ani, "Pipe", 
        model.DO_CMain || 
        model.DO_CY || 
        model.DO_CD);
      // Condensor is on when at least one of DO_CF1 to DO_CF4 is set, which matches the up to four
      // steps offered by btnSetupCondensorFanStep_Click.
      UpdateAnimation(ani, "Condensor",
        model.DO_CF1 ||
        model.DO_CF2 ||
        model.DO_CF3 ||
        model.DO_CF4);

      // defrostScheduleWnd is non-null only between its creation in btnSetupDefrostSchedule_Click
      // and the return of ShowDialog, so the chart is fed only while the dialog is open.
      if(defrostScheduleWnd != null)
      {
        // The current hour and minute come straight from the raw frame, not from the model.
        defrostScheduleWnd.scheduleChart.SetCurrentTime(data[PV.CH04_CURRENT_TIME_HOUR], data[PV.CH06_CURRENT_TIME_MINUTE]);
        // Slots 1 to 10 take their hour and minute from the model, narrowed to byte. Every slot
        // gets the same data[PV.CH288_] value, cast to ushort, as its last argument. The ten slots
        // match the ten cases in SetDefrostTimeForDWController.
        defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte) model.DefrostRun_Count1Hour, (byte) model.DefrostRun_Count1Min, (ushort) data[PV.CH288_]);
        defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte) model.DefrostRun_Count2Hour, (byte) model.DefrostRun_Count2Min, (ushort) data[PV.CH288_]);
        defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte) model.DefrostRun_Count3Hour, (byte) model.DefrostRun_Count3Min, (ushort) data[PV.CH288_]);
        defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte) model.DefrostRun_Count4Hour, (byte) model.DefrostRun_Count4Min, (ushort) data[PV.CH288_]);
        defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte) model.DefrostRun_Count5Hour, (byte) model.DefrostRun_Count5Min, (ushort) data[PV.CH288_]);
        defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte) model.DefrostRun_Count6Hour, (byte) model.DefrostRun_Count6Min, (ushort) data[PV.CH288_]);
        defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte) model.DefrostRun_Count7Hour, (byte) model.DefrostRun_Count7Min, (ushort) data[PV.CH288_]);
        defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte) model.DefrostRun_Count8Hour, (byte) model.DefrostRun_Count8Min, (ushort) data[PV.CH288_]);
        defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte) model.DefrostRun_Count9Hour, (byte) model.DefrostRun_Count9Min, (ushort) data[PV.CH288_]);
        defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte) model.DefrostRun_Count10Hour, (byte) model.DefrostRun_Count10Min, (ushort) data[PV.CH288_]);
      }
    }

    /// <summary>
    /// Power button. With no controller, it shows an error box and sends nothing. Otherwise it
    /// passes PV.CH244_, the current value recent_data[44] and 1 to SetupChangePowerValue.
    /// </summary>
    private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
    {
      if (controller == null)
        MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
      else
        SetupChangePowerValue(PV.CH244_, (ushort)controller.recent_data[44], 1);
    }

    /// <summary>
    /// Uses the same PV.CH244_ address and recent_data[44] value as the power button, but passes 2
    /// and goes through SetupChangeDefrostValue.
    /// </summary>
    private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
    {
      if (controller == null)
        MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
      else
        SetupChangeDefrostValue(PV.CH244_, (ushort)controller.recent_data[44], 2);
    }
    #endregion

    #region SetupWindow Event Handler
    /// <summary>
    /// Setup address 255, in ℃, with scale 10 and numeric bounds -50 to 100; the Range2Str text is
    /// only what the dialog displays. Across this file, handlers with one-decimal ranges pass scale
    /// 10 and handlers with whole-number ranges pass 1.
    /// </summary>
    private void btnSetupTemp_T_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "℃", 255, 10f, this.Range2Str("-50.0~100.0", "℃"), -50f, 100f);
    }

    private void btnSetupTemp_TP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "℃", 256, 10f, this.Range2Str("-50.0~100.0", "℃"), -50f, 100f);
    }

    private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
    {
      // The lower bound of 0.1 keeps zero and negative deviations out of range.
      SetupControllerValue(sender, "℃", 257, 10f, this.Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
    }

    private void btnSetupLPSet_P_Click(object sender, RoutedEventArgs e)
    {
      // Pressure setpoints use "bar" with the same scale 10 and a -1 to 50 range.
      SetupControllerValue(sender, "bar", 258, 10f, this.Range2Str("-1.0~50.0", "bar"), -1f, 50f);
    }

    private void btnSetupLPSet_TP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 260, 10f, this.Range2Str("-1.0~50.0", "bar"), -1f, 50f);
    }

    /// <summary>
    /// The increase, decrease, run and stop deviation groups fill addresses 261 to 272 in _P, _T,
    /// _TP order. _P and _TP use bar, _T uses ℃, and all of them allow -9.9 to 9.9.
    /// </summary>
    private void btnSetupIncreaseDev_P_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 261, 10f, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    private void btnSetupIncreaseDev_T_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "℃", 262, 10f, this.Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnSetupIncreaseDev_TP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 263, 10f, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    private void btnSetupDecreaseDev_P_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 264, 10f, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    private void btnSetupDecreaseDev_T_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "℃", 265, 10f, this.Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnSetupDecreaseDev_TP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 266, 10f, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    private void btnSetupRunDev_P_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 267, 10f, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    private void btnSetupRunDev_T_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "℃", 268, 10f, this.Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnSetupRunDev_TP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 269, 10f, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }
    
    private void btnSetupStopDev_P_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 270, 10f, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    private void btnSetupStopDev_T_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "℃", 271, 10f, this.Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnSetupStopDev_TP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue(sender, "bar", 272, 10f, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    /// <summary>
    /// Single-matched-value form. After the unit, address, scale, range text and bounds, it passes
    /// true, the special value 0, the "unused" label, and whether recent_data[PV.CH48] equals 0
    /// right now. Because 0 lies below the 1~250 range, it cannot be mistaken for an ordinary
    /// entry. This handler reads controller.recent_data with no null check, so it needs a
    /// controller.
    /// </summary>
    private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender, 
        this.Res2Str("sec"), 
        248, 

        1, 
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250, 

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH48] == 0);
    }

    private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        249,

        1,
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH49] == 0);
    }

    private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        250,

        1,
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH50] == 0);
    }

    /// <summary>
    /// Same form with a longer range of 1 to 600 seconds.
    /// </summary>
    private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        251,

        1,
        this.Range2Str("1~600", this.Res2Str("sec")),
        1, 600,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH51] == 0);
    }

    private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        252,

        1,
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH52] == 0);
    }

    /// <summary>
    /// Address 410 pairs with recent_data[PV.CH210], still 200 apart, with a 1 to 300 second range.
    /// </summary>
    private void btnSetupEconomizerDelay_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        410,

        1,
        this.Range2Str("1~300", this.Res2Str("sec")),
        1, 300,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH210] == 0);
    }

    private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
    {
      // List setups build a key-to-label map. The keys are the raw values sent to the controller;
      // most labels come from resource strings.
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("pressure"));
      items.Add(1, this.Res2Str("temper"));
      items.Add(2, this.Res2Str("temper_pressure"));

      // Passes the current raw value recent_data[PV.CH73], the target address 273, true and the
      // item map to SetupControllerListValue.
      SetupControllerListValue(sender, controller.recent_data[PV.CH73], 273, true, items);
    }

    private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("manual"));
      items.Add(1, this.Res2Str("auto"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH74], 274, true, items);
    }

    private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
    {
      // Key 0 is unused and keys 1 to 4 select one to four steps, in line with the four DO_CF
      // flags that UpdateUI animates.
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("step1"));
      items.Add(2, this.Res2Str("step2"));
      items.Add(3, this.Res2Str("step3"));
      items.Add(4, this.Res2Str("step4"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH75], 275, true, items);
    }

    private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("sequencial_switching"));
      items.Add(1, this.Res2Str("integral_shift"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH76], 276, true, items);
    }

    private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
    {
      // ParameterSetupControllerValue takes the same argument list as SetupControllerValue: unit,
      // address 277, scale 10, range text and bounds.
      ParameterSetupControllerValue(sender, "bar", 277, 10f, this.Range2Str("-1.0~50.0", "bar"), -1f, 50f);
    }

    private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
    {
      // The high-pressure fan deviation must be positive: 0.1 to 5.0 bar.
      ParameterSetupControllerValue(sender, "bar", 278, 10f, this.Range2Str("0.1~5.0", "bar"), 0.1, 5);
    }

    private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("pressure_sensor"));
      items.Add(1, this.Res2Str("record"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH79], 279, true, items);
    }

    private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("pressure_sensor"));
      items.Add(1, this.Res2Str("record"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH80], 280, true, items);
    }

    private void btnSetupAI7InputSet_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "LP(R)");
      items.Add(1, this.Res2Str("mp"));

      // Unlike its neighbours, this reads recent_data[129] by literal index rather than through a
      // PV constant; the pairing with 329 still keeps the 200 offset.
      SetupControllerListValue(sender, controller.recent_data[129], 329, true, items);
    }

    private void btnSetupAI8InputSet_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "HP(R)");
      items.Add(1, this.Res2Str("lp_temp_water_outlet_temp"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH130], 330, true, items);
    }

    private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unit_cooler"));
      items.Add(1, this.Res2Str("chiller"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH81], 281, true, items);
    }

    /// <summary>
    /// Key 0 selects the -1~35 bar sensor and key 1 the -1~50 bar sensor. These labels are literal
    /// text, not resources.
    /// </summary>
    private void btnSetupPressureSensorType_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "-1~35Bar");
      items.Add(1, "-1~50Bar");

      SetupControllerListValue(sender, controller.recent_data[PV.CH209], 409, true, items);
    }

    private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("yd_type"));
      items.Add(1, this.Res2Str("pw_type"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH82], 282, true, items);
    }

    private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
    {
      // Scale 10 with a 0.1~30.0 second range, so the unused value 0 still lies below the lower
      // bound.
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        283,

        10,
        this.Range2Str("0.1~30.0", this.Res2Str("sec")),
        0.1, 30,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH83] == 0);
    }

    private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        284,

        1,
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH84] == 0);
    }

    private void btnSetupDecreaseOPAtStart_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("used"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH85], 285, true, items);
    }

    /// <summary>
    /// For ISVOP, and DSVOP below, key 0 is labelled ON and key 1 OFF, so a stored 0 means ON.
    /// </summary>
    private void btnSetupISVOP_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "ON");
      items.Add(1, "OFF");

      SetupControllerListValue(sender, controller.recent_data[PV.CH86], 286, true, items);
    }

    private void btnSetupDSVOP_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, "ON");
      items.Add(1, "OFF");

      SetupControllerListValue(sender, controller.recent_data[PV.CH87], 287, true, items);
    }

    private void btnSetupCapacityIncreaseOP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        288,

        1,
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH88] == 0);
    }

    private void btnSetupCapacityIncreaseCycle_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        289,

        1,
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH89] == 0);
    }

    private void btnSetupCapacityDecreaseOP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        290,

        1,
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH90] == 0);
    }

    private void btnSetupCapacityDecreaseCycle_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        291,

        1,
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH91] == 0);
    }

    private void btnSetupIncreaseOutputDelay_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        292,

        1,
        this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH92] == 0);
    }
    

    /// <summary>
    /// Uses the overload that takes an explicit title and current value instead of sender. The
    /// title is the model's DI1 name followed by the "warning" resource, and the value is
    /// model.AlarmSetting_AirblowPump. The unused check still reads recent_data[PV.CH100].
    /// </summary>
    private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        model.ETC_DI1_Name + this.Res2Str("warning"),
        model.AlarmSetting_AirblowPump,
        this.Res2Str("sec"),
        300,

        1, this.Range2Str("1~250", this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH100] == 0);
    }

    /// <summary>
    /// The alarm delays from 301 through 316 all share this 1~250 second form. Each one tests
    /// recent_data at its own address minus 200 for the unused value 0.
    /// </summary>
    private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        301,

        1, this.Range2Str("1~250", 
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH101] == 0);
    }

    private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        302,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH102] == 0);
    }

    private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        303,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH103] == 0);
    }

    private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        304,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH104] == 0);
    }

    private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        305,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH105] == 0);
    }

    private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        306,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH106] == 0);
    }

    private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        307,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH107] == 0);
    }

    private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        308,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH108] == 0);
    }

    private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        309,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH109] == 0);
    }

    private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        310,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH110] == 0);
    }

    private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        311,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH111] == 0);
    }

    private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        312,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH112] == 0);
    }

    private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        313,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH113] == 0);
    }

    private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        314,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH114] == 0);
    }

    private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        315,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH115] == 0);
    }

    private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        316,

        1, this.Range2Str("1~250",
        this.Res2Str("sec")),
        1, 250,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH116] == 0);
    }
    
    /// <summary>
    /// This alarm counts events, 1 to 20, instead of seconds.
    /// </summary>
    private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("count"),
        318,

        1, this.Range2Str("1~20", 
        this.Res2Str("count")),
        1, 20,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH118] == 0);
    }

    /// <summary>
    /// 0 lies inside the -1.0~50.0 range here, so this alarm uses -11, which is below the range, as
    /// its unused value.
    /// </summary>
    private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        "bar",
        401,

        10, this.Range2Str("-1.0~50.0","bar"),
        -1, 50,

        true, -11, this.Res2Str("unused"), controller.recent_data[PV.CH201] == -11);
    }

    private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        "bar",
        319,

        10, this.Range2Str("0.1~10.0", "bar"),
        0.1, 10,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH119] == 0);
    }

    /// <summary>
    /// The DP alarm delay allows 1 to 600 seconds and has no unused option, so it goes through
    /// ParameterSetupControllerValue.
    /// </summary>
    private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(
        sender,
        this.Res2Str("sec"),
        320,

        1, this.Range2Str("1~600", this.Res2Str("sec")),
        1, 600
        );
    }

    private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        "bar",
        402,

        10, this.Range2Str("0.1~10.0", "bar"),
        0.1, 10,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH202] == 0);
    }

    private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(
        sender,
        this.Res2Str("sec"),
        403,

        1, this.Range2Str("1~600", this.Res2Str("sec")),
        1, 600
        );
    }
    
    private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
    {
      // 0 is a valid temperature in -50.0~100.0, so -501, below the range, marks unused. The
      // low-temperature alarm below does the same.
      SetupControllerValue_SingleMatchedValue(
        sender,
        "℃",
        321,

        10, this.Range2Str("-50.0~100.0", "℃"),
        -50, 100,

        true, -501, this.Res2Str("unused"), controller.recent_data[PV.CH121] == -501);
    }

    private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        "℃",
        322,

        10, this.Range2Str("-50.0~100.0", "℃"),
        -50, 100,

        true, -501, this.Res2Str("unused"), controller.recent_data[PV.CH122] == -501);
    }

    private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("used"));

      // Sensor enable lists map 0 to unused and 1 to used, at addresses 323 to 328.
      SetupControllerListValue(sender, controller.recent_data[PV.CH123], 323, true, items);
    }

    private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("used"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH124], 324, true, items);
    }

    private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("used"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH125], 325, true, items);
    }

    private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("used"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH126], 326, true, items);
    }

    private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      // The control sensor list has a third key: 1 selects NTC and 2 selects 4-20mA.
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, "NTC");
      items.Add(2, "4-20mA");

      SetupControllerListValue(sender, controller.recent_data[PV.CH127], 327, true, items);
    }

    private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("used"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH128], 328, true, items);
    }
    

    private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
    {
      // Calibration offsets 331 to 338 all allow -9.9 to 9.9 at scale 10 and carry no
      // current-value lookup.
      ParameterSetupControllerValue(sender, "bar", 331, 10, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "bar", 332, 10, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "bar", 333, 10, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }
    
    private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 334, 10, this.Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 335, 10, this.Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 336, 10, this.Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }

    private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "bar", 337, 10, this.Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
    }

    private void btnSetupAI8Cal_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "bar", 338, 10, this.Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
    }
    

    private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
    {
      // Compressor stop temperature, 0.1~150.0 ℃, with 0 as the unused value read from
      // recent_data[PV.CH93].
      SetupControllerValue_SingleMatchedValue(
        sender,
        "℃",
        293,

        10, this.Range2Str("0.1~150.0", "℃"),
        0.1, 150,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH93] == 0);
    }

    private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("time"));
      items.Add(2, this.Res2Str("temper"));

      // The injection mode at 296 chooses unused, time or temperature. The temperature setting at
      // 294 and the stop deviation at 295 are separate registers.
      SetupControllerListValue(sender, controller.recent_data[PV.CH96], 296, true, items);
    }

    private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        "℃",
        294,

        10, this.Range2Str("0.1~150.0", "℃"),
        0.1, 150,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH94] == 0);
    }

    private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 295, 10, this.Range2Str("0.1~10.0", "℃"), 0.1, 10);
    }

    private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, this.Res2Str("sec"), 297, 1, this.Range2Str("1~250", this.Res2Str("sec")), 1, 250);
    }
    

    private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      // The first label comes from model.AOControlTempName, so it shows whatever the model holds
      // when the button is pressed. AO2 below does the same.
      items.Add(0, model.AOControlTempName);
      items.Add(1, "LP");
      items.Add(2, "HP");

      SetupControllerListValue(sender, controller.recent_data[PV.CH185], 385, true, items);
    }

    private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, model.AOControlTempName);
      items.Add(1, "LP");
      items.Add(2, "HP");

      SetupControllerListValue(sender, controller.recent_data[PV.CH186], 386, true, items);
    }
    

    private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
    {
      // Temperature limits write upper to 393 and lower to 394, while the pressure limits write
      // upper to 396 and lower to 395.
      ParameterSetupControllerValue(sender, "℃", 393, 10, this.Range2Str("-50.0~100.0", "℃"), -50, 100);
    }

    private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 394, 10, this.Range2Str("-50.0~100.0", "℃"), -50, 100);
    }

    private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "bar", 396, 10, this.Range2Str("-1.0~50.0", "bar"), -1, 50);
    }

    private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "bar", 395, 10, this.Range2Str("-1.0~50.0", "bar"), -1, 50);
    }



    private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("heater"));
      items.Add(2, this.Res2Str("natural"));
      
      // Defrost type: 0 unused, 1 heater, 2 natural, read from recent_data[PV.CH139].
      SetupControllerListValue(sender, controller.recent_data[PV.CH139], 339, true, items);
    }

    private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("cycle"));
      items.Add(1, this.Res2Str("input"));
      items.Add(2, this.Res2Str("cycle_count"));
      items.Add(3, this.Res2Str("comp_run_time"));

      SetupControllerListValue(sender, controller.recent_data[PV.CH140], 340, true, items);
    }

    private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
    {
      // Cycle, time and count are whole numbers at scale 1: hours 1~24, minutes 1~60 and count
      // 1~10.
      ParameterSetupControllerValue(sender, this.Res2Str("hours"), 341, 1, this.Range2Str("1~24", this.Res2Str("hours")), 1, 24);
    }

    private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, this.Res2Str("minute"), 342, 1, this.Range2Str("1~60", this.Res2Str("minute")), 1, 60);
    }
    
    private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
    {
      // The count range 1~10 matches the ten slots fed to the chart in UpdateUI and the ten cases
      // in SetDefrostTimeForDWController.
      ParameterSetupControllerValue(sender, this.Res2Str("count"), 343, 1, this.Range2Str("1~10", this.Res2Str("count")), 1, 10);
    }

    /// <summary>
    /// Holds the open schedule dialog. It is set when the dialog is created and cleared after
    /// ShowDialog returns; UpdateUI tests it to decide whether to feed the chart.
    /// </summary>
    ScheduleChartWnd defrostScheduleWnd = null;
    
    private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
    {
      // A new dialog is built on every click, so no chart state carries over from an earlier
      // opening.
      defrostScheduleWnd = new ScheduleChartWnd();
      defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;

      // The chart is tagged with equipment 0 and with the controller's converter ID, ID and name.
      // It reads this.controller without a check, so a controller must be set.
      defrostScheduleWnd.scheduleChart.eqpNo = 0;

      defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
      defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
      defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
      // The chart reports an edited slot through this handler as a byte buffer, which
      // ChangeDefrostTime decodes.
      defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler 
        += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
      // Owned by the window from XProtocolManager.Instance().Owner, so the dialog stays above that
      // window.
      defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
      // ShowDialog blocks until the dialog closes, and only then is the field cleared.
      defrostScheduleWnd.ShowDialog();
      defrostScheduleWnd = null;
    }

    private void ChangeDefrostTime(byte[] buffer)
    {
      // While the controller is running, the change is refused with an error box and nothing is
      // written.
      if(controller.IsRunning)
      {
        // 가동중일때 설정 불가 메시지 출력
        MessageBox.Show(this.Res2Str("cant_change_on_running"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
      }
      else
      {
        UInt16 converter_id = 0;
        byte controller_id = 0;
        byte eqpNo = 0;
        byte count = 0;
        byte hour = 0;
        byte minute = 0;

        // Buffer layout: bytes 0-1 hold the converter id (BitConverter, machine byte order); byte
        // 2 the controller id; 3 the equipment number; 4 the slot count; 5 the hour; 6 the minute.
        // A buffer shorter than 7 bytes throws. Example: 05 00 03 00 02 07 1E gives converter 5 on
        // a little-endian machine, controller 3, equipment 0, slot 2, 07:30.
        converter_id = System.BitConverter.ToUInt16(buffer, 0);
        controller_id = buffer[2];
        eqpNo = buffer[3];
        count = buffer[4];
        hour = buffer[5];
        minute = buffer[6];

        SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
      }
    }

    #region 제상횟수, 제상 시간 적용
    /// <summary>
    /// 제상 횟수, 제상 시간을 DWController의 값에 적용한다.
    /// </summary>
    /// <param name="converter_id"></param>
    /// <param name="controller_id"></param>
    /// <param name="eqpNo"></param>
    /// <param name="count"></param>
    /// <param name="hour"></param>
    /// <param name="minute"></param>
    public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
    {
      // Any exception from the register lookups or writes is caught and logged with its stack
      // trace, so it does not propagate back into the chart's callback.
      try
      {
        // With no controller, nothing is written and no message is built.
        if (controller != null)
        {
          UInt16 defrost_time_hour_pv = 0;
          UInt16 defrost_time_min_pv = 0;

          // Slot n selects hour register PV.CH(343+n)_ and minute register PV.CH(353+n)_; for
          // example, count 3 selects PV.CH346_ and PV.CH356_. A count outside 1..10 leaves both
          // addresses at 0, and the two writes below still run.
          switch (count)
          {
            case 1:
              defrost_time_hour_pv = PV.CH344_;
              defrost_time_min_pv = PV.CH354_;
              break;
            case 2:
              defrost_time_hour_pv = PV.CH345_;
              defrost_time_min_pv = PV.CH355_;
              break;
            case 3:
              defrost_time_hour_pv = PV.CH346_;
              defrost_time_min_pv = PV.CH356_;
              break;
            case 4:
              defrost_time_hour_pv = PV.CH347_;
              defrost_time_min_pv = PV.CH357_;
              break;
            case 5:
              defrost_time_hour_pv = PV.CH348_;
              defrost_time_min_pv = PV.CH358_;
              break;
            case 6:
              defrost_time_hour_pv = PV.CH349_;
              defrost_time_min_pv = PV.CH359_;
              break;
            case 7:
              defrost_time_hour_pv = PV.CH350_;
              defrost_time_min_pv = PV.CH360_;
              break;
            case 8:
              defrost_time_hour_pv = PV.CH351_;
              defrost_time_min_pv = PV.CH361_;
              break;
            case 9:
              defrost_time_hour_pv = PV.CH352_;
              defrost_time_min_pv = PV.CH362_;
              break;
            case 10:
              defrost_time_hour_pv = PV.CH353_;
              defrost_time_min_pv = PV.CH363_;
              break;
          }

          // Formatted from the change_defrost_time resource with count, hour and minute passed in
          // that order.
          string message = string.Format(
                                          this.Res2Str("change_defrost_time"),
                                          count,
                                          hour,
                                          minute
                                          );

          // The hour is written first with no text; only the second write, the minute, carries the
          // message.
          SetValueForController(defrost_time_hour_pv, hour);
          SetValueForController(defrost_time_min_pv, minute, message);
        }
      }
      catch (Exception ex)
      {
        Logging.PrintLog("DV_SCCoolerBitzerSteplessFENTEMEXV100::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);              
      }
    }
    #endregion


    private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
    {
      // Explicit-title overload again. The title is the DI1 name plus "delay" and the current
      // value is model.DefrostDelay_Airblow. 0 marks unused against a 1~360 range and is tested on
      // recent_data[PV.CH164].
      SetupControllerValue_SingleMatchedValue(
        string.Format("{0} {1}", this.model.ETC_DI1_Name, this.Res2Str("delay")),
        this.model.DefrostDelay_Airblow,
        this.Res2Str("sec"),
        364,

        1, this.Range2Str("1~360", this.Res2Str("sec")),
        1, 360,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH164] == 0);
    }

    private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
    {
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("sec"),
        365,

        1, this.Range2Str("1~360", this.Res2Str("sec")),
        1, 360,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH165] == 0);
    }

    private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
    {
      // High-temperature delay after defrost is in minutes, 1 to 240, with 0 as unused.
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("minute"),
        366,

        1, this.Range2Str("1~240", this.Res2Str("minute")),
        1, 240,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH166] == 0);
    }


    
    private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
    {
      // The oil fan and OBCT pairs each have a setpoint in -50.0~100.0 ℃ and a positive deviation
      // in 0.1~9.9 ℃.
      ParameterSetupControllerValue(sender, "℃", 367, 10, this.Range2Str("-50.0~100.0", "℃"), -50, 100);
    }

    private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 368, 10, this.Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
    }

    private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 369, 10, this.Range2Str("-50.0~100.0", "℃"), -50, 100);
    }

    private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 370, 10, this.Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
    }

    

    private void btnSetupFreezeProtectionRunType_Click(object sender, RoutedEventArgs e)
    {
      ListValueItems items = new ListValueItems();
      items.Add(0, this.Res2Str("unused"));
      items.Add(1, this.Res2Str("driving"));
      items.Add(2, this.Res2Str("always_used"));

      // The freeze protection mode at 404 chooses unused, driving or always used.
      SetupControllerListValue(sender, controller.recent_data[PV.CH204], 404, true, items);
    }

    private void btnSetupFreezeTempSet_Click(object sender, RoutedEventArgs e)
    {
      // The freeze setpoint allows -10.0 to 10.0 ℃ and its deviation 0.1 to 10.0 ℃, both at scale
      // 10.
      ParameterSetupControllerValue(sender, "℃", 405, 10, this.Range2Str("-10.0~10.0", "℃"), -10, 10);
    }

    private void btnSetupFreezeTempDev_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, "℃", 406, 10, this.Range2Str("0.1~10.0", "℃"), 0.1, 10);
    }

    private void btnSetupFreezeRunTime_Click(object sender, RoutedEventArgs e)
    {
      ParameterSetupControllerValue(sender, this.Res2Str("minute"), 407, 1, this.Range2Str("1~90", this.Res2Str("minute")), 1, 90);
    }

    private void btnSetupFreezeStopTime_Click(object sender, RoutedEventArgs e)
    {
      // Of the freeze timings, only the stop time offers an unused value (0); the run time at 407
      // does not.
      SetupControllerValue_SingleMatchedValue(
        sender,
        this.Res2Str("minute"),
        408,

        1, this.Range2Str("1~90", this.Res2Str("minute")),
        1, 90,

        true, 0, this.Res2Str("unused"), controller.recent_data[PV.CH208] == 0);
    }

    public override void InitializeUI()
    {
      // Resets the model and stops the whole ani animation. It does not touch defrostScheduleWnd,
      // so an open schedule dialog keeps whatever it last received from UpdateUI.
      model.Init();

      RunAnimation(ani, false);
    }
    #endregion
  }
}
