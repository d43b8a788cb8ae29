/*
 * Shows the live readings and settings of one HVAC controller in a WPF detail view, and turns
 * button clicks into setting writes back to that controller. UpdateUI takes each data buffer and
 * decodes values by address, mostly through CalAddress. It then pushes text, LED, border-style,
 * grid-row and animation changes to the named XAML elements. The click handlers read the stored
 * value from controller.recent_data, where the value for address N sits at index N minus 200. They
 * pass the address, a scale factor and a range to setup helpers in the base class. A one-second
 * DispatcherTimer blinks two stop labels from flags that UpdateUI sets, and InitializeUI blanks
 * the whole view again.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using Facilities;
using Util;

namespace XProtocol.DetailView {
  /// <summary>
  /// DV_HVACDDC470PreCoolingV120.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class DV_HVACDDC470PreCoolingV120 : BaseDetailView {
    /// <summary>
    /// Signature of SetHVACStateCall, so that SetHVACState can queue the call through
    /// Dispatcher.BeginInvoke with a boxed argument array.
    /// </summary>
    private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
    /// <summary>
    /// Border styles taken from the view's own resources once, in Init, and swapped by
    /// SetHVACStateCall. A missing resource leaves the field null because of the 'as' cast, and the
    /// border then gets a null Style.
    /// </summary>
    private Style hvacOnStyle = null;
    private Style hvacOffStyle = null;
    /// <summary>
    /// Display names of the four analog outputs, set by UpdateUI from the type codes at addresses
    /// 325 to 328. They stay between calls, so a code the switch does not list keeps the previous
    /// name. The AO correction buttons put them in their dialog titles; before the first update
    /// they are null, which string.Format renders as empty text.
    /// </summary>
    private string ao1Name, ao2Name, ao3Name, ao4Name;

    /// <summary>
    /// Blink requests for txtHaronStop and txtRemoteStop. UpdateUI only writes these flags and
    /// stopFlickerTimer_Tick only reads them, so the labels change on the next tick, up to one
    /// second later, and not inside UpdateUI.
    /// </summary>
    private bool bHaronStop = false;
    private bool bRemoteStop = false;
    /// <summary>
    /// Created and started in Init, stopped on Unloaded and started again on Loaded.
    /// </summary>
    private DispatcherTimer stopFlickerTimer = null;

    /// <summary>
    /// Builds the view without a controller. The controller field keeps whatever value the base
    /// class gives it, and the handlers that read controller.recent_data rely on it being set.
    /// </summary>
    public DV_HVACDDC470PreCoolingV120() {
      InitializeComponent();
      Init();
    }

    /// <summary>
    /// Writes the controller name into the header before storing the controller. In both
    /// constructors Init runs after InitializeComponent, because it needs the XAML resources, the
    /// stop labels and the ani element.
    /// </summary>
    public DV_HVACDDC470PreCoolingV120(Common.Controller ctrl) {
      InitializeComponent();
      UpdateTextBlock(txtDetailController, ctrl.Name);
      controller = ctrl;
      Init();
    }

    /// <summary>
    /// Prepares the view before any data arrives. It fetches the on and off border styles, starts
    /// the blink timer and hides every fan and damper animation, so nothing shows until UpdateUI
    /// decides otherwise.
    /// </summary>
    private void Init() {
      hvacOnStyle = this.Resources["HVACStateON"] as Style;
      hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

      // timer for flicker stop delay
      stopFlickerTimer = new DispatcherTimer();
      // One-second tick drives the blinking of the stop labels. It runs while the view is loaded
      // whether or not a stop is active, so UpdateUI only has to set the flags.
      stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
      // TimeSpan(0, 0, 1) is hours, minutes, seconds, so the timer ticks once per second. A
      // blinking label is therefore visible for one second and hidden for the next, a two-second
      // cycle.
      stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
      stopFlickerTimer.Start();
      // These handlers keep the timer idle while the view is off-screen and start it again when
      // the view is shown.
      Loaded += (s, e) => stopFlickerTimer.Start();
      Unloaded += (s, e) => stopFlickerTimer.Stop();

      // All fans and dampers start hidden. UpdateUI later shows a damper only when one of the four
      // analog outputs is assigned to it.
      UpdateAnimation(ani, "ShowEAFan", false);
      UpdateAnimation(ani, "ShowRAFan", false);
      UpdateAnimation(ani, "ShowOADamper", false);
      UpdateAnimation(ani, "ShowRADamper", false);
      UpdateAnimation(ani, "ShowEADamper", false);
      UpdateAnimation(ani, "ShowSADamper", false);
    }

    /// <summary>
    /// Toggles each label while its flag is set and forces it hidden while the flag is clear. A
    /// stop that ends in the visible half of the cycle therefore disappears on the next tick and is
    /// never left on screen.
    /// </summary>
    void stopFlickerTimer_Tick(object sender, EventArgs e) {
      if (bHaronStop) {
        if (txtHaronStop.Visibility == Visibility.Visible)
          txtHaronStop.Visibility = Visibility.Hidden;
        else
          txtHaronStop.Visibility = Visibility.Visible;
      }
      else {
        txtHaronStop.Visibility = Visibility.Hidden;
      }

      if (bRemoteStop) {
        if (txtRemoteStop.Visibility == Visibility.Visible)
          txtRemoteStop.Visibility = Visibility.Hidden;
        else
          txtRemoteStop.Visibility = Visibility.Visible;
      }
      else {
        txtRemoteStop.Visibility = Visibility.Hidden;
      }
    }

    #region virtual function
    /// <summary>
    /// Decodes one data buffer into the whole view and returns at once on a null or empty buffer.
    /// Most values come through CalAddress by address, while damper positions and the stop checks
    /// index the buffer directly. Order matters in two places: damper visibility is settled only
    /// after all four AO assignments, and the Pre row test reuses sValue as read from address 349.
    /// </summary>
    public override void UpdateUI(byte[] data) {
      if (data == null) return;
      if (data.Length == 0) return;

      // ao1 output setting
      bool []bShowDamper = new bool[4] { false, false, false, false };
      int setValue_int;
      ushort setValue_ushort;
      string strValue;
      double dValue;
			byte sValue;
			byte sValue1;
			byte sValue2;
			byte sValue3;
			byte bValue;
			string strItems = string.Empty;

      bool hvacON, hvacOFF;

      // Type code of AO1. Codes 0 to 4 pick a localized function name and 9 is Pre. Codes 5 to 8
      // bind AO1 to the OA, EA, RA or SA damper: they show that damper, set its position from the
      // raw byte at index 34, and mark it in bShowDamper (index 0 to 3, in OA, EA, RA, SA order).
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 325);
      switch (sValue) {
        case 0:
          ao1Name = Res2Str("cooling");
          break;
        case 1:
          ao1Name = Res2Str("heating");
          break;
        case 2:
          ao1Name = Res2Str("humidify");
          break;
        case 3:
          ao1Name = Res2Str("temper");
          break;
        case 4:
          ao1Name = Res2Str("humi");
          break;
        case 5:
          ao1Name = "OA";
          UpdateAnimation(ani, "ShowOADamper", true);
          UpdateAnimation(ani, "OADamper", data[34].ToString());
          bShowDamper[0] = true;
          break;
        case 6:
          ao1Name = "EA";
          UpdateAnimation(ani, "ShowEADamper", true);
          UpdateAnimation(ani, "EADamper", data[34].ToString());
          bShowDamper[1] = true;
          break;
        case 7:
          ao1Name = "RA";
          UpdateAnimation(ani, "ShowRADamper", true);
          UpdateAnimation(ani, "RADamper", data[34].ToString());
          bShowDamper[2] = true;
          break;
        case 8:
          ao1Name = "SA";
          UpdateAnimation(ani, "ShowSADamper", true);
          UpdateAnimation(ani, "SADamper", data[34].ToString());
          bShowDamper[3] = true;
          break;
        case 9:
          ao1Name = "Pre";
          break;
      }
      // The same name labels the live AO1 value, the setup row, the correction row and the
      // animation, so all four always show the same function.
      UpdateTextBlock(txtSetupAO1Output, ao1Name);
      UpdateAnimation(ani, "AO1Name", ao1Name);

      UpdateTextBlock(txtSetupAO1CorrectionTitle, ao1Name);
      UpdateTextBlock(txtAO1Title, ao1Name);

      // AO2 uses the same code table, with its damper position taken from raw byte 36. If AO1 and
      // AO2 pick the same damper, the position call for AO2 comes later and is the last one sent
      // to the animation.
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 326);
      switch (sValue) {
        case 0:
          ao2Name = Res2Str("cooling");
          break;
        case 1:
          ao2Name = Res2Str("heating");
          break;
        case 2:
          ao2Name = Res2Str("humidify");
          break;
        case 3:
          ao2Name = Res2Str("temper");
          break;
        case 4:
          ao2Name = Res2Str("humi");
          break;
        case 5:
          ao2Name = "OA";
          UpdateAnimation(ani, "ShowOADamper", true);
          UpdateAnimation(ani, "OADamper", data[36].ToString());
          bShowDamper[0] = true;
          break;
        case 6:
          ao2Name = "EA";
          UpdateAnimation(ani, "ShowEADamper", true);
          UpdateAnimation(ani, "EADamper", data[36].ToString());
          bShowDamper[1] = true;
          break;
        case 7:
          ao2Name = "RA";
          UpdateAnimation(ani, "ShowRADamper", true);
          UpdateAnimation(ani, "RADamper", data[36].ToString());
          bShowDamper[2] = true;
          break;
        case 8:
          ao2Name = "SA";
          UpdateAnimation(ani, "ShowSADamper", true);
          UpdateAnimation(ani, "SADamper", data[36].ToString());
          bShowDamper[3] = true;
          break;
        case 9:
          ao2Name = "Pre";
          break;
      }
      UpdateAnimation(ani, "AO2Name", ao2Name);
      UpdateTextBlock(txtSetupAO2Output, ao2Name);
      UpdateTextBlock(txtSetupAO2CorrectionTitle, ao2Name);
      UpdateTextBlock(txtAO2Title, ao2Name);

      // AO3 uses the same code table; its damper position comes from raw byte 38.
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 327);
      switch (sValue) {
        case 0:
          ao3Name = Res2Str("cooling");
          break;
        case 1:
          ao3Name = Res2Str("heating");
          break;
        case 2:
          ao3Name = Res2Str("humidify");
          break;
        case 3:
          ao3Name = Res2Str("temper");
          break;
        case 4:
          ao3Name = Res2Str("humi");
          break;
        case 5:
          ao3Name = "OA";
          UpdateAnimation(ani, "ShowOADamper", true);
          UpdateAnimation(ani, "OADamper", data[38].ToString());
          bShowDamper[0] = true;
          break;
        case 6:
          ao3Name = "EA";
          UpdateAnimation(ani, "ShowEADamper", true);
          UpdateAnimation(ani, "EADamper", data[38].ToString());
          bShowDamper[1] = true;
          break;
        case 7:
          ao3Name = "RA";
          UpdateAnimation(ani, "ShowRADamper", true);
          UpdateAnimation(ani, "RADamper", data[38].ToString());
          bShowDamper[2] = true;
          break;
        case 8:
          ao3Name = "SA";
          UpdateAnimation(ani, "ShowSADamper", true);
          UpdateAnimation(ani, "SADamper", data[38].ToString());
          bShowDamper[3] = true;
          break;
        case 9:
          ao3Name = "Pre";
          break;
      }
      UpdateAnimation(ani, "AO3Name", ao3Name);
      UpdateTextBlock(txtSetupAO3Output, ao3Name);

      UpdateTextBlock(txtSetupAO3CorrectionTitle, ao3Name);
      UpdateTextBlock(txtAO3Title, ao3Name);

      // AO4 uses the same code table; its damper position comes from raw byte 40.
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 328);
      switch (sValue) {
        case 0:
          ao4Name = Res2Str("cooling");
          break;
        case 1:
          ao4Name = Res2Str("heating");
          break;
        case 2:
          ao4Name = Res2Str("humidify");
          break;
        case 3:
          ao4Name = Res2Str("temper");
          break;
        case 4:
          ao4Name = Res2Str("humi");
          break;
        case 5:
          ao4Name = "OA";
          UpdateAnimation(ani, "ShowOADamper", true);
          UpdateAnimation(ani, "OADamper", data[40].ToString());
          bShowDamper[0] = true;
          break;
        case 6:
          ao4Name = "EA";
          UpdateAnimation(ani, "ShowEADamper", true);
          UpdateAnimation(ani, "EADamper", data[40].ToString());
          bShowDamper[1] = true;
          break;
        case 7:
          ao4Name = "RA";
          UpdateAnimation(ani, "ShowRADamper", true);
          UpdateAnimation(ani, "RADamper", data[40].ToString());
          bShowDamper[2] = true;
          break;
        case 8:
          ao4Name = "SA";
          UpdateAnimation(ani, "ShowSADamper", true);
          UpdateAnimation(ani, "SADamper", data[40].ToString());
          bShowDamper[3] = true;
          break;
        case 9:
          ao4Name = "Pre";
          break;
      }
      UpdateAnimation(ani, "AO4Name", ao4Name);
      UpdateTextBlock(txtSetupAO4Output, ao4Name);

      UpdateTextBlock(txtSetupAO4CorrectionTitle, ao4Name);
      UpdateTextBlock(txtAO4Title, ao4Name);

      // This runs only after all four AOs so that a damper is hidden only when no AO claimed it in
      // this call. Example: AO1 = 5 and AO3 = 8 set flags 0 and 3, so the loop hides EA and RA and
      // leaves OA and SA visible.
      for (int i = 0; i < 4; ++i) {
        if (bShowDamper[i] == false) {
          switch (i) {
            case 0:
              UpdateAnimation(ani, "ShowOADamper", false);
              break;
            case 1:
              UpdateAnimation(ani, "ShowEADamper", false);
              break;
            case 2:
              UpdateAnimation(ani, "ShowRADamper", false);
              break;
            case 3:
              UpdateAnimation(ani, "ShowSADamper", false);
              break;
          }
        }
      }

      // Digital outputs. mGetConverterAddressPos gives a buffer position for address 207, and the
      // byte after it carries eight output bits: 0x01 for the supply fan up to 0x80 for compressor
      // 3. Addresses 208 and 209 continue the list in the same way.
      int ptr = CalAddress.mGetConverterAddressPos(207);
      SetLEDForSystem(data[ptr + 1], 0x01, imgOutputSupplyFan);
      SetLEDForSystem(data[ptr + 1], 0x02, imgOutputReturnFan);
      SetLEDForSystem(data[ptr + 1], 0x04, imgOutputSol1);
      SetLEDForSystem(data[ptr + 1], 0x08, imgOutputComp1);
      SetLEDForSystem(data[ptr + 1], 0x10, imgOutputSol2);
      SetLEDForSystem(data[ptr + 1], 0x20, imgOutputComp2);
      SetLEDForSystem(data[ptr + 1], 0x40, imgOutputSol3);
      SetLEDForSystem(data[ptr + 1], 0x80, imgOutputComp3);
      ptr = CalAddress.mGetConverterAddressPos(208);
      SetLEDForSystem(data[ptr + 1], 0x01, imgOutputSol4);
      SetLEDForSystem(data[ptr + 1], 0x02, imgOutputComp4);
      SetLEDForSystem(data[ptr + 1], 0x04, imgOutputHeater1);
      SetLEDForSystem(data[ptr + 1], 0x08, imgOutputHeater2);
      SetLEDForSystem(data[ptr + 1], 0x10, imgOutputHeater3);
      SetLEDForSystem(data[ptr + 1], 0x20, imgOutputHeater4);
      SetLEDForSystem(data[ptr + 1], 0x40, imgOutputHeater5);
      SetLEDForSystem(data[ptr + 1], 0x80, imgOutputHumi1);
      ptr = CalAddress.mGetConverterAddressPos(209);
      // Only the three low bits of address 209 are mapped to images; its higher bits are not
      // shown.
      SetLEDForSystem(data[ptr + 1], 0x01, imgOutputHumi2);
      SetLEDForSystem(data[ptr + 1], 0x02, imgOutputVariable);
      SetLEDForSystem(data[ptr + 1], 0x04, imgOutputWaterSupply);

      // stop flick
      if (data[216] != 0) {
        // The halon-stop label blinks when raw byte 216 is non-zero and bit 0x01 of byte 28 equals
        // bit 0x10 of byte 187, both set or both clear. Example: byte 28 = 0x01 and byte 187 =
        // 0x10 give true == true, so bHaronStop becomes true. Byte 187 = 0x00 makes the two bits
        // differ and clears the flag.
        hvacON = (data[28] & 0x01) > 0;
        hvacOFF = (data[187] & 0x10) > 0;
        if (hvacON == hvacOFF)
          bHaronStop = true;
        else
          bHaronStop = false;
      }
      else
        bHaronStop = false;
      if (data[218] != 0) {
        // Same test for the remote stop: it uses byte 218 as the enable, bit 0x02 of byte 28 and
        // bit 0x20 of byte 187.
        hvacON = (data[28] & 0x02) > 0;
        hvacOFF = (data[187] & 0x20) > 0;
        if (hvacON == hvacOFF)
          bRemoteStop = true;
        else
          bRemoteStop = false;
      }
      else
        bRemoteStop = false;

      // Room temperature is a signed value in tenths. Raw 235 shows 23.5℃ and raw -15 shows -1.5℃.
      // The animation gets the number without its unit.
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 213);
      dValue = (double)setValue_int / 10;
      strValue = string.Format("{0:F1}℃", dValue);
      UpdateTextBlock(curTemper, strValue);
      UpdateAnimation(ani, "Temper", string.Format("{0:F1}", dValue));

      // Humidity is read unsigned, in tenths, so raw 455 shows 45.5%.
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 214);
      dValue = (double)setValue_ushort / 10;
      strValue = string.Format("{0:F1}%", dValue);
      UpdateTextBlock(curHumid, strValue);
      UpdateAnimation(ani, "Humi", string.Format("{0:F1}", dValue));

      // The four AO levels at 215 to 218 are whole percentages shown without scaling. Their
      // animation keys keep fixed names whatever function each AO is assigned to.
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 215);
      strValue = string.Format("{0}%", setValue_ushort);
      UpdateTextBlock(txtAO1, strValue);
      UpdateAnimation(ani, "Cooling", strValue);

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 216);
      strValue = string.Format("{0}%", setValue_ushort);
      UpdateTextBlock(txtAO2, strValue);
      UpdateAnimation(ani, "Heating", strValue);

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 217);
      strValue = string.Format("{0}%", setValue_ushort);
      UpdateTextBlock(txtAO3, strValue);
      UpdateAnimation(ani, "Humidifying", strValue);

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 218);
      strValue = string.Format("{0}%", setValue_ushort);
      UpdateTextBlock(txtAO4, strValue);
      UpdateAnimation(ani, "Dehumidifying", strValue);

      // AI
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 220);
      // AI1 has only two modes, selected by the input type at 349: off shows the "unused" text,
      // and any other value shows a temperature in tenths.
      if (CalAddress.mGetConverterAddrToLowByte(data, 349) == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      UpdateTextBlock(txtAI1, strValue);

      // AI2 to AI4 read their type from 350 to 352. Type 1 is a temperature in ℃ and type 2 a
      // pressure in bar, both in tenths, so raw 35 shows 3.5bar.
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 221);
      if (CalAddress.mGetConverterAddrToLowByte(data, 350) == 0)
        strValue = Res2Str("unused");
      else if (CalAddress.mGetConverterAddrToLowByte(data, 350) == 1)
        strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      else if (CalAddress.mGetConverterAddrToLowByte(data, 350) == 2)
        strValue = string.Format("{0:F1}bar", (double)(setValue_int * 0.1));
      UpdateTextBlock(txtAI2, strValue);

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 222);
      if (CalAddress.mGetConverterAddrToLowByte(data, 351) == 0)
        strValue = Res2Str("unused");
      else if (CalAddress.mGetConverterAddrToLowByte(data, 351) == 1)
        strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      else if (CalAddress.mGetConverterAddrToLowByte(data, 351) == 2)
        strValue = string.Format("{0:F1}bar", (double)(setValue_int * 0.1));
      UpdateTextBlock(txtAI3, strValue);

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 223);
      if (CalAddress.mGetConverterAddrToLowByte(data, 352) == 0)
        strValue = Res2Str("unused");
      else if (CalAddress.mGetConverterAddrToLowByte(data, 352) == 1)
        strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      else if (CalAddress.mGetConverterAddrToLowByte(data, 352) == 2)
        strValue = string.Format("{0:F1}bar", (double)(setValue_int * 0.1));
      UpdateTextBlock(txtAI4, strValue);

      // Current stage counts for dehumidify, cooling, heating and humidify. Each shows the raw
      // number followed by the localized step word.
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 226);
      strItems = string.Format("{0}{1}", setValue_ushort, Res2Str("step"));
      UpdateTextBlock(txtDehumiStep, strItems);

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 227);
      strItems = string.Format("{0}{1}", setValue_ushort, Res2Str("step"));
      UpdateTextBlock(txtCoolingStep, strItems);

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 228);
      strItems = string.Format("{0}{1}", setValue_ushort, Res2Str("step"));
      UpdateTextBlock(txtHeatingStep, strItems);

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 229);
      strItems = string.Format("{0}{1}", setValue_ushort, Res2Str("step"));
      UpdateTextBlock(txtHumiStep, strItems);

      // Outdoor, exhaust and mixed readings show "-" while their sensor is switched off at 353,
      // 354 or 355. One enable flag governs both the temperature and the humidity of each pair.
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 230);
      if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
        strValue = "-";
      else
        strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      UpdateTextBlock(curOutdoorTemper, strValue);

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 231);
      if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
        strValue = "-";
      else
        strValue = string.Format("{0:F1}%", (double)(setValue_ushort * 0.1));
      UpdateTextBlock(curOutdoorHumi, strValue);

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 232);
      if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
        strValue = "-";
      else
        strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      UpdateTextBlock(curExhaustTemper, strValue);

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 233);
      if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
        strValue = "-";
      else
        strValue = string.Format("{0:F1}%", (double)(setValue_ushort * 0.1));
      UpdateTextBlock(curExhaustHumi, strValue);

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 234);
      if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
        strValue = "-";
      else
        strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      UpdateTextBlock(curMixedTemper, strValue);

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 235);
      if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
        strValue = "-";
      else
        strValue = string.Format("{0:F1}%", (double)(setValue_ushort * 0.1));
      UpdateTextBlock(curMixedHumi, strValue);

      // Control proportions at 236 to 240, shown as whole percentages.
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 236);
      UpdateTextBlock(txtCoolingProportion, string.Format("{0}%", setValue_ushort));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 237);
      UpdateTextBlock(txtHeatingProportion, string.Format("{0}%", setValue_ushort));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 238);
      UpdateTextBlock(txtHumiProportion, string.Format("{0}%", setValue_ushort));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 239);
      UpdateTextBlock(txtDehumiProportion, string.Format("{0}%", setValue_ushort));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 240);
      UpdateTextBlock(txtPreHeatingProportion, string.Format("{0}%", setValue_ushort));

      // The Pre temperature is always shown, in signed tenths; unlike the other sensors it has no
      // enable check.
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 241);
      strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      UpdateTextBlock(curPreTemp, strValue);

      // display power image
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 244);
      // The low byte of 244 drives the power button image. The schedule handler treats bit 0x01 of
      // the same stored value, recent_data[44], as the unit running.
      SetImagePowerButton(imgPower, sValue, 1);

      // display hvac state
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 244);
      if ((setValue_ushort & 0x02) > 0)
        SetHVACState(bdCooing, true);
      else
        SetHVACState(bdCooing, false);
      if ((setValue_ushort & 0x04) > 0)
        SetHVACState(bdHeating, true);
      else
        SetHVACState(bdHeating, false);
      if ((setValue_ushort & 0x08) > 0)
        SetHVACState(bdHumid, true);
      else
        SetHVACState(bdHumid, false);
      if ((setValue_ushort & 0x10) > 0)
        SetHVACState(bdDehumid, true);
      else
        SetHVACState(bdDehumid, false);
      if ((setValue_ushort & 0x800) > 0)
        SetHVACState(bdPreHeating, true);
      else
        SetHVACState(bdPreHeating, false);
      if ((setValue_ushort & 0x1000) > 0)
        SetHVACState(bdPreCooing, true);
      else
        SetHVACState(bdPreCooing, false);

      // warnning sensor
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 245);
      // Sensor warnings from the low byte of 245; bits 0x04 and 0x08 have no image here. The high
      // byte of the same address carries eight more warnings.
      SetLEDForWarning(sValue, 0x01, imgWarnSupplyFan);
      SetLEDForWarning(sValue, 0x02, imgWarnReturnFan);
      SetLEDForWarning(sValue, 0x10, imgWarnAI1Sensor);
      SetLEDForWarning(sValue, 0x20, imgWarnAI2Sensor);
      SetLEDForWarning(sValue, 0x40, imgWarnAI3Sensor);
      SetLEDForWarning(sValue, 0x80, imgWarnAI4Sensor);
      sValue = CalAddress.mGetConverterAddrToHighByte(data, 245);
      SetLEDForWarning(sValue, 0x01, imgWarnTemperSensor);
      SetLEDForWarning(sValue, 0x02, imgWarnHumiSensor);
      SetLEDForWarning(sValue, 0x04, imgWarnComp1);
      SetLEDForWarning(sValue, 0x08, imgWarnComp2);
      SetLEDForWarning(sValue, 0x10, imgWarnComp3);
      SetLEDForWarning(sValue, 0x20, imgWarnComp4);
      SetLEDForWarning(sValue, 0x40, imgWarnHeater);
      SetLEDForWarning(sValue, 0x80, imgWarnHumidifier);

      // warnning system
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 246);
      // System warnings from 246. In its high byte, bit 0x02 has no image.
      SetLEDForWarning(sValue, 0x01, imgWarnWaterLeak);
      SetLEDForWarning(sValue, 0x02, imgWarnWaterLevelBarConnect);
      SetLEDForWarning(sValue, 0x04, imgWarnLowWaterLevel);
      SetLEDForWarning(sValue, 0x08, imgWarnLowTemper);
      SetLEDForWarning(sValue, 0x10, imgWarnHighTemper);
      SetLEDForWarning(sValue, 0x20, imgWarnLowHumi);
      SetLEDForWarning(sValue, 0x40, imgWarnHighHumi);
      SetLEDForWarning(sValue, 0x80, imgWarnWaterSupply);
      sValue = CalAddress.mGetConverterAddrToHighByte(data, 246);
      SetLEDForWarning(sValue, 0x01, imgWarnDifferentailPressure);
      SetLEDForWarning(sValue, 0x04, imgWarnOutdoorTemperSensor);
      SetLEDForWarning(sValue, 0x08, imgWarnOutdoorHumiSensor);
      SetLEDForWarning(sValue, 0x10, imgWarnExhaustTemperSensor);
      SetLEDForWarning(sValue, 0x20, imgWarnExhaustHumiSensor);
      SetLEDForWarning(sValue, 0x40, imgWarnMixedTemperSensor);
      SetLEDForWarning(sValue, 0x80, imgWarnMixedHumiSensor);

      // outage recovery
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 248);
      // The six delays at 248 to 253 follow one rule: 0 means the feature is unused, and any other
      // value is a count of whole seconds. Their setup handlers send 0 as the "unused" value for
      // the same addresses.
      if (setValue_ushort == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", setValue_ushort, Res2Str("sec"));
      UpdateTextBlock(txtSetupPowerReturn, strValue);

      // haron stop
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 249);
      if (setValue_ushort == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", setValue_ushort, Res2Str("sec"));
      UpdateTextBlock(txtSetupStopDelay, strValue);

      // cooling delay
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 250);
      if (setValue_ushort == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", setValue_ushort, Res2Str("sec"));
      UpdateTextBlock(txtSetupCoolingDelay, strValue);

      // heating delay
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 251);
      if (setValue_ushort == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", setValue_ushort, Res2Str("sec"));
      UpdateTextBlock(txtSetupHeatingDelay, strValue);

      // humid delay
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 252);
      if (setValue_ushort == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", setValue_ushort, Res2Str("sec"));
      UpdateTextBlock(txtSetupHumidDelay, strValue);

      // pump down
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 253);
      if (setValue_ushort == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", setValue_ushort, Res2Str("sec"));
      UpdateTextBlock(txtSetupPumpDown, strValue);

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 254);
      // -201 marks an unused temperature alarm. Read as tenths it would be -20.1℃, one step below
      // the -20.0 minimum that the alarm dialogs accept, so it cannot be confused with a real
      // setting.
      if (setValue_int == -201)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      UpdateTextBlock(txtSetupHighTempAlarm, strValue);

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 255);
      if (setValue_int == -201)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0:F1}℃", (double)(setValue_int * 0.1));
      UpdateTextBlock(txtSetupLowTempAlarm, strValue);

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 256);
      // Humidity alarms use -1 for unused, which as tenths is -0.1%, just below the 0.0 minimum of
      // their dialogs.
      if (setValue_int == -1)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0:F1}%", (double)(setValue_int * 0.1));
      UpdateTextBlock(txtSetupHighHumidAlarm, strValue);

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 257);
      if (setValue_int == -1)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0:F1}%", (double)(setValue_int * 0.1));
      UpdateTextBlock(txtSetuplowHumidAlarm, strValue);

      // Setpoints: temperatures are signed tenths and the humidity setpoint is unsigned tenths.
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 258);
      UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", (double)(setValue_int*0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 259);
      UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 260);
      UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", (double)(setValue_ushort * 0.1)));

      // Deviations come from a low byte, so the display can range from 0.0 to 25.5. The setup
      // dialogs accept only 0.1 to 9.9.
      setValue_ushort = CalAddress.mGetConverterAddrToLowByte(data, 261);
      UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", (double)(setValue_ushort * 0.1)));

      setValue_ushort = CalAddress.mGetConverterAddrToLowByte(data, 262);
      UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", (double)(setValue_ushort * 0.1)));

      setValue_ushort = CalAddress.mGetConverterAddrToLowByte(data, 263);
      UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", (double)(setValue_ushort * 0.1)));

      setValue_ushort = CalAddress.mGetConverterAddrToLowByte(data, 264);
      UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", (double)(setValue_ushort * 0.1)));

      // Cooling stage mode. 0 is off, 1 to 4 is a fixed number of stages, 5 is direct and 6
      // inverse proportional, and other codes show "unknown". The animation gets the raw code, and
      // the same codes fill the list in btnSetupCoolingStep_Click.
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 265);
      UpdateAnimation(ani, "CoolingStep", sValue.ToString());
      if (sValue == 0) {
        strValue = Res2Str("unused");
      }
      else if (0 < sValue && sValue < 5) {
        strValue = string.Format("{0}{1}", sValue, Res2Str("step"));
      }
      else if (sValue == 5) {
        strValue = Res2Str("direct_prop");
      }
      else if (sValue == 6) {
        strValue = Res2Str("inverse_prop");
      }
      else {
        strValue = "unknown";
      }
      UpdateTextBlock(txtSetupCoolingStep, strValue);

      // Dehumidify mode: 0 is off, 1 uses cooling and 2 uses heating. btnSetupDehumidStep_Click
      // reads this same stored value to choose its list.
      bValue = CalAddress.mGetConverterAddrToLowByte(data, 266);
      if (bValue == 0) {
        strValue = Res2Str("unused");
      }
      else if (bValue == 1) {
        strValue = Res2Str("cooling");
      }
      else if (bValue == 2) {
        strValue = Res2Str("heating");
      } else {
        strValue = "unknown";
      }
      UpdateTextBlock(txtSetupDehumidAlternation, strValue);

      // Heating allows five fixed stages, one more than cooling, so its proportional codes move up
      // to 6 and 7.
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 267);
      UpdateAnimation(ani, "HeatingStep", sValue.ToString());
      if (sValue == 0) {
        strValue = Res2Str("unused");
      }
      else if (0 < sValue && sValue < 6) {
        strValue = string.Format("{0}{1}", sValue, Res2Str("step"));
      }
      else if (sValue == 6) {
        strValue = Res2Str("direct_prop");
      }
      else if (sValue == 7) {
        strValue = Res2Str("inverse_prop");
      }
      else {
        strValue = "unknown";
      }
      UpdateTextBlock(txtSetupHeatingStep, strValue);

      // Humidify mode also drives the humidifier animations. Codes 1 and 2 switch on Humidifier1
      // or Humidifier2 by building the key name, and codes 3 and 4 switch on Humidifier1. Only
      // code 0 switches anything off, and only Humidifier2, so other states carry over from
      // earlier updates.
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 268);
      UpdateAnimation(ani, "HumiStep", sValue.ToString());
      if (sValue == 0) {
        strValue = Res2Str("unused");
        UpdateAnimation(ani, "Humidifier2", false);
      }
      else if (0 < sValue && sValue < 3) {
        strValue = string.Format("{0}{1}", sValue, Res2Str("step"));
        UpdateAnimation(ani, "Humidifier" + sValue.ToString(), true);
      }
      else if (sValue == 3) {
        strValue = Res2Str("direct_prop");
        UpdateAnimation(ani, "Humidifier1", true);
      }
      else if (sValue == 4) {
        strValue = Res2Str("inverse_prop");
        UpdateAnimation(ani, "Humidifier1", true);
      }
      else {
        strValue = "unknown";
      }
      UpdateTextBlock(txtSetupHumidStep, strValue);

      sValue = CalAddress.mGetConverterAddrToLowByte(data, 269);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else if (sValue == 1)
        strValue = Res2Str("used");
      UpdateTextBlock(txtSetupCoolingHumid, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 294);
      // Alarm output delays are single bytes: 0 means unused and any other value is whole seconds.
      // Their setup handlers check the same 1 to 250 range.
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupSFAlarm, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 295);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupRFAlarm, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 296);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupCompAlarm, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 300);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupHeatingAlarm, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 301);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupHumidAlarm, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 302);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupLeakAlarm, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 303);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupDPAlarm, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 304);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupWaterLevelAlarm, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 306);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupHalonAlarm, strValue);

      // alarm output delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 307);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupRemoteAlarm, strValue);

      // correction
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 312);
      // Main sensor corrections in signed tenths; raw -15 shows -1.5℃.
      UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 313);
      UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", (double)(setValue_int * 0.1)));

      // Accum Time
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 314);
      // Accumulated run hours for each compressor, heater and humidifier, read unsigned and
      // unscaled.
      UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 315);
      UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 316);
      UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 317);
      UpdateTextBlock(txtComp4AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 318);
      UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 319);
      UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 320);
      UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 321);
      UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 322);
      UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 323);
      UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 324);
      UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", setValue_ushort, Res2Str("hours")));

      // Animation flags use the same bit positions as the output LEDs above. At 207, bit 0x01 is
      // the supply fan and 0x08, 0x20 and 0x80 are the first three compressors. 208 holds
      // compressor 4, heaters 1 to 5 and humidifier 1, and bit 0x01 of 209 is humidifier 2. The
      // solenoid bits have no animation.
      sValue1 = CalAddress.mGetConverterAddrToLowByte(data, 207);
      if ((sValue1 & 0x1) > 0)
        UpdateAnimation(ani, "SAFan", true);
      else
        UpdateAnimation(ani, "SAFan", false);
      if ((sValue1 & 0x8) > 0)
        UpdateAnimation(ani, "Cooling1", true);
      else
        UpdateAnimation(ani, "Cooling1", false);
      if ((sValue1 & 0x20) > 0)
        UpdateAnimation(ani, "Cooling2", true);
      else
        UpdateAnimation(ani, "Cooling2", false);
      if ((sValue1 & 0x80) > 0)
        UpdateAnimation(ani, "Cooling3", true);
      else
        UpdateAnimation(ani, "Cooling3", false);
      sValue2 = CalAddress.mGetConverterAddrToLowByte(data, 208);
      if ((sValue2 & 0x2) > 0)
        UpdateAnimation(ani, "Cooling4", true);
      else
        UpdateAnimation(ani, "Cooling4", false);
      if ((sValue2 & 0x4) > 0)
        UpdateAnimation(ani, "Heating1", true);
      else
        UpdateAnimation(ani, "Heating1", false);
      if ((sValue2 & 0x8) > 0)
        UpdateAnimation(ani, "Heating2", true);
      else
        UpdateAnimation(ani, "Heating2", false);
      if ((sValue2 & 0x10) > 0)
        UpdateAnimation(ani, "Heating3", true);
      else
        UpdateAnimation(ani, "Heating3", false);
      if ((sValue2 & 0x20) > 0)
        UpdateAnimation(ani, "Heating4", true);
      else
        UpdateAnimation(ani, "Heating4", false);
      if ((sValue2 & 0x40) > 0)
        UpdateAnimation(ani, "Heating5", true);
      else
        UpdateAnimation(ani, "Heating5", false);
      if ((sValue2 & 0x80) > 0)
        UpdateAnimation(ani, "Steam1", true);
      else
        UpdateAnimation(ani, "Steam1", false);
      sValue3 = CalAddress.mGetConverterAddrToLowByte(data, 209);
      if ((sValue3 & 0x1) > 0)
        UpdateAnimation(ani, "Steam2", true);
      else
        UpdateAnimation(ani, "Steam2", false);

      // ao correction
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 329);
      // AO corrections are signed whole percentages with no scaling; their dialogs accept -50 to
      // 50.
      UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", setValue_int));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 330);
      UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", setValue_int));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 331);
      UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", setValue_int));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 332);
      UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", setValue_int));

      // temperature
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 333);
      // Control limits in tenths. The humidity limits are also read with the signed Int16 call.
      UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", (double)(setValue_int*0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 334);
      UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 335);
      UpdateTextBlock(txtSetupHumidLowerLimit, string.Format("{0:F1}%", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 336);
      UpdateTextBlock(txtSetupHumidUpperLimit, string.Format("{0:F1}%", (double)(setValue_int * 0.1)));

      // The DO18 function shows both in the live panel and in the setup row.
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 337);
      if (sValue == 0)
        strValue = Res2Str("wl");
      else if (sValue == 1)
        strValue = Res2Str("dehumi");
      UpdateTextBlock(txtVariable, strValue);
      UpdateTextBlock(txtSetupDO18Output, strValue);

      // shift method
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 339);
      // Alternation method: 0 is sequential switching and any other value is integral shift.
      if (sValue == 0)
        strValue = Res2Str("sequencial_switching");
      else
        strValue = Res2Str("integral_shift");
      UpdateTextBlock(txtSetupCoolingAlternation, strValue);

      sValue = CalAddress.mGetConverterAddrToLowByte(data, 340);
      if (sValue == 0)
        strValue = Res2Str("sequencial_switching");
      else
        strValue = Res2Str("integral_shift");
      UpdateTextBlock(txtSetupHeatingAlternation, strValue);

      sValue = CalAddress.mGetConverterAddrToLowByte(data, 341);
      if (sValue == 0)
        strValue = Res2Str("sequencial_switching");
      else
        strValue = Res2Str("integral_shift");
      UpdateTextBlock(txtSetupHumidAlternation, strValue);

      // damper setting
      UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 345)));
      // Damper settings at 345 to 348 are low bytes shown as whole percentages, matching factor 1
      // in the damper setup handlers.
      UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 346)));
      UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 347)));
      UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 348)));

      sValue = CalAddress.mGetConverterAddrToLowByte(data, 349);
      if (sValue == 0)
        strValue = Res2Str("unused");
      else if (sValue == 1)
        strValue = Res2Str("used");
      UpdateTextBlock(txtSetupAI1Input, strValue);

      // AI2 to AI4 use sValue1 to sValue3, so sValue still holds the AI1 input setting from 349
      // when the Pre row test below runs.
      sValue1 = CalAddress.mGetConverterAddrToLowByte(data, 350);
      if (sValue1 == 0)
        strValue = Res2Str("unused");
      else if (sValue1 == 1)
        strValue = Res2Str("temper_sensor");
      else if (sValue1 == 2)
        strValue = Res2Str("pressure_sensor");
      UpdateTextBlock(txtSetupAI2Input, strValue);

      sValue2 = CalAddress.mGetConverterAddrToLowByte(data, 351);
      if (sValue2 == 0)
        strValue = Res2Str("unused");
      else if (sValue2 == 1)
        strValue = Res2Str("temper_sensor");
      else if (sValue2 == 2)
        strValue = Res2Str("pressure_sensor");
      UpdateTextBlock(txtSetupAI3Input, strValue);

      sValue3 = CalAddress.mGetConverterAddrToLowByte(data, 352);
      if (sValue3 == 0)
        strValue = Res2Str("unused");
      else if (sValue3 == 1)
        strValue = Res2Str("temper_sensor");
      else if (sValue3 == 2)
        strValue = Res2Str("pressure_sensor");
      UpdateTextBlock(txtSetupAI4Input, strValue);

      // The Pre row follows AI1: it is shown when AI1 is used and hidden when it is unused. Other
      // values leave the row as it was.
      if (sValue == 0) {
        ShowGridRow(rdefPre, false);
      }
      else if (sValue == 1) {
        ShowGridRow(rdefPre, true);
      }

      // Outdoor Temper Humi Sensor
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 353);
      // Each sensor enable sets both the setup text and the height of its row, 45 when used and 0
      // when unused.
      if (sValue == 0) {
        strValue = Res2Str("unused");
        ShowGridRow(rdefOA, false);
      }
      else if (sValue == 1) {
        strValue = Res2Str("used");
        ShowGridRow(rdefOA, true);
      }
      UpdateTextBlock(txtSetupOutdoorSensor, strValue);

      // Exhaust Temper Humi Sensor
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 354);
      if (sValue == 0) {
        strValue = Res2Str("unused");
        ShowGridRow(rdefEA, false);
      }
      else if (sValue == 1) {
        strValue = Res2Str("used");
        ShowGridRow(rdefEA, true);
      }
      UpdateTextBlock(txtSetupExhaustSensor, strValue);

      // Mixed Temper Humi Sensor
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 355);
      if (sValue == 0) {
        strValue = Res2Str("unused");
        ShowGridRow(rdefMA, false);
      }
      else if (sValue == 1) {
        strValue = Res2Str("used");
        ShowGridRow(rdefMA, true);
      }
      UpdateTextBlock(txtSetupMixSensor, strValue);

      // correction
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 356);
      // Corrections for the outdoor, exhaust and mixed sensors, in signed tenths.
      UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 357);
      UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 358);
      UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 359);
      UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 360);
      UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 361);
      UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", (double)(setValue_int * 0.1)));

      // Outdoor-air control setpoint and its two deviations, in signed tenths.
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 365);
      UpdateTextBlock(txtSetupOATemper, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 366);
      UpdateTextBlock(txtSetupOACoolingDeviation, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 367);
      UpdateTextBlock(txtSetupOAHeatingDeviation, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      // pre cooler
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 368);
      // Pre cooler mode: 0 is off, 1 to 3 get their step labels, and any value of 4 or more shows
      // step4_3.
      if (setValue_ushort == 0)
        strValue = Res2Str("unused");
      else if (setValue_ushort == 1)
        strValue = Res2Str("step1_3");
      else if (setValue_ushort == 2)
        strValue = Res2Str("step2_3");
      else if (setValue_ushort == 3)
        strValue = Res2Str("step3_3");
      else
        strValue = Res2Str("step4_3");
      UpdateTextBlock(txtSetupPreCooler, strValue);

      // pre delay
      sValue = CalAddress.mGetConverterAddrToLowByte(data, 369);
      // Pre cooler delay: 0 means unused, anything else is whole seconds.
      if (sValue == 0)
        strValue = Res2Str("unused");
      else
        strValue = string.Format("{0}{1}", sValue, Res2Str("sec"));
      UpdateTextBlock(txtSetupPreColloerDelay, strValue);

      // pre correction
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 372);
      // Pre OA calibration in signed tenths.
      UpdateTextBlock(txtSetupPreOACal, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));

      // The unit of each AI calibration follows that input's type: 2 shows bar, and anything else,
      // including unused, shows ℃. Here the type is read with mGetConverterAddrToUInt16, while the
      // AI rows above read it with mGetConverterAddrToLowByte.
      setValue_int = CalAddress.mGetConverterAddrToInt16(data, 373);
			setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 350);
			if (setValue_ushort == 2) {
				UpdateTextBlock(txtSetupAI2Cal, string.Format("{0:F1}bar", (double)(setValue_int * 0.1)));
			}
			else {
				UpdateTextBlock(txtSetupAI2Cal, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));
			}

			setValue_int = CalAddress.mGetConverterAddrToInt16(data, 374);
			setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 351);
			if (setValue_ushort == 2) {
				UpdateTextBlock(txtSetupAI3Cal, string.Format("{0:F1}bar", (double)(setValue_int * 0.1)));
			}
			else {
				UpdateTextBlock(txtSetupAI3Cal, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));
			}

			setValue_int = CalAddress.mGetConverterAddrToInt16(data, 375);
			setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 352);
			if (setValue_ushort == 2) {
				UpdateTextBlock(txtSetupAI4Cal, string.Format("{0:F1}bar", (double)(setValue_int * 0.1)));
			}
			else {
				UpdateTextBlock(txtSetupAI4Cal, string.Format("{0:F1}℃", (double)(setValue_int * 0.1)));
			}

			// delay time
			setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 376);
      // The stop-delay countdown at 376 takes precedence over the outage-recovery countdown at
      // 377. When both are 0 the line is cleared.
      if (setValue_ushort > 0)
        UpdateTextBlock(txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), setValue_ushort, Res2Str("sec")));
      else {
        setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 377);
        if (setValue_ushort > 0)
          UpdateTextBlock(txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), setValue_ushort, Res2Str("sec")));
        else
          UpdateTextBlock(txtDelay, "");
      }

      // Fan rate as a whole percentage, matching factor 1 in btnSetupFanRate_Click.
      setValue_ushort = CalAddress.mGetConverterAddrToUInt16(data, 380);
      UpdateTextBlock(txtSetupFanRate, string.Format("{0}%", setValue_ushort));
    }

    /// <summary>
    /// Runs the change directly when the calling thread owns the row. Otherwise it queues the
    /// change with BeginInvoke, so the caller does not wait for the UI thread.
    /// </summary>
    private delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);
    private void ShowGridRow(RowDefinition rdef, bool bShow) {
      if (rdef.CheckAccess())
        ShowGridRowCall(rdef, bShow);
      else
        rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), new object[] { rdef, bShow });
    }

    /// <summary>
    /// 45 is the open row height and 0 collapses the row while keeping its definition, so it can be
    /// reopened later.
    /// </summary>
    private void ShowGridRowCall(RowDefinition rdef, bool bShow) {
      if (bShow)
        rdef.Height = new GridLength(45);
      else
        rdef.Height = new GridLength(0);
    }

    /// <summary>
    /// Always queues through BeginInvoke, even on the UI thread. The style therefore changes after
    /// the current dispatcher work item finishes, not during this call.
    /// </summary>
    private void SetHVACState(Border bd, bool bHVACState) {
      bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
    }

    /// <summary>
    /// Swaps the whole Style object, so the look of each state is defined entirely by the
    /// HVACStateON and HVACStateOFF resources.
    /// </summary>
    private void SetHVACStateCall(Border bd, bool bHVACState) {
      if (bHVACState)
        bd.Style = hvacOnStyle;
      else
        bd.Style = hvacOffStyle;
    }

    #region 
    /// <summary>
    /// In the setup handlers the address is the one UpdateUI reads for the same field. Factor 10
    /// matches the tenths shown there, and the last two numbers are the accepted range that the
    /// range text repeats.
    /// </summary>
    private void btnSetupTemper_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
    }

    private void btnSetupHumid_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
    }

    /// <summary>
    /// Deviations accept 0.1 to 9.9, well inside the 0.0 to 25.5 that a low byte at 261 could
    /// display.
    /// </summary>
    private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
    }

    private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
    }

    private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
    }

    private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
    }

    /// <summary>
    /// Damper buttons take the current value from recent_data at the address minus 200 (145 for
    /// 345) and use factor 1 because damper settings are whole percentages.
    /// </summary>
    private void btnSetupOADamper_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[145]), "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
    }

    private void btnSetupEADamper_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[147]), "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
    }

    private void btnSetupRADamper_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[146]), "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
    }

    private void btnSetupSADamper_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[148]), "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
    }

    /// <summary>
    /// The SingleMatchedValue form adds a sentinel: true, the value 0, the "unused" label, and
    /// whether the stored value already equals 0. This matches UpdateUI showing 0 at 248 as unused.
    /// </summary>
    private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
    }

    private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
    }

    private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("after_cooler_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
    }

    private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 251, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
    }

    private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 252, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
    }

    private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 253, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
    }

    /// <summary>
    /// Dehumidify stop temperature accepts -20.0 to 90.0 in tenths, sent to the same address 258
    /// that UpdateUI reads.
    /// </summary>
    private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 258, 10, Range2Str("-20.0~90.0", "℃"), -20, 90);
    }

    /// <summary>
    /// Codes 0 to 6 match the decoding of 265 in UpdateUI. The dialog starts from recent_data[65]
    /// and sends the chosen code to 265.
    /// </summary>
    private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("step1"));
      displayItems.Add(2, Res2Str("step2"));
      displayItems.Add(3, Res2Str("step3"));
      displayItems.Add(4, Res2Str("step4"));
      displayItems.Add(5, Res2Str("direct_prop"));
      displayItems.Add(6, Res2Str("inverse_prop"));

			SetupControllerListValue(sender, controller.recent_data[65], 265, true, displayItems);
    }

    /// <summary>
    /// Heating list codes run to 7, matching the decoding of 267.
    /// </summary>
    private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("step1"));
      displayItems.Add(2, Res2Str("step2"));
      displayItems.Add(3, Res2Str("step3"));
      displayItems.Add(4, Res2Str("step4"));
      displayItems.Add(5, Res2Str("step5"));
      displayItems.Add(6, Res2Str("direct_prop"));
      displayItems.Add(7, Res2Str("inverse_prop"));

			SetupControllerListValue(sender, controller.recent_data[67], 267, true, displayItems);
    }

    /// <summary>
    /// Humidify list codes 0 to 4 match the decoding of 268, where they also pick the humidifier
    /// animations.
    /// </summary>
    private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("step1"));
      displayItems.Add(2, Res2Str("step2"));
      displayItems.Add(3, Res2Str("direct_prop"));
      displayItems.Add(4, Res2Str("inverse_prop"));

			SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, displayItems);
    }

    /// <summary>
    /// The three alternation lists offer codes 0 and 1 only, and UpdateUI shows any non-zero value
    /// as integral shift.
    /// </summary>
    private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("sequencial_switching"));
      displayItems.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, displayItems);
    }

    private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("sequencial_switching"));
      displayItems.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, displayItems);
    }

    private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("sequencial_switching"));
      displayItems.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, displayItems);
    }

    /// <summary>
    /// Codes 0 to 2 match the decoding of 266. The chosen code also decides which list
    /// btnSetupDehumidStep_Click offers.
    /// </summary>
    private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("cooling"));
      displayItems.Add(2, Res2Str("heating"));

			SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 266, true, displayItems);
    }

    private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("used"));

      SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, displayItems);
    }

    /// <summary>
    /// The DO18 dialog title is the literal output name; codes 0 and 1 match the decoding of 337.
    /// </summary>
    private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("wl"));
      displayItems.Add(1, Res2Str("dehumi"));

      SetupControllerListValue("DO18", controller.recent_data[137], 337, true, displayItems);
    }

    /// <summary>
    /// Alarm delay handlers share the 1 to 250 second range, with 0 as the unused sentinel. Each
    /// reads its stored value 200 below its address: 94 for 294, and so on.
    /// </summary>
    private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 294, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
    }

    private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 295, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
    }

    private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 296, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
    }

    private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 300, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
    }

    private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 301, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
    }

    private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 302, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
    }

    private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 303, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
    }

    private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 306, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
    }

    private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 307, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
    }

    /// <summary>
    /// Temperature alarms use sentinel -201 with factor 10. The accepted range, -20.0 to 90.0, does
    /// not contain the sentinel's -20.1.
    /// </summary>
    private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
    }

    private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
    }

    /// <summary>
    /// Humidity alarms use sentinel -1, that is -0.1% in tenths, just outside the 0.0 to 100.0
    /// range.
    /// </summary>
    private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
    }

    private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
    }

    /// <summary>
    /// Control limits accept -50.0 to 100.0 for temperature and 0.0 to 100.0 for humidity, in
    /// tenths.
    /// </summary>
    private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("control_temper_max"), txtSetupTempUpperLimit.Text, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
    }

    private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("control_temper_min"), txtSetupTempLowerLimit.Text, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
    }

    private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("control_humi_max"), txtSetupHumidUpperLimit.Text, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
    }

    private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("control_humi_min"), txtSetupHumidLowerLimit.Text, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
    }

    /// <summary>
    /// The sensor enable lists write 353 to 355. On the next UpdateUI that value opens or collapses
    /// the matching row.
    /// </summary>
    private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("used"));

      SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, displayItems);
    }

    private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("used"));

      SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, displayItems);
    }

    private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("used"));

      SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, displayItems);
    }

    /// <summary>
    /// The AO output list carries the same ten codes as the UpdateUI switch for 325. Choosing 5 to
    /// 8 makes the next update show that damper.
    /// </summary>
    private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("cooling"));
      displayItems.Add(1, Res2Str("heating"));
      displayItems.Add(2, Res2Str("humidify"));
      displayItems.Add(3, Res2Str("temper"));
      displayItems.Add(4, Res2Str("humi"));
      displayItems.Add(5, "OA");
      displayItems.Add(6, "EA");
      displayItems.Add(7, "RA");
      displayItems.Add(8, "SA");
      displayItems.Add(9, "Pre");

      SetupControllerListValue("AO1", controller.recent_data[125], 325, true, displayItems);
    }

    private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("cooling"));
      displayItems.Add(1, Res2Str("heating"));
      displayItems.Add(2, Res2Str("humidify"));
      displayItems.Add(3, Res2Str("temper"));
      displayItems.Add(4, Res2Str("humi"));
      displayItems.Add(5, "OA");
      displayItems.Add(6, "EA");
      displayItems.Add(7, "RA");
      displayItems.Add(8, "SA");
      displayItems.Add(9, "Pre");

      SetupControllerListValue("AO2", controller.recent_data[126], 326, true, displayItems);
    }

    private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("cooling"));
      displayItems.Add(1, Res2Str("heating"));
      displayItems.Add(2, Res2Str("humidify"));
      displayItems.Add(3, Res2Str("temper"));
      displayItems.Add(4, Res2Str("humi"));
      displayItems.Add(5, "OA");
      displayItems.Add(6, "EA");
      displayItems.Add(7, "RA");
      displayItems.Add(8, "SA");
      displayItems.Add(9, "Pre");

      SetupControllerListValue("AO3", controller.recent_data[127], 327, true, displayItems);
    }

    private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("cooling"));
      displayItems.Add(1, Res2Str("heating"));
      displayItems.Add(2, Res2Str("humidify"));
      displayItems.Add(3, Res2Str("temper"));
      displayItems.Add(4, Res2Str("humi"));
      displayItems.Add(5, "OA");
      displayItems.Add(6, "EA");
      displayItems.Add(7, "RA");
      displayItems.Add(8, "SA");
      displayItems.Add(9, "Pre");

      SetupControllerListValue("AO4", controller.recent_data[128], 328, true, displayItems);
    }

    /// <summary>
    /// The title uses the name UpdateUI last decoded for AO1, so it reflects the AO function as of
    /// the previous data update.
    /// </summary>
    private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(string.Format("{0} {1}", ao1Name, Res2Str("calibration")), txtSetupAO1Correction.Text, "%", 329, 1, Range2Str("-50~50", "%"), -50, 50);
    }

    private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(string.Format("{0} {1}", ao2Name, Res2Str("calibration")), txtSetupAO2Correction.Text, "%", 330, 1, Range2Str("-50~50", "%"), -50, 50);
    }

    private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(string.Format("{0} {1}", ao3Name, Res2Str("calibration")), txtSetupAO3Correction.Text, "%", 331, 1, Range2Str("-50~50", "%"), -50, 50);
    }

    private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(string.Format("{0} {1}", ao4Name, Res2Str("calibration")), txtSetupAO4Correction.Text, "%", 332, 1, Range2Str("-50~50", "%"), -50, 50);
    }

    /// <summary>
    /// Sensor corrections all accept -20.0 to 20.0 in tenths.
    /// </summary>
    private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
    }

    private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
    }

    private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
    }

    private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
    }

    private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
    }

    private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
    }

    private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
    }

    private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e) {
      ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
    }

    /// <summary>
    /// The mix damper starts from recent_data[177] and sends a whole percentage from 0 to 100 to
    /// address 377.
    /// </summary>
    private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[177]), "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
    }

    /// <summary>
    /// The list depends on the dehumidify mode in recent_data[66]. Mode 1 offers four stages with 5
    /// and 6 as direct and inverse, like the cooling list. Mode 2 offers five stages with 6 and 7,
    /// like the heating list. Any other mode offers only 0, unused.
    /// </summary>
    private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      int sValue = controller.recent_data[66];
      if (sValue == 1) {
        displayItems.Add(1, Res2Str("step1_3"));
        displayItems.Add(2, Res2Str("step2_3"));
        displayItems.Add(3, Res2Str("step3_3"));
        displayItems.Add(4, Res2Str("step4_3"));
        displayItems.Add(5, Res2Str("direct_prop"));
        displayItems.Add(6, Res2Str("inverse_prop"));
      }
      else if(sValue == 2) {
        displayItems.Add(1, Res2Str("step1_3"));
        displayItems.Add(2, Res2Str("step2_3"));
        displayItems.Add(3, Res2Str("step3_3"));
        displayItems.Add(4, Res2Str("step4_3"));
        displayItems.Add(5, Res2Str("step5_3"));
        displayItems.Add(6, Res2Str("direct_prop"));
        displayItems.Add(7, Res2Str("inverse_prop"));
      }
      SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, displayItems);
    }

    /// <summary>
    /// Fan control codes: 0 is auto and 1 is manual, sent to 378.
    /// </summary>
    private void btnSetupFanControlMethod_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("auto"));
      displayItems.Add(1, Res2Str("manual"));

      SetupControllerListValue(Res2Str("fan_control"), controller.recent_data[178], 378, true, displayItems);
    }

    /// <summary>
    /// Operating mode codes 0 to 2 are sent to 379.
    /// </summary>
    private void btnSetupOPMode_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("constant_temp_mode"));
      displayItems.Add(1, Res2Str("cooling_mode"));
      displayItems.Add(2, Res2Str("heating_mode"));

      SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[179], 379, true, displayItems);
    }

    /// <summary>
    /// This is the only handler that checks controller for null before use. It passes address 244,
    /// the current power value from recent_data[44], and 1.
    /// </summary>
    private void imgPower_MouseUp(object sender, MouseButtonEventArgs e) {
      if (controller == null) {
        MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }

      SetupChangePowerValue(244, (ushort)(controller.recent_data[44]), 1);
    }

    /// <summary>
    /// Fills the schedule dialog from recent_data: 162 for the enable flag, 85 to 91 for the
    /// Sunday-to-Saturday use flags, 71 to 77 for start times and 78 to 84 for end times. Each
    /// index is 200 below the address it is written back to.
    /// </summary>
    private void btnSchedule_Click(object sender, RoutedEventArgs e) {
      SetupWindows.ScheduleWndForHVAC setupWindow = new SetupWindows.ScheduleWndForHVAC();

      // Checkboxes are only ever set to true here; a stored 0 leaves them at the dialog's initial
      // state.
      if (controller.recent_data[162] > 0)
        setupWindow.chkUseSchedule.IsChecked = true;
      if (controller.recent_data[85] > 0)
        setupWindow.chkSundayUse.IsChecked = true;
      // Stored start and end values are used directly as combo box indices, and the chosen indices
      // are written back unchanged.
      setupWindow.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
      setupWindow.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];
      if (controller.recent_data[86] > 0)
        setupWindow.chkMondayUse.IsChecked = true;
      setupWindow.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
      setupWindow.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];
      if (controller.recent_data[87] > 0)
        setupWindow.chkTuesdayUse.IsChecked = true;
      setupWindow.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
      setupWindow.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];
      if (controller.recent_data[88] > 0)
        setupWindow.chkWednsdayUse.IsChecked = true;
      setupWindow.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
      setupWindow.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];
      if (controller.recent_data[89] > 0)
        setupWindow.chkThursdayUse.IsChecked = true;
      setupWindow.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
      setupWindow.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];
      if (controller.recent_data[90] > 0)
        setupWindow.chkFridayUse.IsChecked = true;
      setupWindow.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
      setupWindow.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];
      if (controller.recent_data[91] > 0)
        setupWindow.chkSaturdayUse.IsChecked = true;
      setupWindow.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
      setupWindow.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

      // ShowDialog returns a nullable bool, and .Value is true only when the dialog was accepted.
      if (setupWindow.ShowDialog().Value) {
        // Changes are refused while bit 0x01 of recent_data[44] is set. The check comes after the
        // dialog closes, so edits made while the unit runs are dropped with a message, and nothing
        // is written.
        int tPower = controller.recent_data[44];
        bool powerOn = ((tPower & 0x01) > 0) ? true : false;
        if (powerOn) {
          MessageBox.Show(Res2Str("cant_change_on_running"));
          return;
        }

        ushort setValue;
        setValue = 0;
        // Writes go in order: the enable flag, seven start times, seven end times, seven use
        // flags, each from Sunday to Saturday. Example: a Monday start index of 9 sends 9 to 272.
        SetValueForController(362, setupWindow.chkUseSchedule.IsChecked.Value ? 1 : 0);

        // start time
        setValue = (ushort)(setupWindow.cmbSundayStartTime.SelectedIndex);
        // Start times go to 271 to 277, in the same day order as the dialog fields.
        SetValueForController(271, setValue);

        setValue = (ushort)(setupWindow.cmbMondayStartTime.SelectedIndex);
        SetValueForController(272, setValue);

        setValue = (ushort)(setupWindow.cmbTuesdayStartTime.SelectedIndex);
        SetValueForController(273, setValue);

        setValue = (ushort)(setupWindow.cmbWednsdayStartTime.SelectedIndex);
        SetValueForController(274, setValue);

        setValue = (ushort)(setupWindow.cmbThursdayStartTime.SelectedIndex);
        SetValueForController(275, setValue);

        setValue = (ushort)(setupWindow.cmbFridayStartTime.SelectedIndex);
        SetValueForController(276, setValue);

        setValue = (ushort)(setupWindow.cmbSaturdayStartTime.SelectedIndex);
        SetValueForController(277, setValue);

        // end time
        setValue = (ushort)(setupWindow.cmbSundayEndTime.SelectedIndex);
        SetValueForController(278, setValue);

        setValue = (ushort)(setupWindow.cmbMondayEndTime.SelectedIndex);
        SetValueForController(279, setValue);

        setValue = (ushort)(setupWindow.cmbTuesdayEndTime.SelectedIndex);
        SetValueForController(280, setValue);

        setValue = (ushort)(setupWindow.cmbWednsdayEndTime.SelectedIndex);
        SetValueForController(281, setValue);

        setValue = (ushort)(setupWindow.cmbThursdayEndTime.SelectedIndex);
        SetValueForController(282, setValue);

        setValue = (ushort)(setupWindow.cmbFridayEndTime.SelectedIndex);
        SetValueForController(283, setValue);

        setValue = (ushort)(setupWindow.cmbSaturdayEndTime.SelectedIndex);
        SetValueForController(284, setValue);

        // use
        setValue = (ushort)(setupWindow.chkSundayUse.IsChecked.Value ? 1 : 0);
        // Use flags become 1 or 0, sent to 285 to 291.
        SetValueForController(285, setValue);

        setValue = (ushort)(setupWindow.chkMondayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(286, setValue);

        setValue = (ushort)(setupWindow.chkTuesdayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(287, setValue);

        setValue = (ushort)(setupWindow.chkWednsdayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(288, setValue);

        setValue = (ushort)(setupWindow.chkThursdayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(289, setValue);

        setValue = (ushort)(setupWindow.chkFridayUse.IsChecked.Value ? 1 : 0);
        SetValueForController(290, setValue);

        setValue = (ushort)(setupWindow.chkSaturdayUse.IsChecked.Value ? 1 : 0);
        // Only this last write carries the "changed_schedule" text.
        SetValueForController(291, setValue, Res2Str("changed_schedule"));
      }
    }
    #endregion

    #region DataLogger
    /// <summary>
    /// Puts the view back into its empty state: borders off, power image at 0, stop labels hidden,
    /// texts empty, LEDs and warnings fed 0, and animations off. The borders for preheating and
    /// precooling are not reset here. bHaronStop and bRemoteStop keep their values, and the timer
    /// tick sets label visibility from them.
    /// </summary>
    public override void InitializeUI() {
      // state
      SetHVACState(bdCooing, false);
      SetHVACState(bdHeating, false);
      SetHVACState(bdHumid, false);
      SetHVACState(bdDehumid, false);
      SetImagePowerButton(imgPower, 0, 0);

      // stop flick
      ShowControl(txtHaronStop, false);
      // The labels are hidden directly. The flags are left as they are, so the next tick sets
      // visibility from their current values.
      ShowControl(txtRemoteStop, false);

      // setup
      UpdateTextBlock(txtSetupTemper, "");
      // Several setup fields are cleared twice in this list; the extra calls change nothing.
      UpdateTextBlock(txtSetupHumid, "");
      UpdateTextBlock(txtSetupCoolingDeviation, "");
      UpdateTextBlock(txtSetupHeatingDeviation, "");
      UpdateTextBlock(txtSetupHumidifyDeviation, "");
      UpdateTextBlock(txtSetupDehumidifyDeviation, "");

      UpdateTextBlock(txtSetupAI3Input, "");
      UpdateTextBlock(txtSetupAI4Input, "");

      UpdateTextBlock(txtSetupAO1Correction, "");
      UpdateTextBlock(txtSetupAO1Output, "");
      UpdateTextBlock(txtSetupAO2Correction, "");
      UpdateTextBlock(txtSetupAO2Output, "");
      UpdateTextBlock(txtSetupAO3Correction, "");
      UpdateTextBlock(txtSetupAO3Output, "");
      UpdateTextBlock(txtSetupAO4Correction, "");
      UpdateTextBlock(txtSetupAO4Output, "");
      UpdateTextBlock(txtSetupCompAlarm, "");
      UpdateTextBlock(txtSetupCoolingAlternation, "");
      UpdateTextBlock(txtSetupCoolingDelay, "");
      UpdateTextBlock(txtSetupCoolingDeviation, "");
      UpdateTextBlock(txtSetupCoolingHumid, "");
      UpdateTextBlock(txtSetupCoolingStep, "");
      UpdateTextBlock(txtSetupDehumidAlternation, "");
      UpdateTextBlock(txtSetupDehumidifyDeviation, "");
      UpdateTextBlock(txtSetupDeHumidStopTemp, "");
      UpdateTextBlock(txtSetupDO18Output, "");
      UpdateTextBlock(txtSetupDPAlarm, "");
      UpdateTextBlock(txtSetupEADamper, "");
      UpdateTextBlock(txtSetupExhaustHumidCorrection, "");
      UpdateTextBlock(txtSetupExhaustSensor, "");
      UpdateTextBlock(txtSetupExhaustTempCorrection, "");
      UpdateTextBlock(txtSetupHalonAlarm, "");
      UpdateTextBlock(txtSetupHeatingAlarm, "");
      UpdateTextBlock(txtSetupHeatingAlternation, "");
      UpdateTextBlock(txtSetupHeatingDelay, "");
      UpdateTextBlock(txtSetupHeatingDeviation, "");
      UpdateTextBlock(txtSetupHeatingStep, "");
      UpdateTextBlock(txtSetupHighHumidAlarm, "");
      UpdateTextBlock(txtSetupHighTempAlarm, "");
      UpdateTextBlock(txtSetupHumid, "");
      UpdateTextBlock(txtSetupHumidAlarm, "");
      UpdateTextBlock(txtSetupHumidAlternation, "");
      UpdateTextBlock(txtSetupHumidCorrection, "");
      UpdateTextBlock(txtSetupHumidDelay, "");
      UpdateTextBlock(txtSetupHumidifyDeviation, "");
      UpdateTextBlock(txtSetupHumidLowerLimit, "");
      UpdateTextBlock(txtSetupHumidStep, "");
      UpdateTextBlock(txtSetupHumidUpperLimit, "");
      UpdateTextBlock(txtSetupLeakAlarm, "");
      UpdateTextBlock(txtSetuplowHumidAlarm, "");
      UpdateTextBlock(txtSetupLowTempAlarm, "");
      UpdateTextBlock(txtSetupMixHumidCorrection, "");
      UpdateTextBlock(txtSetupMixSensor, "");
      UpdateTextBlock(txtSetupMixTempCorrection, "");
      UpdateTextBlock(txtSetupOADamper, "");
      UpdateTextBlock(txtSetupOutdoorHumidCorrection, "");
      UpdateTextBlock(txtSetupOutdoorSensor, "");
      UpdateTextBlock(txtSetupOutdoorTempCorrection, "");
      UpdateTextBlock(txtSetupPowerReturn, "");
      UpdateTextBlock(txtSetupPumpDown, "");
      UpdateTextBlock(txtSetupRADamper, "");
      UpdateTextBlock(txtSetupRemoteAlarm, "");
      UpdateTextBlock(txtSetupRFAlarm, "");
      UpdateTextBlock(txtSetupSADamper, "");
      UpdateTextBlock(txtSetupSFAlarm, "");
      UpdateTextBlock(txtSetupStopDelay, "");
      UpdateTextBlock(txtSetupTempCorrection, "");
      UpdateTextBlock(txtSetupTemper, "");
      UpdateTextBlock(txtSetupTempLowerLimit, "");
      UpdateTextBlock(txtSetupTempUpperLimit, "");

      UpdateTextBlock(txtCoolingProportion, "");
      UpdateTextBlock(txtHeatingProportion, "");
      UpdateTextBlock(txtHumiProportion, "");
      UpdateTextBlock(txtDehumiProportion, "");

      UpdateTextBlock(curTemper, "");
      UpdateTextBlock(curHumid, "");
      UpdateTextBlock(curOutdoorTemper, "");
      UpdateTextBlock(curOutdoorHumi, "");
      UpdateTextBlock(curExhaustTemper, "");
      UpdateTextBlock(curExhaustHumi, "");
      UpdateTextBlock(curMixedTemper, "");
      UpdateTextBlock(curMixedHumi, "");

      // status
      SetLEDForSystem(0, 0x01, imgOutputSupplyFan);
      // With a value of 0, every mask test is clear, so each LED and warning image goes through
      // the same calls as in UpdateUI and ends in its off state.
      SetLEDForSystem(0, 0x02, imgOutputReturnFan);
      SetLEDForSystem(0, 0x04, imgOutputSol1);
      SetLEDForSystem(0, 0x08, imgOutputComp1);
      SetLEDForSystem(0, 0x10, imgOutputSol2);
      SetLEDForSystem(0, 0x20, imgOutputComp2);
      SetLEDForSystem(0, 0x40, imgOutputSol3);
      SetLEDForSystem(0, 0x80, imgOutputComp3);
      SetLEDForSystem(0, 0x01, imgOutputSol4);
      SetLEDForSystem(0, 0x02, imgOutputComp4);
      SetLEDForSystem(0, 0x04, imgOutputHeater1);
      SetLEDForSystem(0, 0x08, imgOutputHeater2);
      SetLEDForSystem(0, 0x10, imgOutputHeater3);
      SetLEDForSystem(0, 0x20, imgOutputHeater4);
      SetLEDForSystem(0, 0x40, imgOutputHeater5);
      SetLEDForSystem(0, 0x80, imgOutputHumi1);
      SetLEDForSystem(0, 0x01, imgOutputHumi2);
      SetLEDForSystem(0, 0x02, imgOutputVariable);
      SetLEDForSystem(0, 0x04, imgOutputWaterSupply);

      SetLEDForWarning(0, 0x01, imgWarnSupplyFan);
      SetLEDForWarning(0, 0x02, imgWarnReturnFan);
      SetLEDForWarning(0, 0x10, imgWarnAI1Sensor);
      SetLEDForWarning(0, 0x20, imgWarnAI2Sensor);
      SetLEDForWarning(0, 0x40, imgWarnAI3Sensor);
      SetLEDForWarning(0, 0x80, imgWarnAI4Sensor);
      SetLEDForWarning(0, 0x01, imgWarnTemperSensor);
      SetLEDForWarning(0, 0x02, imgWarnHumiSensor);
      SetLEDForWarning(0, 0x04, imgWarnComp1);
      SetLEDForWarning(0, 0x08, imgWarnComp2);
      SetLEDForWarning(0, 0x10, imgWarnComp3);
      SetLEDForWarning(0, 0x20, imgWarnComp4);
      SetLEDForWarning(0, 0x40, imgWarnHeater);
      SetLEDForWarning(0, 0x80, imgWarnHumidifier);

      SetLEDForWarning(0, 0x01, imgWarnWaterLeak);
      SetLEDForWarning(0, 0x02, imgWarnWaterLevelBarConnect);
      SetLEDForWarning(0, 0x04, imgWarnLowWaterLevel);
      SetLEDForWarning(0, 0x08, imgWarnLowTemper);
      SetLEDForWarning(0, 0x10, imgWarnHighTemper);
      SetLEDForWarning(0, 0x20, imgWarnLowHumi);
      SetLEDForWarning(0, 0x40, imgWarnHighHumi);
      SetLEDForWarning(0, 0x80, imgWarnWaterSupply);
      SetLEDForWarning(0, 0x01, imgWarnDifferentailPressure);
      SetLEDForWarning(0, 0x04, imgWarnOutdoorTemperSensor);
      SetLEDForWarning(0, 0x08, imgWarnOutdoorHumiSensor);
      SetLEDForWarning(0, 0x10, imgWarnExhaustTemperSensor);
      SetLEDForWarning(0, 0x20, imgWarnExhaustHumiSensor);
      SetLEDForWarning(0, 0x40, imgWarnMixedTemperSensor);
      SetLEDForWarning(0, 0x80, imgWarnMixedHumiSensor);

      // AO
      UpdateTextBlock(txtAO1, "");
      // Live AO, AI, step and run-hour texts are emptied, so stale numbers do not stay visible.
      UpdateTextBlock(txtAO2, "");
      UpdateTextBlock(txtAO3, "");
      UpdateTextBlock(txtAO4, "");

      // AI
      UpdateTextBlock(txtAI1, "");
      UpdateTextBlock(txtAI2, "");
      UpdateTextBlock(txtAI3, "");
      UpdateTextBlock(txtAI4, "");

      // step
      UpdateTextBlock(txtDehumiStep, "");
      UpdateTextBlock(txtCoolingStep, "");
      UpdateTextBlock(txtHeatingStep, "");
      UpdateTextBlock(txtHumiStep, "");

      // Accumulation
      UpdateTextBlock(txtComp1AccumTime, "");
      UpdateTextBlock(txtComp2AccumTime, "");
      UpdateTextBlock(txtComp3AccumTime, "");
      UpdateTextBlock(txtComp4AccumTime, "");
      UpdateTextBlock(txtHumi1AccumTime, "");
      UpdateTextBlock(txtHumi2AccumTime, "");
      UpdateTextBlock(txtHeating1AccumTime, "");
      UpdateTextBlock(txtHeating2AccumTime, "");
      UpdateTextBlock(txtHeating3AccumTime, "");
      UpdateTextBlock(txtHeating4AccumTime, "");
      UpdateTextBlock(txtHeating5AccumTime, "");

      // animation
      UpdateAnimation(ani, "ShowEAFan", false);
      // Hides the same fan and damper animations as Init, then switches off every stage animation
      // that UpdateUI can turn on, except the humidifier ones.
      UpdateAnimation(ani, "ShowRAFan", false);
      UpdateAnimation(ani, "ShowOADamper", false);
      UpdateAnimation(ani, "ShowRADamper", false);
      UpdateAnimation(ani, "ShowEADamper", false);
      UpdateAnimation(ani, "ShowSADamper", false);
      UpdateAnimation(ani, "Cooling1", false);
      UpdateAnimation(ani, "Cooling2", false);
      UpdateAnimation(ani, "Cooling3", false);
      UpdateAnimation(ani, "Cooling4", false);
      UpdateAnimation(ani, "Heating1", false);
      UpdateAnimation(ani, "Heating2", false);
      UpdateAnimation(ani, "Heating3", false);
      UpdateAnimation(ani, "Heating4", false);
      UpdateAnimation(ani, "Heating5", false);
      UpdateAnimation(ani, "Steam1", false);
      UpdateAnimation(ani, "Steam2", false);
    }
    #endregion
    #endregion

    /// <summary>
    /// From here on the handlers pass sender instead of a title and current text. The water level
    /// alarm follows the alarm-delay rule: 1 to 250 seconds, with 0 for unused.
    /// </summary>
    private void btnSetupWaterLevelAlarm_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 304, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
    }

    /// <summary>
    /// AI1 offers two codes, matching the two modes UpdateUI shows for 349.
    /// </summary>
    private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("used"));

      SetupControllerListValue(sender, controller.recent_data[149], 349, true, displayItems);
    }

    /// <summary>
    /// AI2 to AI4 offer three codes, matching the ℃ and bar handling for 350 to 352.
    /// </summary>
    private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("temper_sensor"));
      displayItems.Add(2, Res2Str("pressure_sensor"));

      SetupControllerListValue(sender, controller.recent_data[150], 350, true, displayItems);
    }

    private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("temper_sensor"));
      displayItems.Add(2, Res2Str("pressure_sensor"));

      SetupControllerListValue(sender, controller.recent_data[151], 351, true, displayItems);
    }

    private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("temper_sensor"));
      displayItems.Add(2, Res2Str("pressure_sensor"));

      SetupControllerListValue(sender, controller.recent_data[152], 352, true, displayItems);
    }

    /// <summary>
    /// Outdoor-air temperature setpoint, -30.0 to 70.0 in tenths, sent to 365.
    /// </summary>
    private void btnSetupOATemper_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(sender, "℃", 365, 10, Range2Str("-30.0~70.0", "℃"), -30, 70);
    }

    /// <summary>
    /// Outdoor-air deviations accept 0.1 to 9.9 in tenths, like the main deviations.
    /// </summary>
    private void btnSetupOACoolingDeviation_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(sender, "℃", 366, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
    }

    private void btnSetupOAHeatingDeviation_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(sender, "℃", 367, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
    }

    /// <summary>
    /// Pre cooler codes 0 to 4. UpdateUI shows 4, or any higher value, as step4_3.
    /// </summary>
    private void btnSetupPreCooler_Click(object sender, RoutedEventArgs e) {
      ListValueItems displayItems = new ListValueItems();
      displayItems.Add(0, Res2Str("unused"));
      displayItems.Add(1, Res2Str("step1_3"));
      displayItems.Add(2, Res2Str("step2_3"));
      displayItems.Add(3, Res2Str("step3_3"));
      displayItems.Add(4, Res2Str("step4_3"));

      SetupControllerListValue(sender, controller.recent_data[168], 368, true, displayItems);
    }

    /// <summary>
    /// Pre cooler delay: 1 to 250 seconds, with 0 as the unused sentinel.
    /// </summary>
    private void btnSetupPreColloerDelay_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 369, 1, Range2Str("1~250",Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[169] == 0);
    }

    private void btnSetupPreOACal_Click(object sender, RoutedEventArgs e) {
      // Pre OA calibration, -20.0 to 20.0 in tenths, sent to 372.
      ParameterSetupControllerValue(sender, "℃", 372, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
    }

    private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e) {
			// The unit follows the stored AI2 type at recent_data[150]: 2 gives bar and anything
			// else gives ℃. The range and address 373 are the same for both units.
			if(controller.recent_data[150] == 2) {
				ParameterSetupControllerValue(sender, "bar", 373, 10, Range2Str("-20.0~20.0", "bar"), -20, 20);
			}
			else {
				ParameterSetupControllerValue(sender, "℃", 373, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
			}
		}

    private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e) {
			// Same unit choice for AI3, from recent_data[151], sent to 374.
			if (controller.recent_data[151] == 2) {
				ParameterSetupControllerValue(sender, "bar", 374, 10, Range2Str("-20.0~20.0", "bar"), -20, 20);
			}
			else {
				ParameterSetupControllerValue(sender, "℃", 374, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
			}
		}

    private void btnSetupPreAI4Cal_Click(object sender, RoutedEventArgs e) {
			// Same unit choice for AI4, from recent_data[152], sent to 375.
			if (controller.recent_data[152] == 2) {
				ParameterSetupControllerValue(sender, "bar", 375, 10, Range2Str("-20.0~20.0", "bar"), -20, 20);
			}
			else {
				ParameterSetupControllerValue(sender, "℃", 375, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
			}
		}

    /// <summary>
    /// Fan rate is a whole percentage from 0 to 100, sent to 380.
    /// </summary>
    private void btnSetupFanRate_Click(object sender, RoutedEventArgs e) {
      SetupControllerValue(sender, "%", 380, 1, Range2Str("0~100", "%"), 0, 100);
    }
  }
}
