/*
 * Runs a WPF detail panel for one HVAC controller. UpdateUI reads a received byte array by
 * register address and fills text blocks, bit LEDs, style-switched mode borders, collapsible
 * sensor rows and an equipment animation; it also caches the function names of the eight analog
 * outputs. The Setup click handlers open edit dialogs with the register address to write, seeded
 * from the displayed text or from controller.recent_data, which they index as address minus 200.
 * btnSchedule_Click edits the weekly schedule and writes back only the registers that changed. A
 * one-second DispatcherTimer blinks two stop notices from flags UpdateUI sets, and InitializeUI
 * puts every indicator back into its blank state.
 */
namespace XProtocol.DetailView
{
	using System;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Controls;
    using System.Windows.Threading;
    using XProtocol.SetupWindows;
    using Common;

	public partial class DV_HVACDDC470V140_Pressure : BaseDetailView
    {
		#region HVAC 상태 스타일
		/// <summary>
		/// Style assigned to a mode Border while its bit is set. Init loads it once from the
		/// control's resources, and only SetHVACStateCall applies it, on the Border's dispatcher.
		/// </summary>
		Style hvacOnStyle = null;
		/// <summary>
		/// Counterpart style for a cleared mode bit, loaded and applied the same way as
		/// hvacOnStyle.
		/// </summary>
		Style hvacOffStyle = null;
        #endregion

        #region Variables
        /// <summary>
        /// Function name of AO1, decoded from register 329 on every UpdateUI and written to three
        /// text blocks. ao1Name to ao4Name follow registers 329 to 332, and ao5Name to ao8Name
        /// follow 380 to 383.
        /// </summary>
        private string ao1Name;
        private string ao2Name;
        private string ao3Name;
        private string ao4Name;
        /// <summary>
        /// ao5Name starts the second group at register 380, not 333, because 333 to 336 hold the
        /// AO1 to AO4 corrections.
        /// </summary>
        private string ao5Name;
        private string ao6Name;
        private string ao7Name;
        private string ao8Name;
        /// <summary>
        /// Set on each UpdateUI from bit 0x02 of the byte after register 242's position. While it
        /// is true, stopFlickerTimer_Tick flips txtHaronStop every second.
        /// </summary>
        private bool bHaronStop = false;
        /// <summary>
        /// Set from bit 0x01 of the same byte of register 242. It drives the txtRemoteStop blink in
        /// the same way.
        /// </summary>
        private bool bRemoteStop = false;
        /// <summary>
        /// One-second timer created in Init. Loaded restarts it and Unloaded stops it, so blinking
        /// only runs while the view is in a live tree.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the view without a header name. InitializeComponent must come first because Init
        /// reads named resources and the ani control from the XAML tree.
        /// </summary>
        public DV_HVACDDC470V140_Pressure()
        {
			this.InitializeComponent();
            this.Init();
        }

		/// <summary>
		/// Opens the panel for a specific controller. It shows controllerName in the header text
		/// block and binds ctrl before Init runs.
		/// </summary>
		public DV_HVACDDC470V140_Pressure(Controller ctrl, string controllerName)
		{
			this.InitializeComponent();

			this.UpdateTextBlock(txtDetailController, controllerName);
			// controller must be assigned before Init, because Init branches on
			// controller.ProtocolKey to decide whether the mix-damper button is shown.
			this.controller = ctrl;
            this.Init();
		}

        /// <summary>
        /// Shared set-up for both constructors. It loads the two mode styles, starts the blink
        /// timer, puts the animation into its all-on default and reveals the mix-damper button for
        /// one protocol.
        /// </summary>
        private void Init()
        {
			// The styles are looked up once here instead of on every state change. The as-cast
			// gives null if the resource under that key is not a Style.
			hvacOnStyle = this.Resources["HVACStateON"] as Style;
			hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

			// The timer is created on the constructing thread's dispatcher, so Tick runs on the UI
			// thread. That is why stopFlickerTimer_Tick can set Visibility without marshalling.
			stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
			// With a one-second interval and one visibility flip per tick, a set stop flag shows
			// its text for one second and hides it for one, a two-second cycle.
			stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
			stopFlickerTimer.Start();
			// Loaded and Unloaded tie the timer to the view's lifetime in the tree. A view that is
			// unloaded and loaded again resumes blinking from its current flags.
			Loaded += (s, e) => stopFlickerTimer.Start();
			Unloaded += (s, e) => stopFlickerTimer.Stop();

			// Default step counts of 2 cooling, 5 heating and 2 humidify are the largest step
			// settings UpdateUI accepts from registers 269, 271 and 272. The first frame replaces
			// them with the configured counts.
			this.ani.SetCoolingStep(2);
			this.ani.SetHeatingStep(5);
			this.ani.SetHumiStep(2);

			// Lights indices 0 to 5 of all three kinds so the diagram starts fully on. UpdateUI
			// then switches cooling 1 and 2, heating 1 to 5 and humidify 1 and 2 individually from
			// the relay bits.
			for (int i = 0; i < 6; i++)
            {
				this.ani.OperatingCoolingStep(i, true);
				this.ani.OperatingHeatingStep(i, true);
				this.ani.OperatingHumiStep(i, true);
			}

			// Only CT_HVAC_DDC478_V140 exposes the mix-damper setting. UpdateUI reads register 388
			// under the same protocol test, so the button and its text stay in step.
			if(controller.ProtocolKey == Protocol.CT_HVAC_DDC478_V140)
            {
				ShowControl(this.btnSetupMixDamper, true);
			}
		}
		#endregion

		#region Callback Functions (Delegated by BaseController)
		/// <summary>
		/// ::UpdateUI
		/// Update UI with given array data
		/// </summary>
		public override void UpdateUI(byte[] data)
		{

			// A null or empty frame leaves every display as it was. Frames with data are read at
			// fixed register addresses up to 396.
			if (data == null)
				return;

			if (data.Length == 0)
				return;
				
			
			// conValue holds signed readings such as temperatures, corrections and alarm
			// sentinels. unsConValue holds unsigned ones such as percentages, seconds, hours and
			// enumeration codes.
			short conValue;
			ushort unsConValue;
			string strValue = string.Empty;
			// arrayPos is a byte index into data, used only for bit-field registers. It is not a
			// register address.
			int arrayPos = 0;

			#region Setup Window에서 쓸 Text 정리
			// AO1's function code. Codes 0 to 4 take Res2Str texts and 5 to 11 take fixed labels;
			// for example code 9 shows FAN. btnSetupAO1Output_Click offers the same twelve codes,
			// so both tables must change together.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 329);
			if (unsConValue == 0) ao1Name = this.Res2Str("cooling");
			else if (unsConValue == 1) ao1Name = this.Res2Str("heating");
			else if (unsConValue == 2) ao1Name = this.Res2Str("humidify");
			else if (unsConValue == 3) ao1Name = this.Res2Str("temper");
			else if (unsConValue == 4) ao1Name = this.Res2Str("humi");
			else if (unsConValue == 5) ao1Name = "OA";
			else if (unsConValue == 6) ao1Name = "EA";
			else if (unsConValue == 7) ao1Name = "RA";
			else if (unsConValue == 8) ao1Name = "SA";
			else if (unsConValue == 9) ao1Name = "FAN";
			else if (unsConValue == 10) ao1Name = "MIX";
			else if (unsConValue == 11) ao1Name = "FAN2";
			// One name feeds the setup row, the correction row label and the main AO1 caption, so
			// all three always show the same function.
			this.UpdateTextBlock(txtSetupAO1Output, ao1Name);
			this.UpdateTextBlock(txtSetupAO1CorrectionName, ao1Name);
			this.UpdateTextBlock(txtAO1Name, ao1Name);

			// AO2's function code from register 330, decoded with the same 0 to 11 table as AO1
			// and edited by btnSetupAO2Output_Click.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 330);
			if (unsConValue == 0) ao2Name = this.Res2Str("cooling");
			else if (unsConValue == 1) ao2Name = this.Res2Str("heating");
			else if (unsConValue == 2) ao2Name = this.Res2Str("humidify");
			else if (unsConValue == 3) ao2Name = this.Res2Str("temper");
			else if (unsConValue == 4) ao2Name = this.Res2Str("humi");
			else if (unsConValue == 5) ao2Name = "OA";
			else if (unsConValue == 6) ao2Name = "EA";
			else if (unsConValue == 7) ao2Name = "RA";
			else if (unsConValue == 8) ao2Name = "SA";
			else if (unsConValue == 9) ao2Name = "FAN";
			else if (unsConValue == 10) ao2Name = "MIX";
			else if (unsConValue == 11) ao2Name = "FAN2";
			this.UpdateTextBlock(txtSetupAO2Output, ao2Name);
			this.UpdateTextBlock(txtSetupAO2CorrectionName, ao2Name);
			this.UpdateTextBlock(txtAO2Name, ao2Name);

			// AO3's function code from register 331, same table. The result goes to the three AO3
			// text blocks and into ao3Name.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 331);
			if (unsConValue == 0) ao3Name = this.Res2Str("cooling");
			else if (unsConValue == 1) ao3Name = this.Res2Str("heating");
			else if (unsConValue == 2) ao3Name = this.Res2Str("humidify");
			else if (unsConValue == 3) ao3Name = this.Res2Str("temper");
			else if (unsConValue == 4) ao3Name = this.Res2Str("humi");
			else if (unsConValue == 5) ao3Name = "OA";
			else if (unsConValue == 6) ao3Name = "EA";
			else if (unsConValue == 7) ao3Name = "RA";
			else if (unsConValue == 8) ao3Name = "SA";
			else if (unsConValue == 9) ao3Name = "FAN";
			else if (unsConValue == 10) ao3Name = "MIX";
			else if (unsConValue == 11) ao3Name = "FAN2";
			this.UpdateTextBlock(txtSetupAO3Output, ao3Name);
			this.UpdateTextBlock(txtSetupAO3CorrectionName, ao3Name);
			this.UpdateTextBlock(txtAO3Name, ao3Name);

			// AO4's function code from register 332, which ends the first group of four
			// consecutive registers.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 332);
			if (unsConValue == 0) ao4Name = this.Res2Str("cooling");
			else if (unsConValue == 1) ao4Name = this.Res2Str("heating");
			else if (unsConValue == 2) ao4Name = this.Res2Str("humidify");
			else if (unsConValue == 3) ao4Name = this.Res2Str("temper");
			else if (unsConValue == 4) ao4Name = this.Res2Str("humi");
			else if (unsConValue == 5) ao4Name = "OA";
			else if (unsConValue == 6) ao4Name = "EA";
			else if (unsConValue == 7) ao4Name = "RA";
			else if (unsConValue == 8) ao4Name = "SA";
			else if (unsConValue == 9) ao4Name = "FAN";
			else if (unsConValue == 10) ao4Name = "MIX";
			else if (unsConValue == 11) ao4Name = "FAN2";
			this.UpdateTextBlock(txtSetupAO4Output, ao4Name);
			this.UpdateTextBlock(txtSetupAO4CorrectionName, ao4Name);
			this.UpdateTextBlock(txtAO4Name, ao4Name);

            // AO5 begins the second group at register 380 with the same table.
            // btnSetupAO5Output_Click writes this address.
            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 380);
            if (unsConValue == 0) ao5Name = this.Res2Str("cooling");
            else if (unsConValue == 1) ao5Name = this.Res2Str("heating");
            else if (unsConValue == 2) ao5Name = this.Res2Str("humidify");
            else if (unsConValue == 3) ao5Name = this.Res2Str("temper");
            else if (unsConValue == 4) ao5Name = this.Res2Str("humi");
            else if (unsConValue == 5) ao5Name = "OA";
            else if (unsConValue == 6) ao5Name = "EA";
            else if (unsConValue == 7) ao5Name = "RA";
            else if (unsConValue == 8) ao5Name = "SA";
            else if (unsConValue == 9) ao5Name = "FAN";
            else if (unsConValue == 10) ao5Name = "MIX";
            else if (unsConValue == 11) ao5Name = "FAN2";
            this.UpdateTextBlock(txtSetupAO5Output, ao5Name);
            this.UpdateTextBlock(txtSetupAO5CorrectionName, ao5Name);
            this.UpdateTextBlock(txtAO5Name, ao5Name);

            // AO6's function code from register 381, decoded like the others and stored in
            // ao6Name.
            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 381);
            if (unsConValue == 0) ao6Name = this.Res2Str("cooling");
            else if (unsConValue == 1) ao6Name = this.Res2Str("heating");
            else if (unsConValue == 2) ao6Name = this.Res2Str("humidify");
            else if (unsConValue == 3) ao6Name = this.Res2Str("temper");
            else if (unsConValue == 4) ao6Name = this.Res2Str("humi");
            else if (unsConValue == 5) ao6Name = "OA";
            else if (unsConValue == 6) ao6Name = "EA";
            else if (unsConValue == 7) ao6Name = "RA";
            else if (unsConValue == 8) ao6Name = "SA";
            else if (unsConValue == 9) ao6Name = "FAN";
            else if (unsConValue == 10) ao6Name = "MIX";
            else if (unsConValue == 11) ao6Name = "FAN2";
            this.UpdateTextBlock(txtSetupAO6Output, ao6Name);
            this.UpdateTextBlock(txtSetupAO6CorrectionName, ao6Name);
            this.UpdateTextBlock(txtAO6Name, ao6Name);

            // AO7's function code from register 382, decoded like the others.
            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 382);
            if (unsConValue == 0) ao7Name = this.Res2Str("cooling");
            else if (unsConValue == 1) ao7Name = this.Res2Str("heating");
            else if (unsConValue == 2) ao7Name = this.Res2Str("humidify");
            else if (unsConValue == 3) ao7Name = this.Res2Str("temper");
            else if (unsConValue == 4) ao7Name = this.Res2Str("humi");
            else if (unsConValue == 5) ao7Name = "OA";
            else if (unsConValue == 6) ao7Name = "EA";
            else if (unsConValue == 7) ao7Name = "RA";
            else if (unsConValue == 8) ao7Name = "SA";
            else if (unsConValue == 9) ao7Name = "FAN";
            else if (unsConValue == 10) ao7Name = "MIX";
            else if (unsConValue == 11) ao7Name = "FAN2";
            this.UpdateTextBlock(txtSetupAO7Output, ao7Name);
            this.UpdateTextBlock(txtSetupAO7CorrectionName, ao7Name);
            this.UpdateTextBlock(txtAO7Name, ao7Name);

            // AO8's function code from register 383, the last of the eight analog output names.
            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 383);
            if (unsConValue == 0) ao8Name = this.Res2Str("cooling");
            else if (unsConValue == 1) ao8Name = this.Res2Str("heating");
            else if (unsConValue == 2) ao8Name = this.Res2Str("humidify");
            else if (unsConValue == 3) ao8Name = this.Res2Str("temper");
            else if (unsConValue == 4) ao8Name = this.Res2Str("humi");
            else if (unsConValue == 5) ao8Name = "OA";
            else if (unsConValue == 6) ao8Name = "EA";
            else if (unsConValue == 7) ao8Name = "RA";
            else if (unsConValue == 8) ao8Name = "SA";
            else if (unsConValue == 9) ao8Name = "FAN";
            else if (unsConValue == 10) ao8Name = "MIX";
            else if (unsConValue == 11) ao8Name = "FAN2";
            this.UpdateTextBlock(txtSetupAO8Output, ao8Name);
            this.UpdateTextBlock(txtSetupAO8CorrectionName, ao8Name);
            this.UpdateTextBlock(txtAO8Name, ao8Name);
            #endregion


            #region Output
            // Register 207's relay bits come from the byte one past the position
            // mGetConverterAddressPos returns, and each mask lights one output LED. For example, a
            // byte of 0x29 (0x20, 0x08 and 0x01) lights the supply fan, Comp1 and Comp2.
            arrayPos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
			this.SetLEDForSystem(data[arrayPos], 0x01, this.imgOutputSupplyFan);
			this.SetLEDForSystem(data[arrayPos], 0x02, this.imgOutputReturnFan);
			this.SetLEDForSystem(data[arrayPos], 0x04, this.imgOutputSol1);
			this.SetLEDForSystem(data[arrayPos], 0x08, this.imgOutputComp1);
			this.SetLEDForSystem(data[arrayPos], 0x10, this.imgOutputSol2);
			this.SetLEDForSystem(data[arrayPos], 0x20, this.imgOutputComp2);
			this.SetLEDForSystem(data[arrayPos], 0x40, this.imgOutputHeater1);
            this.SetLEDForSystem(data[arrayPos], 0x80, this.imgOutputHeater2);

            // Register 208 covers heaters 3 to 5, both humidifiers, the variable output, and the
            // water supply and water alarm relays, again from the byte after its position.
            arrayPos = Util.CalAddress.mGetConverterAddressPos(208) + 1;
			this.SetLEDForSystem(data[arrayPos], 0x01, this.imgOutputHeater3);
			this.SetLEDForSystem(data[arrayPos], 0x02, this.imgOutputHeater4);
			this.SetLEDForSystem(data[arrayPos], 0x04, this.imgOutputHeater5);
			this.SetLEDForSystem(data[arrayPos], 0x08, this.imgOutputHumi1);
			this.SetLEDForSystem(data[arrayPos], 0x10, this.imgOutputHumi2);
			this.SetLEDForSystem(data[arrayPos], 0x20, this.imgOutputVariable);
			this.SetLEDForSystem(data[arrayPos], 0x40, this.imgOutputWaterSupply);
			this.SetLEDForSystem(data[arrayPos], 0x80, this.imgOutputWaterAlarm);

            // 그림그리기
			arrayPos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            // The animation follows the same relay bits. Comp1 (0x08) and Comp2 (0x20) drive
            // cooling steps 1 and 2, so with the byte 0x29 both cooling steps run.
            if ((data[arrayPos] & 0x08) > 0) ani.OperatingCoolingStep(1, true); else ani.OperatingCoolingStep(1, false);
            if ((data[arrayPos] & 0x20) > 0) ani.OperatingCoolingStep(2, true); else ani.OperatingCoolingStep(2, false);

            // Heater1 (0x40) and Heater2 (0x80) of register 207 drive heating steps 1 and 2.
            // Heaters 3 to 5 follow from register 208.
            if ((data[arrayPos] & 0x40) > 0) ani.OperatingHeatingStep(1, true); else ani.OperatingHeatingStep(1, false);
            if ((data[arrayPos] & 0x80) > 0) ani.OperatingHeatingStep(2, true); else ani.OperatingHeatingStep(2, false);

            // arrayPos is recomputed for register 208 because the animation block reset it to 207.
            // Heating steps 3 to 5 use bits 0x01, 0x02 and 0x04.
            arrayPos = Util.CalAddress.mGetConverterAddressPos(208) + 1;
            if ((data[arrayPos] & 0x01) > 0) ani.OperatingHeatingStep(3, true); else ani.OperatingHeatingStep(3, false);
            if ((data[arrayPos] & 0x02) > 0) ani.OperatingHeatingStep(4, true); else ani.OperatingHeatingStep(4, false);
            if ((data[arrayPos] & 0x04) > 0) ani.OperatingHeatingStep(5, true); else ani.OperatingHeatingStep(5, false);

            // Humidifier relay bits 0x08 and 0x10 of register 208 drive humidify steps 1 and 2.
            if ((data[arrayPos] & 0x08) > 0) ani.OperatingHumiStep(1, true); else ani.OperatingHumiStep(1, false);
            if ((data[arrayPos] & 0x10) > 0) ani.OperatingHumiStep(2, true); else ani.OperatingHumiStep(2, false);
            #endregion

            #region Main Control Setting
            // Register 377 chooses the source of the headline readings. A value of 0 uses
            // registers 213 and 214; any other value uses 220 and 221, the pair also shown as AI1
            // and AI2.
            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 377);
            if (unsConValue == 0)
            {
				conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
				// Readings are signed tenths: raw 235 prints 23.5℃ and raw -15 prints -1.5℃. F1
				// always keeps one decimal, so raw 200 prints 20.0℃.
				this.UpdateTextBlock(this.curTemper, string.Format("{0:F1}℃", (conValue * 0.1)));

				conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
				this.UpdateTextBlock(this.curHumid, string.Format("{0:F1}%", (conValue * 0.1)));
			}
			else
            {
				conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
				this.UpdateTextBlock(this.curTemper, string.Format("{0:F1}℃", (conValue * 0.1)));

				conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
				this.UpdateTextBlock(this.curHumid, string.Format("{0:F1}%", (conValue * 0.1)));
			}

			// AO1 to AO4 outputs at registers 215 to 218 are whole percents with no scaling; raw
			// 75 prints 75%.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
			this.UpdateTextBlock(this.txtAO1, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
			this.UpdateTextBlock(this.txtAO2, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
			this.UpdateTextBlock(this.txtAO3, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
			this.UpdateTextBlock(this.txtAO4, string.Format("{0}%", unsConValue));

            // AO5 to AO8 outputs sit at registers 244 to 247, separate from the first four.
            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            this.UpdateTextBlock(this.txtAO5, string.Format("{0}%", unsConValue));

            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            this.UpdateTextBlock(this.txtAO6, string.Format("{0}%", unsConValue));

            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            this.UpdateTextBlock(this.txtAO7, string.Format("{0}%", unsConValue));

            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            this.UpdateTextBlock(this.txtAO8, string.Format("{0}%", unsConValue));

            // AI1 and AI2 are always taken from registers 220 and 221, whatever register 377
            // selected for the headline.
            conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            this.UpdateTextBlock(this.txtAI1, string.Format("{0:F1}℃", (conValue * 0.1)));

            conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            this.UpdateTextBlock(this.txtAI2, string.Format("{0:F1}%", (conValue * 0.1)));

            // AI3 is shown only while register 355 is nonzero; otherwise a dash replaces the
            // reading. Register 355 is the one shown later as the temperature monitoring enable.
            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            if (unsConValue > 0)
            {
                conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
                this.UpdateTextBlock(this.txtAI3, string.Format("{0:F1}℃", (conValue * 0.1)));
            }
            else this.UpdateTextBlock(this.txtAI3, "-");

            // AI4 is shown only when register 356 equals exactly 1. Any other value shows a dash.
            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            if (unsConValue == 1)
            {
                conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                this.UpdateTextBlock(this.txtAI4, string.Format("{0:F1}%", (conValue * 0.1)));
            }
            else this.UpdateTextBlock(this.txtAI4, "-");

			// Current step counts for dehumidify, cooling, heating and humidify are printed as the
			// raw count followed by the Res2Str text for step.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
			this.UpdateTextBlock(this.txtDehumiStep, string.Format("{0}{1}", unsConValue, this.Res2Str("step")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
			this.UpdateTextBlock(this.txtCoolingStep, string.Format("{0}{1}", unsConValue, this.Res2Str("step")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
			this.UpdateTextBlock(this.txtHeatingStep, string.Format("{0}{1}", unsConValue, this.Res2Str("step")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
			this.UpdateTextBlock(this.txtHumiStep, string.Format("{0}{1}", unsConValue, this.Res2Str("step")));

			// Outdoor, exhaust and mixed-air readings at registers 230 to 235 alternate
			// temperature and humidity, all in tenths.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
			this.UpdateTextBlock(this.curOutdoorTemper, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
			this.UpdateTextBlock(this.curOutdoorHumi, string.Format("{0:F1}%", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
			this.UpdateTextBlock(this.curExhaustTemper, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
			this.UpdateTextBlock(this.curExhaustHumi, string.Format("{0:F1}%", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
			this.UpdateTextBlock(this.curMixedTemper, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
			this.UpdateTextBlock(this.curMixedHumi, string.Format("{0:F1}%", (conValue * 0.1)));

            
			// Stop flags come from register 242: bit 0x01 sets bRemoteStop and 0x02 sets
			// bHaronStop. They are only stored here; the blink timer shows them on its next tick.
			arrayPos = Util.CalAddress.mGetConverterAddressPos(242) + 1;
			if ((data[arrayPos] & 0x01) > 0) bRemoteStop = true;
			else bRemoteStop = false;

			if ((data[arrayPos] & 0x02) > 0) bHaronStop = true;
			else bHaronStop = false;

			// Register 248 holds the power bit and four mode bits. SetImagePowerButton gets the
			// whole byte with mask 1, and imgPower_MouseUp and btnSchedule_Click read the same
			// register as recent_data[48].
			arrayPos = Util.CalAddress.mGetConverterAddressPos(248) + 1;
			this.SetImagePowerButton(this.imgPower, data[arrayPos], 1);
			// Mode borders use bit 0x02 for cooling, 0x04 heating, 0x08 humidify and 0x10
			// dehumidify. SetHVACState queues each style change, so none of them applies before
			// this method returns.
			if ((data[arrayPos] & 0x02) > 0) this.SetHVACState(this.bdCooing, true);
			else this.SetHVACState(this.bdCooing, false);

			if ((data[arrayPos] & 0x04) > 0) this.SetHVACState(this.bdHeating, true);
			else this.SetHVACState(this.bdHeating, false);

			if ((data[arrayPos] & 0x08) > 0) this.SetHVACState(this.bdHumid, true);
			else this.SetHVACState(this.bdHumid, false);

			if ((data[arrayPos] & 0x10) > 0) this.SetHVACState(this.bdDehumid, true);
			else this.SetHVACState(this.bdDehumid, false);

			//경보
			arrayPos = Util.CalAddress.mGetConverterAddressPos(249) + 1;
			// Register 249's alarms fill both of its bytes. The byte after its position holds the
			// fan bits and the AI1 to AI4 sensor bits (0x10 to 0x80).
			this.SetLEDForWarning(data[arrayPos], 0x01, this.imgWarnSupplyFan);
			this.SetLEDForWarning(data[arrayPos], 0x02, this.imgWarnReturnFan);
			this.SetLEDForWarning(data[arrayPos], 0x10, this.imgWarnAI1Sensor);
			this.SetLEDForWarning(data[arrayPos], 0x20, this.imgWarnAI2Sensor);
		    this.SetLEDForWarning(data[arrayPos], 0x40, this.imgWarnAI3Sensor);
			this.SetLEDForWarning(data[arrayPos], 0x80, this.imgWarnAI4Sensor);

			// Without the +1 this reads the other byte of register 249: temperature and humidity
			// sensors, both compressors, heater and humidifier. Masks 0x10 and 0x20 of this byte
			// are not read.
			arrayPos = Util.CalAddress.mGetConverterAddressPos(249);
			this.SetLEDForWarning(data[arrayPos], 0x01, this.imgWarnTemperSensor);
			this.SetLEDForWarning(data[arrayPos], 0x02, this.imgWarnHumiSensor);
			this.SetLEDForWarning(data[arrayPos], 0x04, this.imgWarnComp1);
			this.SetLEDForWarning(data[arrayPos], 0x08, this.imgWarnComp2);
			this.SetLEDForWarning(data[arrayPos], 0x40, this.imgWarnHeater);
			this.SetLEDForWarning(data[arrayPos], 0x80, this.imgWarnHumidifier);

			// The byte after register 250's position uses all eight masks, from water leak at 0x01
			// to water supply at 0x80.
			arrayPos = Util.CalAddress.mGetConverterAddressPos(250) + 1;
			this.SetLEDForWarning(data[arrayPos], 0x01, this.imgWarnWaterLeak);
			this.SetLEDForWarning(data[arrayPos], 0x02, this.imgWarnWaterLevelBarConnect);
			this.SetLEDForWarning(data[arrayPos], 0x04, this.imgWarnLowWaterLevel);
			this.SetLEDForWarning(data[arrayPos], 0x08, this.imgWarnLowTemper);
			this.SetLEDForWarning(data[arrayPos], 0x10, this.imgWarnHighTemper);
			this.SetLEDForWarning(data[arrayPos], 0x20, this.imgWarnLowHumi);
			this.SetLEDForWarning(data[arrayPos], 0x40, this.imgWarnHighHumi);
			this.SetLEDForWarning(data[arrayPos], 0x80, this.imgWarnWaterSupply);

			// The remaining byte of register 250 holds differential pressure plus the outdoor,
			// exhaust and mixed-air sensor faults. Mask 0x02 is not read.
			arrayPos = Util.CalAddress.mGetConverterAddressPos(250);
			this.SetLEDForWarning(data[arrayPos], 0x01, this.imgWarnDifferentailPressure);
			this.SetLEDForWarning(data[arrayPos], 0x04, this.imgWarnOutdoorTemperSensor);
			this.SetLEDForWarning(data[arrayPos], 0x08, this.imgWarnOutdoorHumiSensor);
			this.SetLEDForWarning(data[arrayPos], 0x10, this.imgWarnExhaustTemperSensor);
			this.SetLEDForWarning(data[arrayPos], 0x20, this.imgWarnExhaustHumiSensor);
			this.SetLEDForWarning(data[arrayPos], 0x40, this.imgWarnMixedTemperSensor);
			this.SetLEDForWarning(data[arrayPos], 0x80, this.imgWarnMixedHumiSensor);

			// Setpoints at registers 263 and 264 are signed tenths. btnSetupTemper_Click and
			// btnSetupHumid_Click open their dialogs with these same addresses.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
			this.UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
			this.UpdateTextBlock(this.txtSetupHumid, string.Format("{0:F1}%", (conValue * 0.1)));

			// Deviations at 265 to 268 are read with the IgnoreHighBit reader and scaled by 0.1;
			// raw 15 prints 1.5℃, inside the 0.1 to 9.9 range of their dialogs.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
			this.UpdateTextBlock(this.txtSetupCoolingDeviation, string.Format("{0:F1}℃", (unsConValue * 0.1)));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
			this.UpdateTextBlock(this.txtSetupHeatingDeviation, string.Format("{0:F1}℃", (unsConValue * 0.1)));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 267);
			this.UpdateTextBlock(this.txtSetupHumidifyDeviation, string.Format("{0:F1}%", (unsConValue * 0.1)));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 268);
			this.UpdateTextBlock(this.txtSetupDehumidifyDeviation, string.Format("{0:F1}%", (unsConValue * 0.1)));

			// Run-hour counters: 318 and 319 for the compressors, then 322 to 328 for heaters 1 to
			// 5 and humidifiers 1 and 2. Each prints as a raw count plus the Res2Str text for
			// hours.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
			this.UpdateTextBlock(this.txtComp1AccumTime, string.Format("{0}{1}", unsConValue, this.Res2Str("hours")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
			this.UpdateTextBlock(this.txtComp2AccumTime, string.Format("{0}{1}", unsConValue, this.Res2Str("hours")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
			this.UpdateTextBlock(this.txtHeating1AccumTime, string.Format("{0}{1}", unsConValue, this.Res2Str("hours")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
			this.UpdateTextBlock(this.txtHeating2AccumTime, string.Format("{0}{1}", unsConValue, this.Res2Str("hours")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
			this.UpdateTextBlock(this.txtHeating3AccumTime, string.Format("{0}{1}", unsConValue, this.Res2Str("hours")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 325);
			this.UpdateTextBlock(this.txtHeating4AccumTime, string.Format("{0}{1}", unsConValue, this.Res2Str("hours")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
			this.UpdateTextBlock(this.txtHeating5AccumTime, string.Format("{0}{1}", unsConValue, this.Res2Str("hours")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
			this.UpdateTextBlock(this.txtHumi1AccumTime, string.Format("{0}{1}", unsConValue, this.Res2Str("hours")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
			this.UpdateTextBlock(this.txtHumi2AccumTime, string.Format("{0}{1}", unsConValue, this.Res2Str("hours")));

			// The fan animation follows supply-fan bit 0x01 of register 207, the same bit that
			// lights imgOutputSupplyFan.
			arrayPos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
			if ((data[arrayPos] & 0x01) > 0) UpdateAnimation(ani, "Fan", true);
			else UpdateAnimation(ani, "Fan", false);

			// rtnValue carries each formatted setup string to its text block and is reused by
			// every entry below, so each entry sets it before its UpdateTextBlock.
			string rtnValue = string.Empty;
			#endregion

			#region Setup Window에 필요한 값 갱신
			// Delays at 252 to 257 treat 0 as unused and print that label; any other value prints
			// seconds, so raw 30 prints 30 plus the sec text. Their dialogs offer 1 to 250 and
			// pass 0 as the matched unused value.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
			if (unsConValue == 0) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0}{1}", unsConValue, this.Res2Str("sec"));
			this.UpdateTextBlock(this.txtSetupPowerReturn, rtnValue);

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
			if (unsConValue == 0) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0}{1}", unsConValue, this.Res2Str("sec"));
			this.UpdateTextBlock(this.txtSetupStopDelay, rtnValue);

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 254);
			if (unsConValue == 0) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0}{1}", unsConValue, this.Res2Str("sec"));
			this.UpdateTextBlock(this.txtSetupCoolingDelay, rtnValue);

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 255);
			if (unsConValue == 0) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0}{1}", unsConValue, this.Res2Str("sec"));
			this.UpdateTextBlock(this.txtSetupHeatingDelay, rtnValue);

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
			if (unsConValue == 0) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0}{1}", unsConValue, this.Res2Str("sec"));
			this.UpdateTextBlock(this.txtSetupHumidDelay, rtnValue);

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
			if (unsConValue == 0) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0}{1}", unsConValue, this.Res2Str("sec"));
			this.UpdateTextBlock(this.txtSetupPumpDown, rtnValue);

			// The high and low temperature alarms use -201 as their unused value. Read as tenths
			// it would be -20.1℃, one step below the -20.0 floor of their dialogs.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
			if (conValue == -201) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0:F1}℃", (conValue * 0.1));
			this.UpdateTextBlock(this.txtSetupHighTempAlarm, rtnValue);

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
			if (conValue == -201) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0:F1}℃", (conValue * 0.1));
			this.UpdateTextBlock(this.txtSetupLowTempAlarm, rtnValue);

			// The humidity alarms use -1 as their unused value. As tenths that is -0.1%, just
			// under the 0.0 floor of their dialogs.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
			if (conValue == -1) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0:F1}%", (conValue * 0.1));
			this.UpdateTextBlock(this.txtSetupHighHumidAlarm, rtnValue);

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
			if (conValue == -1) rtnValue = this.Res2Str("unused");
			else rtnValue = string.Format("{0:F1}%", (conValue * 0.1));
			this.UpdateTextBlock(this.txtSetuplowHumidAlarm, rtnValue);

			// Dehumidify stop temperature treats 0 as unused, below its 0.1℃ range floor. Any
			// other value prints as tenths.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
			if (conValue == 0) this.UpdateTextBlock(this.txtSetupDeHumidStopTemp, this.Res2Str("unused"));
			else
			{
				rtnValue = string.Format("{0:F1}℃", (conValue * 0.1));
				this.UpdateTextBlock(this.txtSetupDeHumidStopTemp, rtnValue);
			}

			// Cooling mode 269: 0 is unused with zero animation steps, 1 and 2 are step counts
			// passed straight to the animation, and 3 and 4 are proportional modes drawn as one
			// step. btnSetupCoolingStep_Click lists the same codes.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
			if (unsConValue == 0)
            {
				rtnValue = this.Res2Str("unused");
				this.ani.SetCoolingStep(unsConValue);
			}
			else if (unsConValue > 0 && unsConValue < 3)
			{
				this.ani.SetCoolingStep(unsConValue);
				rtnValue = string.Format("{0}{1}", unsConValue, this.Res2Str("step"));
			}
			else if (unsConValue == 3)
			{
				rtnValue = this.Res2Str("direct_prop");
				this.ani.SetCoolingStep(1);
			}
			else if (unsConValue == 4)
			{
				rtnValue = this.Res2Str("inverse_prop");
				this.ani.SetCoolingStep(1);
			}
			this.UpdateTextBlock(txtSetupCoolingStep, rtnValue);

			// Dehumidify method 270: 0 is unused, 1 prints the cooling_defrost text, and every
			// other value prints heating_defrost.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
			if (unsConValue == 0) rtnValue = this.Res2Str("unused");
			else if (unsConValue == 1) rtnValue = this.Res2Str("cooling_defrost");
			else rtnValue = this.Res2Str("heating_defrost");
			this.UpdateTextBlock(this.txtSetupDehumidAlternation, rtnValue);

			// Heating mode 271 follows the cooling scheme with a wider range: 1 to 5 are step
			// counts and 6 and 7 are the proportional modes, drawn as one step.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
			if (unsConValue == 0)
            {
				rtnValue = this.Res2Str("unused");
				this.ani.SetHeatingStep(unsConValue);
			}
			else if (unsConValue > 0 && unsConValue < 6)
			{
				this.ani.SetHeatingStep(unsConValue);
				rtnValue = string.Format("{0}{1}", unsConValue, this.Res2Str("step"));
			}
			else if (unsConValue == 6)
			{
				rtnValue = this.Res2Str("direct_prop");
				this.ani.SetHeatingStep(1);
			}
			else if (unsConValue == 7)
			{
				rtnValue = this.Res2Str("inverse_prop");
				this.ani.SetHeatingStep(1);
			}
			this.UpdateTextBlock(txtSetupHeatingStep, rtnValue);

			// Humidify mode 272 uses the cooling codes: 1 and 2 are step counts, and 3 and 4 are
			// proportional modes shown with one animation step.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
			if (unsConValue == 0)
            {
				rtnValue = this.Res2Str("unused");
				this.ani.SetHumiStep(unsConValue);
			}
			else if (unsConValue > 0 && unsConValue < 3)
			{
				rtnValue = rtnValue = string.Format("{0}{1}", unsConValue, this.Res2Str("step"));
				this.ani.SetHumiStep(unsConValue);
			}
			else if (unsConValue == 3)
			{
				rtnValue = this.Res2Str("direct_prop");
				this.ani.SetHumiStep(1);
			}
			else if (unsConValue == 4)
			{
				rtnValue = this.Res2Str("inverse_prop");
				this.ani.SetHumiStep(1);
			}
			this.UpdateTextBlock(txtSetupHumidStep, rtnValue);

			// Register 273 is a flag: any nonzero value prints used.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
			if (unsConValue == 0) rtnValue = this.Res2Str("unused");
			else rtnValue = this.Res2Str("used");
			this.UpdateTextBlock(txtSetupCoolingHumid, rtnValue);

			// Alarm delay times between 298 and 309 are whole seconds. Registers 301, 306 and 307
			// are not displayed; btnSetupComp1Alarm_Click passes 301 together with 300.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
			this.UpdateTextBlock(this.txtSetupSFAlarm, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
			this.UpdateTextBlock(this.txtSetupRFAlarm, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
			this.UpdateTextBlock(this.txtSetupComp1Alarm, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
			this.UpdateTextBlock(this.txtSetupHeatingAlarm, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
			this.UpdateTextBlock(this.txtSetupHumidAlarm, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
			this.UpdateTextBlock(this.txtSetupLeakAlarm, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
			this.UpdateTextBlock(this.txtSetupDPAlarm, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
			this.UpdateTextBlock(this.txtSetupHalonAlarm, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
			this.UpdateTextBlock(this.txtSetupRemoteAlarm, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

			// Main sensor corrections at 316 and 317 are signed tenths; raw -12 prints -1.2℃.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
			this.UpdateTextBlock(this.txtSetupTempCorrection, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
			this.UpdateTextBlock(this.txtSetupHumidCorrection, string.Format("{0:F1}%", (conValue * 0.1)));

			// AO1 to AO4 corrections at 333 to 336 are signed whole percents, so raw -5 prints
			// -5%. Their dialogs offer -20 to 20.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
			this.UpdateTextBlock(this.txtSetupAO1Correction, string.Format("{0}%", conValue));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
			this.UpdateTextBlock(this.txtSetupAO2Correction, string.Format("{0}%", conValue));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
			this.UpdateTextBlock(this.txtSetupAO3Correction, string.Format("{0}%", conValue));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
			this.UpdateTextBlock(this.txtSetupAO4Correction, string.Format("{0}%", conValue));

			// Control limits at 337 to 340 are signed tenths. Their dialogs pass a multiplier of
			// 10 to match this scaling.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
			this.UpdateTextBlock(this.txtSetupTempLowerLimit, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 338);
			this.UpdateTextBlock(this.txtSetupTempUpperLimit, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
			this.UpdateTextBlock(this.txtSetupHumidLowerLimit, string.Format("{0:F1}%", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
			this.UpdateTextBlock(this.txtSetupHumidUpperLimit, string.Format("{0:F1}%", (conValue * 0.1)));

			// Variable output mode 341: 0 and 1 take Res2Str texts, and any other value prints the
			// literal unknown without going through Res2Str.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 341);
			if (unsConValue == 0) rtnValue = this.Res2Str("wl");
			else if (unsConValue == 1) rtnValue = this.Res2Str("dehumi");
			else rtnValue = "unknown";
			this.UpdateTextBlock(this.txtVariable, rtnValue);

			// Alternation modes 343, 344 and 345 share one decoding: 0 prints the seq_shift text,
			// 1 prints integral_shift, and anything else prints unknown.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 343);
			if (unsConValue == 0) rtnValue = this.Res2Str("seq_shift");
			else if (unsConValue == 1) rtnValue = this.Res2Str("integral_shift");
			else rtnValue = "unknown";
			this.UpdateTextBlock(this.txtSetupCoolingAlternation, rtnValue);

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 344);
            if (unsConValue == 0) rtnValue = this.Res2Str("seq_shift");
            else if (unsConValue == 1) rtnValue = this.Res2Str("integral_shift");
            else rtnValue = "unknown";
            this.UpdateTextBlock(this.txtSetupHeatingAlternation, rtnValue);

            // Fan output use 390: 0 prints the using_all text, 1 prints S/F and 2 prints R/F, the
            // same codes btnSetupfan_Click offers.
            unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 390);
			if (unsConValue == 0) rtnValue = this.Res2Str("using_all");
			else if (unsConValue == 1) rtnValue = "S/F";
			else if (unsConValue == 2) rtnValue = "R/F";
			else rtnValue = "unknown";
			this.UpdateTextBlock(this.txtSetupFan, rtnValue);

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            if (unsConValue == 0) rtnValue = this.Res2Str("seq_shift");
            else if (unsConValue == 1) rtnValue = this.Res2Str("integral_shift");
            else rtnValue = "unknown";
            this.UpdateTextBlock(this.txtSetupHumidAlternation, rtnValue);

			// Damper positions at 349 to 352 are whole percents. Their click handlers read the
			// same values from recent_data[149] to [152].
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
			this.UpdateTextBlock(this.txtSetupOADamper, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 350);
			this.UpdateTextBlock(this.txtSetupRADamper, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 351);
			this.UpdateTextBlock(this.txtSetupEADamper, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 352);
			this.UpdateTextBlock(this.txtSetupSADamper, string.Format("{0}%", unsConValue));

			// Monitoring enables 355 and 356 print used for any nonzero value. The same registers
			// gate the AI3 and AI4 readings above.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
			if (unsConValue == 0) this.UpdateTextBlock(this.txtSetupEnableMonitoringTemper, this.Res2Str("unused"));
			else this.UpdateTextBlock(this.txtSetupEnableMonitoringTemper, this.Res2Str("used"));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
			if (unsConValue == 0) this.UpdateTextBlock(this.txtSetupEnableMonitoringHumi, this.Res2Str("unused"));
			else this.UpdateTextBlock(this.txtSetupEnableMonitoringHumi, this.Res2Str("used"));

			// Enabling the outdoor sensor (357) also shows its row in the current-values grid
			// through ShowGrid, and 0 collapses the row to zero height. Registers 358 and 359 do
			// the same for the exhaust and mixed-air rows.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);
			if (unsConValue == 0)
			{
				rtnValue = this.Res2Str("unused");
				ShowGrid(rdefOA, false);
			}
			else
			{
				rtnValue = this.Res2Str("used");
				ShowGrid(rdefOA, true);
			}
			this.UpdateTextBlock(this.txtSetupOutdoorSensor, rtnValue);

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
			if (unsConValue == 0)
			{
				rtnValue = this.Res2Str("unused");
				ShowGrid(rdefEA, false);
			}
			else
			{
				rtnValue = this.Res2Str("used");
				ShowGrid(rdefEA, true);
			}
			this.UpdateTextBlock(this.txtSetupExhaustSensor, rtnValue);

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
			if (unsConValue == 0)
			{
				rtnValue = this.Res2Str("unused");
				ShowGrid(rdefMA, false);
			}
			else
			{
				rtnValue = this.Res2Str("used");
				ShowGrid(rdefMA, true);
			}
			this.UpdateTextBlock(this.txtSetupMixSensor, rtnValue);

			// Corrections for the outdoor, exhaust and mixed-air sensors at 360 to 365 alternate
			// temperature and humidity, in signed tenths.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
			this.UpdateTextBlock(this.txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
			this.UpdateTextBlock(this.txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
			this.UpdateTextBlock(this.txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
			this.UpdateTextBlock(this.txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
			this.UpdateTextBlock(this.txtSetupMixTempCorrection, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
			this.UpdateTextBlock(this.txtSetupMixHumidCorrection, string.Format("{0:F1}%", (conValue * 0.1)));

			// Monitoring limits at 369 to 372 and monitoring corrections at 375 and 376 are signed
			// tenths, with temperature before humidity in each pair.
			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
			this.UpdateTextBlock(this.txtSetupObserveTempLowerLimit, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
			this.UpdateTextBlock(this.txtSetupObserveTempUpperLimit, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
			this.UpdateTextBlock(this.txtSetupObserveHumidLowerLimit, string.Format("{0:F1}%", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
			this.UpdateTextBlock(this.txtSetupObserveHumidUpperLimit, string.Format("{0:F1}%", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
			this.UpdateTextBlock(this.txtSetupObserveTempSensorCorrection, string.Format("{0:F1}℃", (conValue * 0.1)));

			conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
			this.UpdateTextBlock(this.txtSetupObserveHumidSensorCorrection, string.Format("{0:F1}%", (conValue * 0.1)));

			// Fan proportions 378 and 389 are whole percents. Register 389 belongs to
			// btnSetupFanProportion2_Click.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 378);
			this.UpdateTextBlock(this.txtSetupFanProportion, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 389);
			this.UpdateTextBlock(this.txtSetupFanProportion2, string.Format("{0}%", unsConValue));

			// Damper delay 379 prints unused for 0 and seconds otherwise. Its dialog passes
			// recent_data[179] == 0 as the current unused state.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 379);
			if (unsConValue == 0) this.UpdateTextBlock(this.txtSetupDamperDelay, this.Res2Str("unused"));
			else this.UpdateTextBlock(this.txtSetupDamperDelay, string.Format("{0}{1}", unsConValue, this.Res2Str("sec")));

            // AO5 to AO8 corrections at 384 to 387 are signed whole percents, like AO1 to AO4.
            conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            this.UpdateTextBlock(this.txtSetupAO5Correction, string.Format("{0}%", conValue));

            conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            this.UpdateTextBlock(this.txtSetupAO6Correction, string.Format("{0}%", conValue));

            conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            this.UpdateTextBlock(this.txtSetupAO7Correction, string.Format("{0}%", conValue));

            conValue = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            this.UpdateTextBlock(this.txtSetupAO8Correction, string.Format("{0}%", conValue));

            // Register 388 is shown only under the protocol for which Init revealed the mix-damper
            // button.
            if (controller.ProtocolKey == Protocol.CT_HVAC_DDC478_V140)
            {
				unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 388);
				this.UpdateTextBlock(this.txtSetupMixDamper, string.Format("{0}%", unsConValue));
			}

			// Proportional output limits at 391 to 396 are whole percents, in the order cooling
			// max and min, heating max and min, humidify max and min.
			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
			this.UpdateTextBlock(this.txtSetupCoolingmax, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 392);
			this.UpdateTextBlock(this.txtSetupCoolingmin, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 393);
			this.UpdateTextBlock(this.txtSetupHeatingmax, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 394);
			this.UpdateTextBlock(this.txtSetupHeatingmin, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 395);
			this.UpdateTextBlock(this.txtSetupHumimax, string.Format("{0}%", unsConValue));

			unsConValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 396);
			this.UpdateTextBlock(this.txtSetupHumimin, string.Format("{0}%", unsConValue));
            #endregion
        }

        /// <summary>
        /// Sets a row of the current-values grid to 45 units or 0. Off the row's thread it posts
        /// the call to the row's dispatcher, so the change lands after this method returns.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(this.ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// Applies the row height. A height of 0 hides the row while its definition stays in the
        /// grid, so later calls can show it again.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45.0f);
            else
                rdef.Height = new GridLength(0.0f);
        }

        /// <summary>
        /// Always queues the style change with BeginInvoke, even when already on the UI thread.
        /// Callers never block, and changes queued at the same priority apply in call order.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
		{
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(this.SetHVACStateCall), new object[] { bd, bHVACState });
		}

		/// <summary>
		/// Runs on the Border's dispatcher and switches between the two styles loaded in Init.
		/// </summary>
		private void SetHVACStateCall(Border bd, bool bHVACState)
		{
			if (bHVACState)
            {
				bd.Style = hvacOnStyle;
			}
			else
            {
				bd.Style = hvacOffStyle;
			}
		}

		#endregion

		#region Events
		/// <summary>
		///	::btnSetupTemper_Click
		///	Open TextChange Window to change temper
		/// </summary>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Opens the edit dialog for setpoint register 263, seeded with the displayed text. The
            // 10 matches UpdateUI showing 263 as tenths, and the range text and the -20.0/80.0
            // pair state the same limits.
            this.SetupControllerValue(this.Res2Str("set_temp"), txtSetupTemper.Text, "℃", 263, 10, string.Format("{0}:-20.0~80.0℃", Res2Str("range")), -20.0, 80.0);
		}

		/// <summary>
		///	::btnSetupHumid_Click
		///	Open TextChange Window to change humid
		/// </summary>
		private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
		{
			// Humidity setpoint 264 uses the same scale of 10 and a 0.0 to 100.0 range.
			this.SetupControllerValue(this.Res2Str("set_humi"), txtSetupHumid.Text, "%", 264, 10, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0.0, 100.0);
		}

		/// <summary>
		///	::btnSetupCoolingDeviation_Click
		///	Open TextChange Window to change cooling deviation
		/// </summary>
		private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
		{
			// The four deviation dialogs for registers 265 to 268 share the 0.1 to 9.9 range and a
			// scale of 10, matching the tenths display in UpdateUI.
			this.SetupControllerValue(this.Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 265, 10, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
		}

		/// <summary>
		///	::btnSetupHeatingDeviation_Click
		///	Open TextChange Window to change heating deviation
		/// </summary>
		private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 266, 10, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
		}

		/// <summary>
		///	::btnSetupHumidifyDeviation_Click
		///	Open TextChange Window to change humidify deviation
		/// </summary>
		private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 267, 10, string.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1, 9.9);
		}

		/// <summary>
		///	::btnSetupDehumidifyDeviation_Click
		///	Open TextChange Window to change dehumidify deviation
		/// </summary>
		private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 268, 10, string.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1, 9.9);
		}

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
		{
			// Seeds the dialog from recent_data[149], the cached value of address 349. Cached
			// values sit at index address minus 200, so address 351 reads [151] in the next
			// handler.
			this.SetupControllerValue(this.Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[149]), "%", 349, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
		}

		private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[151]), "%", 351, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
		}


		private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[150]), "%", 350, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
		}


        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[152]), "%", 352, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
		}

		private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
		{
			// Fan proportion 378 is seeded from recent_data[178] and uses a multiplier of 1, since
			// UpdateUI shows it unscaled.
			this.SetupControllerValue(this.Res2Str("fan_rate"), string.Format("{0}%", controller.recent_data[178]), "%", 378, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
		}


		private void btnSetupFanProportion2_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("fan_rate2"), string.Format("{0}%", controller.recent_data[189]), "%", 389, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
		}


		private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
		{
			// Damper delay uses the single-matched-value dialog. Besides the 1 to 250 range, it
			// passes 0 with the unused label and whether recent_data[179] is 0, the same 0 that
			// UpdateUI prints as unused.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("damper_delay"), string.Format("{0}{1}", controller.recent_data[179], this.Res2Str("sec")),
				this.Res2Str("sec"), 379, 1, string.Format("{0}:1~250{1}", Res2Str("range"), this.Res2Str("sec")), 1, 250, false,
				0, this.Res2Str("unused"), (controller.recent_data[179] == 0));
		}

		private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
		{
			// Power-return delay 252 is seeded from the displayed text. recent_data[52] == 0 tells
			// the dialog the stored value is currently the unused 0.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("outage_recovery"), txtSetupPowerReturn.Text, this.Res2Str("sec"),
				252, 1, string.Format("{0}:1~250{1}", Res2Str("range"), this.Res2Str("sec")), 1, 250, true, 0, this.Res2Str("unused"), (controller.recent_data[52] == 0));
		}

		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			// The stop, cooling, heating, humidify and pump-down delays at 253 to 257 repeat this
			// pattern, each checking its own cached index from 53 to 57.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("stop_delay"), txtSetupStopDelay.Text, this.Res2Str("sec"),
				253, 1, string.Format("{0}:1~250{1}", Res2Str("range"), this.Res2Str("sec")), 1, 250, true, 0, this.Res2Str("unused"), (controller.recent_data[53] == 0));
		}

		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, this.Res2Str("sec"),
				254, 1, string.Format("{0}:1~250{1}", Res2Str("range"), this.Res2Str("sec")), 1, 250, true, 0, this.Res2Str("unused"), (controller.recent_data[54] == 0));
		}

		private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("heating_delay"), txtSetupHeatingDelay.Text, this.Res2Str("sec"),
				255, 1, string.Format("{0}:1~250{1}", Res2Str("range"), this.Res2Str("sec")), 1, 250, true, 0, this.Res2Str("unused"), (controller.recent_data[55] == 0));
		}

		private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("humi_delay"), txtSetupHumidDelay.Text, this.Res2Str("sec"),
				256, 1, string.Format("{0}:1~250{1}", Res2Str("range"), this.Res2Str("sec")), 1, 250, true, 0, this.Res2Str("unused"), (controller.recent_data[56] == 0));
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("pump_down"), txtSetupPumpDown.Text, this.Res2Str("sec"),
				257, 1, string.Format("{0}:1~250{1}", Res2Str("range"), this.Res2Str("sec")), 1, 250, true, 0, this.Res2Str("unused"), (controller.recent_data[57] == 0));
		}

		private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
		{
			// Dehumidify stop temperature 262 is in tenths with a range of 0.1 to 30.0℃. Its
			// unused value is 0, matching UpdateUI.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃",
				262, 10, string.Format("{0}:0.1~30.0℃", Res2Str("range")), 0.1, 30, true, 0, this.Res2Str("unused"), (controller.recent_data[62] == 0));
		}

		private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
		{
			// List codes 0 to 4 match the decoding of register 269 in UpdateUI. The dialog starts
			// from recent_data[69], the cached 269.
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("step1"));
			items.Add(2, this.Res2Str("step2"));
			items.Add(3, this.Res2Str("direct_prop"));
			items.Add(4, this.Res2Str("inverse_prop"));
			this.SetupControllerListValue(this.Res2Str("cooling_step"), controller.recent_data[69], 269, true, items);
		}

		private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
		{
			// Codes 0 to 2 for register 270. UpdateUI prints heating_defrost for 2 and for any
			// higher value.
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("cooling_defrost"));
			items.Add(2, this.Res2Str("heating_defrost"));
			this.SetupControllerListValue(this.Res2Str("dehumi_type"), controller.recent_data[70], 270, true, items);
		}

		private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
		{
			// Heating list codes 0 to 7 are five step counts followed by the two proportional
			// modes, the same codes UpdateUI decodes for register 271.
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("step1"));
			items.Add(2, this.Res2Str("step2"));
			items.Add(3, this.Res2Str("step3"));
			items.Add(4, this.Res2Str("step4"));
			items.Add(5, this.Res2Str("step5"));
			items.Add(6, this.Res2Str("direct_prop"));
			items.Add(7, this.Res2Str("inverse_prop"));
			this.SetupControllerListValue(this.Res2Str("heating_step"), controller.recent_data[71], 271, true, items);
		}

		private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
		{
			// Humidify list codes 0 to 4 for register 272, seeded from recent_data[72].
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("step1"));
			items.Add(2, this.Res2Str("step2"));
			items.Add(3, this.Res2Str("direct_prop"));
			items.Add(4, this.Res2Str("inverse_prop"));
			this.SetupControllerListValue(this.Res2Str("humi_step"), controller.recent_data[72], 272, true, items);
		}

		private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
		{
			// Two-entry list for flag 273. UpdateUI prints used for any nonzero value, so 1 is the
			// only used code written.
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("used"));
			this.SetupControllerListValue(this.Res2Str("set_humi_in_cooling"), controller.recent_data[73], 273, true, items);
		}


        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Alternation lists write 0 or 1 to registers 343, 344 and 345. For 0, UpdateUI shows
            // the seq_shift text rather than this list's sequencial_switching text.
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("sequencial_switching"));
            items.Add(1, this.Res2Str("integral_shift"));
            this.SetupControllerListValue(this.Res2Str("cooling_shift"), controller.recent_data[143], 343, true, items);
        }

		private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("sequencial_switching"));
			items.Add(1, this.Res2Str("integral_shift"));
			this.SetupControllerListValue(this.Res2Str("heating_shift"), controller.recent_data[144], 344, true, items);
		}

		private void btnSetupfan_Click(object sender, RoutedEventArgs e)
		{
			// Fan output list for register 390, with codes 0 to 2 matching UpdateUI.
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("using_all"));
			items.Add(1, "S/F");
			items.Add(2, "R/F");
			this.SetupControllerListValue(this.Res2Str("fan_out_use"), controller.recent_data[190], 390, true, items);
		}


		private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("sequencial_switching"));
			items.Add(1, this.Res2Str("integral_shift"));
			this.SetupControllerListValue(this.Res2Str("humidify_shift"), controller.recent_data[145], 345, true, items);
		}

		private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
		{
            // Alarm delays 298 to 309 go through ParameterSetupControllerValue with a 0 to 250
            // second range, seeded from the displayed text.
            this.ParameterSetupControllerValue(this.Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, this.Res2Str("sec"), 298, 1, string.Format("{0}:0~250{1}", Res2Str("range"), this.Res2Str("sec")), 0, 250);
		}

		private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, this.Res2Str("sec"), 299, 1, string.Format("{0}:0~250{1}", Res2Str("range"), this.Res2Str("sec")), 0, 250);
		}

		private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
		{
            // One dialog receives both 300 and 301 with one value. UpdateUI shows only 300, so
            // both registers take whatever is entered here.
            this.ParameterSetupMultiValue(this.Res2Str("alarm_time_comp"), txtSetupComp1Alarm.Text, this.Res2Str("sec"), new ushort[] { 300, 301 }, 1, string.Format("{0}:0~250{1}", Res2Str("range"), this.Res2Str("sec")), 0, 250);
		}

		private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, this.Res2Str("sec"), 302, 1, string.Format("{0}:0~250{1}", Res2Str("range"), this.Res2Str("sec")), 0, 250);
		}

		private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, this.Res2Str("sec"), 303, 1, string.Format("{0}:0~250{1}", Res2Str("range"), this.Res2Str("sec")), 0, 250);
		}

		private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, this.Res2Str("sec"), 304, 1, string.Format("{0}:0~250{1}", Res2Str("range"), this.Res2Str("sec")), 0, 250);
		}

		private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, this.Res2Str("sec"), 305, 1, string.Format("{0}:0~250{1}", Res2Str("range"), this.Res2Str("sec")), 0, 250);
		}

		private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, this.Res2Str("sec"), 308, 1, string.Format("{0}:0~250{1}", Res2Str("range"), this.Res2Str("sec")), 0, 250);
		}

		private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, this.Res2Str("sec"), 309, 1, string.Format("{0}:0~250{1}", Res2Str("range"), this.Res2Str("sec")), 0, 250);
		}


		private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
		{
			// Low temperature alarm 259 uses the -201 sentinel that UpdateUI prints as unused.
			// recent_data[59] holds the cached 259.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃",
				259, 10, string.Format("{0}:-20.0~90.0℃", Res2Str("range")), -20, 90, true, -201, this.Res2Str("unused"), (controller.recent_data[59] == -201));
		}

		private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
		{
			// High temperature alarm 258 mirrors the low one, checking recent_data[58] against
			// -201.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃",
				258, 10, string.Format("{0}:-20.0~90.0℃", Res2Str("range")), -20, 90, true, -201, this.Res2Str("unused"), (controller.recent_data[58] == -201));
		}

		private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
		{
			// The humidity alarms 261 and 260 use -1 as their unused value, checked against
			// recent_data[61] and [60].
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%",
				261, 10, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0, 100, true, -1, this.Res2Str("unused"), (controller.recent_data[61] == -1));
		}

		private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%",
				260, 10, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0, 100, true, -1, this.Res2Str("unused"), (controller.recent_data[60] == -1));
		}

		private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			// Limits 337 to 340 and monitoring limits 369 to 372 use ParameterSetupControllerValue
			// with a multiplier of 10, matching their tenths display.
			this.ParameterSetupControllerValue(this.Res2Str("temper_max"), txtSetupTempUpperLimit.Text, "℃",
				338, 10, string.Format("{0}:-50.0~100.0℃", Res2Str("range")), -50, 100);
		}

		private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("temper_min"), txtSetupTempLowerLimit.Text, "℃",
				337, 10, string.Format("{0}:-50.0~100.0℃", Res2Str("range")), -50, 100);
		}

		private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("humi_max"), txtSetupHumidUpperLimit.Text, "%",
				340, 10, string.Format("{0}:0~100.0%", Res2Str("range")), 0, 100);
		}

		private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("humi_min"), txtSetupHumidLowerLimit.Text, "%",
				339, 10, string.Format("{0}:0~100.0%", Res2Str("range")), 0, 100);
		}

		private void btnSetupObserveTempLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("monitoring_temper_lower_limit"), txtSetupObserveTempLowerLimit.Text, "℃",
				369, 10, string.Format("{0}:-50.0~100.0℃", Res2Str("range")), -50, 100);
		}

		private void btnSetupObserveTempUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("monitoring_temper_upper_limit"), txtSetupObserveTempUpperLimit.Text, "℃",
				370, 10, string.Format("{0}:-50.0~100.0℃", Res2Str("range")), -50, 100);
		}

		private void btnSetupObserveHumidLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("monitoring_humi_lower_limit"), txtSetupObserveHumidLowerLimit.Text, "%",
				371, 10, string.Format("{0}:0~100.0%", Res2Str("range")), 0, 100);
		}

		private void btnSetupObserveHumidUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("monitoring_humi_upper_limit"), txtSetupObserveHumidUpperLimit.Text, "%",
				372, 10, string.Format("{0}:0~100.0%", Res2Str("range")), 0, 100);
		}

		private void btnSetupEnableMonitoringTemper_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("used"));
			// Monitoring enables 355 and 356 are 0/1 lists. Writing 1 to 355 also makes UpdateUI
			// show AI3.
			this.SetupControllerListValue(this.Res2Str("monitoring_temper_sensor"), controller.recent_data[155], 355, true, items);
		}

		private void btnSetupEnableMonitoringHumi_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("used"));
			this.SetupControllerListValue(this.Res2Str("monitoring_humi_sensor"), controller.recent_data[156], 356, true, items);
		}

		private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("used"));
			// Sensor enables 357 to 359 also decide whether UpdateUI shows the matching row of the
			// current-values grid.
			this.SetupControllerListValue(this.Res2Str("enable_oa_sensor"), controller.recent_data[157], 357, true, items);
		}

		private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("used"));
			this.SetupControllerListValue(this.Res2Str("enable_ea_sensor"), controller.recent_data[158], 358, true, items);
		}

		private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("unused"));
			items.Add(1, this.Res2Str("used"));
			this.SetupControllerListValue(this.Res2Str("enable_mix_sensor"), controller.recent_data[159], 359, true, items);
		}

		private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
		{
			// Offers the same twelve codes as the AO1 decoding in UpdateUI. It writes register
			// 329, seeded from recent_data[129].
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("cooling"));
			items.Add(1, this.Res2Str("heating"));
			items.Add(2, this.Res2Str("humidify"));
			items.Add(3, this.Res2Str("temper"));
			items.Add(4, this.Res2Str("humi"));
			items.Add(5, "OA");
			items.Add(6, "EA");
			items.Add(7, "RA");
			items.Add(8, "SA");
			items.Add(9, "FAN");
			items.Add(10, "MIX");
			items.Add(11, "FAN2");
			this.SetupControllerListValue("AO1", controller.recent_data[129], 329, true, items);
		}

		private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
		{
			// AO2 list writes register 330 from recent_data[130]. AO3 and AO4 follow with 331 and
			// 332.
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("cooling"));
			items.Add(1, this.Res2Str("heating"));
			items.Add(2, this.Res2Str("humidify"));
			items.Add(3, this.Res2Str("temper"));
			items.Add(4, this.Res2Str("humi"));
			items.Add(5, "OA");
			items.Add(6, "EA");
			items.Add(7, "RA");
			items.Add(8, "SA");
			items.Add(9, "FAN");
			items.Add(10, "MIX");
			items.Add(11, "FAN2");
			this.SetupControllerListValue("AO2", controller.recent_data[130], 330, true, items);
		}

		private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("cooling"));
			items.Add(1, this.Res2Str("heating"));
			items.Add(2, this.Res2Str("humidify"));
			items.Add(3, this.Res2Str("temper"));
			items.Add(4, this.Res2Str("humi"));
			items.Add(5, "OA");
			items.Add(6, "EA");
			items.Add(7, "RA");
			items.Add(8, "SA");
			items.Add(9, "FAN");
			items.Add(10, "MIX");
			items.Add(11, "FAN2");
			this.SetupControllerListValue("AO3", controller.recent_data[131], 331, true, items);
		}

		private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, this.Res2Str("cooling"));
			items.Add(1, this.Res2Str("heating"));
			items.Add(2, this.Res2Str("humidify"));
			items.Add(3, this.Res2Str("temper"));
			items.Add(4, this.Res2Str("humi"));
			items.Add(5, "OA");
			items.Add(6, "EA");
			items.Add(7, "RA");
			items.Add(8, "SA");
			items.Add(9, "FAN");
			items.Add(10, "MIX");
			items.Add(11, "FAN2");
			this.SetupControllerListValue("AO4", controller.recent_data[132], 332, true, items);
		}

        private void btnSetupAO5Output_Click(object sender, RoutedEventArgs e)
        {
            // AO5 to AO8 list handlers write 380 to 383 and seed from recent_data[180] to [183].
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            items.Add(10, "MIX");
            items.Add(11, "FAN2");
            this.SetupControllerListValue("AO5", controller.recent_data[180], 380, true, items);
        }

        private void btnSetupAO6Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            items.Add(10, "MIX");
            items.Add(11, "FAN2");
            this.SetupControllerListValue("AO6", controller.recent_data[181], 381, true, items);
        }


        private void btnSetupAO7Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            items.Add(10, "MIX");
            items.Add(11, "FAN2");
            this.SetupControllerListValue("AO7", controller.recent_data[182], 382, true, items);
        }

        private void btnSetupAO8Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            items.Add(10, "MIX");
            items.Add(11, "FAN2");
            this.SetupControllerListValue("AO8", controller.recent_data[183], 383, true, items);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
		{
            // AO corrections 333 to 336 and 384 to 387 take whole percents from -20 to 20 with a
            // multiplier of 1.
            this.ParameterSetupControllerValue(this.Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 333, 1, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
		}

		private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 334, 1, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
		}

		private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 335, 1, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
		}

		private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
		{
            this.ParameterSetupControllerValue(this.Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 336, 1, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
		}

        private void btnSetupAO5Correction_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(this.Res2Str("ao5_cal"), txtSetupAO5Correction.Text, "%", 384, 1, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
        }

        private void btnSetupAO6Correction_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(this.Res2Str("ao6_cal"), txtSetupAO6Correction.Text, "%", 385, 1, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
        }

        private void btnSetupAO7Correction_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(this.Res2Str("ao7_cal"), txtSetupAO7Correction.Text, "%", 386, 1, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
        }

        private void btnSetupAO8Correction_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(this.Res2Str("ao8_cal"), txtSetupAO8Correction.Text, "%", 387, 1, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
		{
			// Temperature corrections (316, 360, 362, 364) allow plus or minus 9.9℃, and humidity
			// corrections (317, 361, 363, 365) allow plus or minus 20.0%, all with a multiplier of
			// 10.
			this.ParameterSetupControllerValue(this.Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 316, 10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
		}

		private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 317, 10, string.Format("{0}:-20.0~20.0%", Res2Str("range")), -20, 20);
		}

		private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 360, 10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
		}

		private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 361, 10, string.Format("{0}:-20.0~20.0%", Res2Str("range")), -20, 20);
		}

		private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 362, 10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
		}

		private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 363, 10, string.Format("{0}:-20.0~20.0%", Res2Str("range")), -20, 20);
		}

		private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 364, 10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
		}

		private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 365, 10, string.Format("{0}:-20.0~20.0%", Res2Str("range")), -20, 20);
		}

		private void btnSetupObserveTempSensorCorrection_Click(object sender, RoutedEventArgs e)
		{
			// Monitoring corrections 375 and 376 use a multiplier of 10 and a -20 to 20 range.
			this.ParameterSetupControllerValue(this.Res2Str("monitoring_temper_cal"), txtSetupObserveTempSensorCorrection.Text, "%", 375, 10, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
		}

		private void btnSetupObserveHumidSensorCorrection_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("monitoring_humi_cal"), txtSetupObserveHumidSensorCorrection.Text, "%", 376, 10, string.Format("{0}:-20~20%", Res2Str("range")), -20, 20);
		}

		private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
		{
			// Mix damper 388 is reachable only through the button that Init shows for
			// CT_HVAC_DDC478_V140.
			this.SetupControllerValue(this.Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[188]), "%", 388, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
		}


		private void btnSetupCoolingmax_Click(object sender, RoutedEventArgs e)
		{

			// Proportional limits 391 to 396 are whole percents from 0 to 100, seeded from
			// recent_data[191] to [196].
			this.SetupControllerValue(this.Res2Str("cooling_prop_max"), string.Format("{0}%", controller.recent_data[191]), "%", 391, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);


		}


		private void btnSetupCoolingmin_Click(object sender, RoutedEventArgs e)
        {

            this.SetupControllerValue(this.Res2Str("cooling_prop_min"), string.Format("{0}%", controller.recent_data[192]), "%", 392, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);


        }


		private void btnSetupHeatingmax_Click(object sender, RoutedEventArgs e)
        {

            this.SetupControllerValue(this.Res2Str("heating_prop_max"), string.Format("{0}%", controller.recent_data[193]), "%", 393, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);


        }


		private void btnSetupHeatingmin_Click(object sender, RoutedEventArgs e)
        {

            this.SetupControllerValue(this.Res2Str("heating_prop_min"), string.Format("{0}%", controller.recent_data[194]), "%", 394, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);


        }


		private void btnSetupHumimax_Click(object sender, RoutedEventArgs e)
        {

            this.SetupControllerValue(this.Res2Str("humi_prop_max"), string.Format("{0}%", controller.recent_data[195]), "%", 395, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);


        }


		private void btnSetupHumimin_Click(object sender, RoutedEventArgs e)
        {

            this.SetupControllerValue(this.Res2Str("humi_prop_min"), string.Format("{0}%", controller.recent_data[196]), "%", 396, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);


        }

		/// <summary>
		/// ::imgPower_MouseUp
		/// Control Power
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// The handler reads controller.recent_data, so without a controller it shows an error
			// and sends nothing.
			if (this.controller == null)
			{
				MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// Passes the cached power register 248 (recent_data[48]) and mask 1, the bit
			// btnSchedule_Click treats as running, to SetupChangePowerValue.
			this.SetupChangePowerValue(248, (ushort)this.controller.recent_data[48], 1);
		}

        /// <summary>
        /// Loads the weekly schedule from the cached registers into ScheduleWndForHVAC and
        /// remembers the loaded values. After OK it writes only the registers whose value changed,
        /// and refuses while the unit runs.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC pWnd = new ScheduleWndForHVAC();

            bool bChanged = false;
            // oldData[0] is the schedule-use flag (366), and oldData[1] to [7] are the day enables
            // from Sunday to Saturday (289 to 295).
            bool[] oldData = new bool[8];
            // Indices 0 to 6 run from Sunday to Saturday. Start times come from 275 to 281 and end
            // times from 282 to 288.
            int[] oldStartTime = new int[7];
            int[] oldEndTime = new int[7];

            // recent_data[166] is the cached 366, and only a positive value counts as enabled.
            if (this.controller.recent_data[166] > 0)
            {
                pWnd.chkUseSchedule.IsChecked = true;
                oldData[0] = true;
            }

            if (this.controller.recent_data[89] > 0)
            {
                pWnd.chkSundayUse.IsChecked = true;
                oldData[1] = true;
            }

            // The raw register value becomes the combo box index directly, so a cached 8 selects
            // the ninth entry. The write-back sends the selected index unchanged.
            pWnd.cmbSundayStartTime.SelectedIndex = this.controller.recent_data[75];
            pWnd.cmbSundayEndTime.SelectedIndex = this.controller.recent_data[82];
            // The old value is read back from SelectedIndex rather than recent_data, so the later
            // comparison is against what the combo box actually showed.
            oldStartTime[0] = pWnd.cmbSundayStartTime.SelectedIndex;
            oldEndTime[0] = pWnd.cmbSundayEndTime.SelectedIndex;

            if (this.controller.recent_data[90] > 0)
            {
                pWnd.chkMondayUse.IsChecked = true;
                oldData[2] = true;
            }

            pWnd.cmbMondayStartTime.SelectedIndex = this.controller.recent_data[76];
            pWnd.cmbMondayEndTime.SelectedIndex = this.controller.recent_data[83];
            oldStartTime[1] = pWnd.cmbMondayStartTime.SelectedIndex;
            oldEndTime[1] = pWnd.cmbMondayEndTime.SelectedIndex;

            if (this.controller.recent_data[91] > 0)
            {
                pWnd.chkTuesdayUse.IsChecked = true;
                oldData[3] = true;
            }

            pWnd.cmbTuesdayStartTime.SelectedIndex = this.controller.recent_data[77];
            pWnd.cmbTuesdayEndTime.SelectedIndex = this.controller.recent_data[84];
            oldStartTime[2] = pWnd.cmbTuesdayStartTime.SelectedIndex;
            oldEndTime[2] = pWnd.cmbTuesdayEndTime.SelectedIndex;

            if (this.controller.recent_data[92] > 0)
            {
                pWnd.chkWednsdayUse.IsChecked = true;
                oldData[4] = true;
            }

            pWnd.cmbWednsdayStartTime.SelectedIndex = this.controller.recent_data[78];
            pWnd.cmbWednsdayEndTime.SelectedIndex = this.controller.recent_data[85];
            oldStartTime[3] = pWnd.cmbWednsdayStartTime.SelectedIndex;
            oldEndTime[3] = pWnd.cmbWednsdayEndTime.SelectedIndex;

            if (this.controller.recent_data[93] > 0)
            {
                pWnd.chkThursdayUse.IsChecked = true;
                oldData[5] = true;
            }

            pWnd.cmbThursdayStartTime.SelectedIndex = this.controller.recent_data[79];
            pWnd.cmbThursdayEndTime.SelectedIndex = this.controller.recent_data[86];
            oldStartTime[4] = pWnd.cmbThursdayStartTime.SelectedIndex;
            oldEndTime[4] = pWnd.cmbThursdayEndTime.SelectedIndex;

            if (this.controller.recent_data[94] > 0)
            {
                pWnd.chkFridayUse.IsChecked = true;
                oldData[6] = true;
            }

            pWnd.cmbFridayStartTime.SelectedIndex = this.controller.recent_data[80];
            pWnd.cmbFridayEndTime.SelectedIndex = this.controller.recent_data[87];
            oldStartTime[5] = pWnd.cmbFridayStartTime.SelectedIndex;
            oldEndTime[5] = pWnd.cmbFridayEndTime.SelectedIndex;

            if (this.controller.recent_data[95] > 0)
            {
                pWnd.chkSaturdayUse.IsChecked = true;
                oldData[7] = true;
            }

            pWnd.cmbSaturdayStartTime.SelectedIndex = this.controller.recent_data[81];
            pWnd.cmbSaturdayEndTime.SelectedIndex = this.controller.recent_data[88];
            oldStartTime[6] = pWnd.cmbSaturdayStartTime.SelectedIndex;
            oldEndTime[6] = pWnd.cmbSaturdayEndTime.SelectedIndex;

            // ShowDialog returns a nullable bool, and only true proceeds.
            if (pWnd.ShowDialog().Value)
            {
				// The run check comes after the dialog closes, so edits made while bit 0x01 of
				// register 248 is set are dropped with a message.
				int controllerPower = this.controller.recent_data[48];
				bool bRun = ((((ushort)controllerPower) & 0x01) > 0);
				if (bRun)
				{
					MessageBox.Show(this.Res2Str("cant_change_on_running"));
					return;
				}

				// data is reused for every register, and each branch assigns it before sending.
				ushort data = 0;
                ushort address = 366;
                string msg = this.Res2Str("changed_schedule");

                // The use-schedule flag (366) is always sent with msg. Setting bChanged here sends
                // every later change through SetValueForController without msg.
                if (oldData[0] != pWnd.chkUseSchedule.IsChecked.Value)
                {
					this.SetValueForController(address, pWnd.chkUseSchedule.IsChecked.Value ? 1 : 0, msg);
					bChanged = true;
                }

                // Start times 275 to 281 are compared and written in day order, Sunday to
                // Saturday.
                address = 275;
                if (oldStartTime[0] != pWnd.cmbSundayStartTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbSundayStartTime.SelectedIndex;
                    // Only the first changed field goes through SetValueForController with msg;
                    // all later ones use SetValueForController without msg. bChanged keeps that
                    // order, so keep it set after each write.
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 276;
                if (oldStartTime[1] != pWnd.cmbMondayStartTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbMondayStartTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 277;
                if (oldStartTime[2] != pWnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbTuesdayStartTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 278;
                if (oldStartTime[3] != pWnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbWednsdayStartTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 279;
                if (oldStartTime[4] != pWnd.cmbThursdayStartTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbThursdayStartTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 280;
                if (oldStartTime[5] != pWnd.cmbFridayStartTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbFridayStartTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 281;
                if (oldStartTime[6] != pWnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbSaturdayStartTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                // End times 282 to 288 are compared against oldEndTime in the same day order.
                address = 282;
                if (oldEndTime[0] != pWnd.cmbSundayEndTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbSundayEndTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 283;
                if (oldEndTime[1] != pWnd.cmbMondayEndTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbMondayEndTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 284;
                if (oldEndTime[2] != pWnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbTuesdayEndTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 285;
                if (oldEndTime[3] != pWnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbWednsdayEndTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 286;
                if (oldEndTime[4] != pWnd.cmbThursdayEndTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbThursdayEndTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 287;
                if (oldEndTime[5] != pWnd.cmbFridayEndTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbFridayEndTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 288;
                if (oldEndTime[6] != pWnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    data = (ushort)pWnd.cmbSaturdayEndTime.SelectedIndex;
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                // Day enables 289 to 295 write 1 for checked and 0 for unchecked.
                address = 289;
                if (oldData[1] != pWnd.chkSundayUse.IsChecked.Value)
                {
                    data = (ushort)(pWnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 290;
                if (oldData[2] != pWnd.chkMondayUse.IsChecked.Value)
                {
                    data = (ushort)(pWnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 291;
                if (oldData[3] != pWnd.chkTuesdayUse.IsChecked.Value)
                {
                    data = (ushort)(pWnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 292;
                if (oldData[4] != pWnd.chkWednsdayUse.IsChecked.Value)
                {
                    data = (ushort)(pWnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 293;
                if (oldData[5] != pWnd.chkThursdayUse.IsChecked.Value)
                {
                    data = (ushort)(pWnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 294;
                if (oldData[6] != pWnd.chkFridayUse.IsChecked.Value)
                {
                    data = (ushort)(pWnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                    bChanged = true;
                }

                address = 295;
                // Saturday's enable is the last register checked, so bChanged is not updated after
                // it.
                if (oldData[7] != pWnd.chkSaturdayUse.IsChecked.Value)
                {
                    data = (ushort)(pWnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
						this.SetValueForController(address, data);
                    else
						this.SetValueForController(address, data, msg);
                }
            }
        }
        #endregion

        /// <summary>
        /// ::InitializeUI
        /// UI를 초기화 함
        /// </summary>
        public override void InitializeUI()
		{
			// Returns the panel to its no-data state. The mode borders are set off through the
			// same queued style path UpdateUI uses, and the power image gets 0 with mask 0.
			this.SetHVACState(this.bdCooing, false);
			this.SetHVACState(this.bdHeating, false);
			this.SetHVACState(this.bdHumid, false);
			this.SetHVACState(this.bdDehumid, false);
			this.SetImagePowerButton(this.imgPower, 0, 0);
			this.ShowControl(this.txtHaronStop, false);
			this.ShowControl(this.txtRemoteStop, false);

			// Setpoint and reading texts are blanked rather than set to zero, so an empty field
			// means no data.
			this.UpdateTextBlock(this.txtSetupTemper, "");
			this.UpdateTextBlock(this.txtSetupHumid, "");
			this.UpdateTextBlock(this.txtSetupCoolingDeviation, "");
			this.UpdateTextBlock(this.txtSetupHeatingDeviation, "");
			this.UpdateTextBlock(this.txtSetupHumidifyDeviation, "");
			this.UpdateTextBlock(this.txtSetupDehumidifyDeviation, "");

			this.UpdateTextBlock(this.curTemper, "");
			this.UpdateTextBlock(this.curHumid, "");
			this.UpdateTextBlock(this.curOutdoorTemper, "");
			this.UpdateTextBlock(this.curOutdoorHumi, "");
			this.UpdateTextBlock(this.curExhaustTemper, "");
			this.UpdateTextBlock(this.curExhaustHumi, "");
			this.UpdateTextBlock(this.curMixedTemper, "");
			this.UpdateTextBlock(this.curMixedHumi, "");

			// Every output LED gets a zero byte, so each mask tests off whatever its value.
			this.SetLEDForSystem(0x00, 0x01, this.imgOutputSupplyFan);
			this.SetLEDForSystem(0x00, 0x02, this.imgOutputReturnFan);
			this.SetLEDForSystem(0x00, 0x04, this.imgOutputSol1);
			this.SetLEDForSystem(0x00, 0x08, this.imgOutputComp1);
			this.SetLEDForSystem(0x00, 0x10, this.imgOutputSol2);
			this.SetLEDForSystem(0x00, 0x20, this.imgOutputComp2);
			this.SetLEDForSystem(0x00, 0x04, this.imgOutputHeater1);
			this.SetLEDForSystem(0x00, 0x08, this.imgOutputHeater2);
			this.SetLEDForSystem(0x00, 0x10, this.imgOutputHeater3);
			this.SetLEDForSystem(0x00, 0x20, this.imgOutputHeater4);
			this.SetLEDForSystem(0x00, 0x40, this.imgOutputHeater5);
			this.SetLEDForSystem(0x00, 0x80, this.imgOutputHumi1);
			this.SetLEDForSystem(0x00, 0x01, this.imgOutputHumi2);
			this.SetLEDForSystem(0x00, 0x02, this.imgOutputVariable);
			this.SetLEDForSystem(0x00, 0x04, this.imgOutputWaterSupply);

			// Warning LEDs are cleared the same way, with a zero byte for every mask.
			this.SetLEDForWarning(0x00, 0x01, this.imgWarnSupplyFan);
			this.SetLEDForWarning(0x00, 0x02, this.imgWarnReturnFan);
			this.SetLEDForWarning(0x00, 0x10, this.imgWarnAI1Sensor);
			this.SetLEDForWarning(0x00, 0x20, this.imgWarnAI2Sensor);
			this.SetLEDForWarning(0x00, 0x40, this.imgWarnAI3Sensor);
			this.SetLEDForWarning(0x00, 0x80, this.imgWarnAI4Sensor);
			this.SetLEDForWarning(0x00, 0x01, this.imgWarnTemperSensor);
			this.SetLEDForWarning(0x00, 0x02, this.imgWarnHumiSensor);
			this.SetLEDForWarning(0x00, 0x04, this.imgWarnComp1);
			this.SetLEDForWarning(0x00, 0x08, this.imgWarnComp2);
			this.SetLEDForWarning(0x00, 0x10, this.imgWarnComp3);
			this.SetLEDForWarning(0x00, 0x20, this.imgWarnComp4);
			this.SetLEDForWarning(0x00, 0x40, this.imgWarnHeater);
			this.SetLEDForWarning(0x00, 0x80, this.imgWarnHumidifier);
			this.SetLEDForWarning(0x00, 0x01, this.imgWarnWaterLeak);
			this.SetLEDForWarning(0x00, 0x02, this.imgWarnWaterLevelBarConnect);
			this.SetLEDForWarning(0x00, 0x04, this.imgWarnLowWaterLevel);
			this.SetLEDForWarning(0x00, 0x08, this.imgWarnLowTemper);
			this.SetLEDForWarning(0x00, 0x10, this.imgWarnHighTemper);
			this.SetLEDForWarning(0x00, 0x20, this.imgWarnLowHumi);
			this.SetLEDForWarning(0x00, 0x40, this.imgWarnHighHumi);
			this.SetLEDForWarning(0x00, 0x80, this.imgWarnWaterSupply);
			this.SetLEDForWarning(0x00, 0x01, this.imgWarnDifferentailPressure);
			this.SetLEDForWarning(0x00, 0x04, this.imgWarnOutdoorTemperSensor);
			this.SetLEDForWarning(0x00, 0x08, this.imgWarnOutdoorHumiSensor);
			this.SetLEDForWarning(0x00, 0x10, this.imgWarnExhaustTemperSensor);
			this.SetLEDForWarning(0x00, 0x20, this.imgWarnExhaustHumiSensor);
			this.SetLEDForWarning(0x00, 0x40, this.imgWarnMixedTemperSensor);
			this.SetLEDForWarning(0x00, 0x80, this.imgWarnMixedHumiSensor);

			// Analog output and input texts are blanked, as are the step counts and run hours
			// below.
			this.UpdateTextBlock(this.txtAO1, "");
			this.UpdateTextBlock(this.txtAO2, "");
			this.UpdateTextBlock(this.txtAO3, "");
			this.UpdateTextBlock(this.txtAO4, "");
            this.UpdateTextBlock(this.txtAO5, "");
            this.UpdateTextBlock(this.txtAO6, "");
            this.UpdateTextBlock(this.txtAO7, "");
            this.UpdateTextBlock(this.txtAO8, "");
            this.UpdateTextBlock(this.txtAI1, "");
            this.UpdateTextBlock(this.txtAI2, "");
            this.UpdateTextBlock(this.txtAI3, "");
            this.UpdateTextBlock(this.txtAI4, "");

			this.UpdateTextBlock(this.txtDehumiStep, "");
			this.UpdateTextBlock(this.txtCoolingStep, "");
			this.UpdateTextBlock(this.txtHeatingStep, "");
			this.UpdateTextBlock(this.txtHumiStep, "");

			this.UpdateTextBlock(this.txtComp1AccumTime, "");
			this.UpdateTextBlock(this.txtComp2AccumTime, "");
			this.UpdateTextBlock(this.txtHumi1AccumTime, "");
			this.UpdateTextBlock(this.txtHumi2AccumTime, "");
			this.UpdateTextBlock(this.txtHeating1AccumTime, "");
			this.UpdateTextBlock(this.txtHeating2AccumTime, "");
			this.UpdateTextBlock(this.txtHeating3AccumTime, "");
			this.UpdateTextBlock(this.txtHeating4AccumTime, "");
			this.UpdateTextBlock(this.txtHeating5AccumTime, "");

			// Restores the default animation from Init: full step counts and every index from 0 to
			// 5 on.
			this.ani.SetCoolingStep(2);
			this.ani.SetHeatingStep(5);
			this.ani.SetHumiStep(2);

			for (int i = 0; i < 6; i++)
			{
				this.ani.OperatingCoolingStep(i, true);
				this.ani.OperatingHeatingStep(i, true);
				this.ani.OperatingHumiStep(i, true);
			}
		}

		/// <summary>
		/// Runs every second on the UI thread. A set flag flips its text between Visible and
		/// Hidden, and a cleared flag forces Hidden. Hidden keeps the text's layout space, so
		/// blinking does not shift neighbouring elements.
		/// </summary>
		void stopFlickerTimer_Tick(object sender, EventArgs e)
		{
			if (bHaronStop)
			{
				// With bHaronStop set and the text visible, three ticks one second apart give
				// hidden, visible and hidden.
				if (txtHaronStop.Visibility == Visibility.Visible) txtHaronStop.Visibility = Visibility.Hidden;
				else txtHaronStop.Visibility = Visibility.Visible;
			}
			else
			{
				txtHaronStop.Visibility = Visibility.Hidden;
			}

			if (bRemoteStop)
			{
				if (txtRemoteStop.Visibility == Visibility.Visible) txtRemoteStop.Visibility = Visibility.Hidden;
				else txtRemoteStop.Visibility = Visibility.Visible;
			}
			else
			{
				txtRemoteStop.Visibility = Visibility.Hidden;
			}
		}

        #region Sub/Private Functions
        /// <summary>
        /// Delegate types used to post the row-height and style calls onto the element's
        /// dispatcher.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
		private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

		private delegate void ShowGridDelegate(RowDefinition control, bool b);
		/// <summary>
		/// Sets a grid row to 45 units or 0. Off the UI thread it posts itself to the row's
		/// dispatcher, where CheckAccess then succeeds and the first branch runs.
		/// </summary>
		private void ShowGrid(RowDefinition control, bool b)
		{
			if (control.CheckAccess())
			{
				if (b) control.Height = new GridLength(45);
				else control.Height = new GridLength(0);
			}
			else
			{
				// BeginInvoke returns at once, so the height changes on a later dispatcher pass,
				// after the calling UpdateUI has finished.
				control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
			}
		}
		#endregion
	}
}
