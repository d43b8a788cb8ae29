/*
 * Displays the live state and stored settings of one compressor cooling controller and sends
 * setting changes back to it. UpdateUI takes each received byte buffer and turns address-based
 * fields into output and alarm LEDs, machine animations and formatted text. The click handlers
 * read current values and neighbouring limits from controller.recent_data, then pass an address, a
 * scale factor and an allowed range to inherited setup helpers. UpdateUI fills mControlType and
 * mScrewType early in each pass, and later steps of the same pass depend on them, so the order of
 * its sections matters. The defrost schedule dialog receives live times from UpdateUI while it is
 * open and sends edits back through ChangeDefrostTime.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Util;
using XControls;
using XLanguage;
using XProtocol.SetupWindows;
using ListValueItems = XProtocol.SetupWindows.ListValueItems;

namespace XProtocol.DetailView
{
	public partial class DV_SCCoolerBitzer1cyclesPremiumCyvitixV330 : BaseDetailView
    {
		/// <summary>
		/// Control mode decoded from address 263. The members sit one above the wire codes (wire 0
		/// is PRESSURE, 1 is TEMPERATURE, 2 is TEMP_PRESS), so UpdateUI maps each code with
		/// explicit branches and never casts the raw number to this enum.
		/// </summary>
		private enum CONTROL_TYPE : byte
		{
			/// <summary>
			/// Starting value of mControlType, kept until UpdateUI reads a wire code of 0, 1 or 2
			/// at address 263.
			/// </summary>
			NONE = 0,
			PRESSURE,
			TEMPERATURE,
			TEMP_PRESS
		}

		/// <summary>
		/// Screw model decoded from address 272. As with CONTROL_TYPE the members are one above the
		/// wire codes (0 maps to CSH, 3 to the last member), and NONE is assigned for any code
		/// above 3.
		/// </summary>
		private enum SCREW_MODEL : byte
		{
			NONE = 0,
			CSH,
			HS64,
			HS74,
			HANBELL
		}

		/// <summary>
		/// Title for the DI1 alarm-delay dialog. UpdateUI sets it only when address 271 reads 0
		/// (fan alarm text) or 1 (pump alarm text), so it stays null until the first such buffer
		/// arrives; btnSetupWarnAirblow_Click passes it as the dialog title.
		/// </summary>
		private string di1AlarmName;

		/// <summary>
		/// Set by btnSetupDefrostSchedule_Click just before ShowDialog and reset to null after the
		/// dialog closes. UpdateUI treats a non-null value as the sign that the chart must receive
		/// the current time and the ten defrost times from each buffer.
		/// </summary>
		private ScheduleChartWnd defrostScheduleWnd = null;

		/// <summary>
		/// Control mode from the latest buffer. The stop-type text at address 399 reads this field
		/// later in the same UpdateUI pass, so it must be assigned first.
		/// </summary>
		private CONTROL_TYPE mControlType = CONTROL_TYPE.NONE;
		/// <summary>
		/// Screw model from the latest buffer. The output labels, setpoint titles and stage names
		/// later in UpdateUI depend on it, so the screw-type block must run before them.
		/// </summary>
		private SCREW_MODEL mScrewType = SCREW_MODEL.NONE;


        /// <summary>
        /// Designer-style constructor that does not assign controller; only the second constructor
        /// connects the view to a device.
        /// </summary>
        public DV_SCCoolerBitzer1cyclesPremiumCyvitixV330()
		{
			// InitializeComponent builds the named XAML elements, so it must run before anything
			// touches them.
			this.InitializeComponent();
			this.Init();
		}


		/// <summary>
		/// 이 단말에 대한 디테일 화면 초기화
		/// </summary>
		public DV_SCCoolerBitzer1cyclesPremiumCyvitixV330( Controller ctrl, string controllerName)
		{
			// The named elements must exist before txtDetailController is written, and controller
			// is assigned before Init so that any later setup step can reach the device.
			this.InitializeComponent();
			this.controller = ctrl;
			// The caller supplies the display name, which is shown as given; the controller's own
			// Name is used only by the defrost schedule window.
			UpdateTextBlock(txtDetailController, controllerName);
			this.Init();
		}



		#region handler
        // 동기화 방식으로 UI에 값 변경.
        public void ShowUI(System.Windows.UIElement el, bool b)
        {
            // Complete Invoke Control Status Changed
            if (el.CheckAccess())
            {
                // CheckAccess is true only on the element's dispatcher thread, where the
                // visibility is set directly; Collapsed also removes the element from layout. Any
                // other thread goes to the else branch, which queues this same method with
                // BeginInvoke, and the queued call then passes the check on the UI thread.
                // BeginInvoke returns at once, so the change may land after the caller has moved
                // on.
                if (b)
                    el.Visibility = System.Windows.Visibility.Visible;
                else
                    el.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), new object[] { el, b });
        }

        /// <summary>
        /// Signature matching ShowUI, so BeginInvoke can re-enter it with the same two arguments
        /// packed in an object array.
        /// </summary>
        private delegate void ShowUIDelegate(System.Windows.UIElement el, bool b);

        /// <summary>
        /// Shows or hides a grid row by setting its height to 45 or to 0 instead of toggling
        /// visibility. UpdateUI uses it for the sensor reading rows (LP, HP, OP, Temp, Discharge,
        /// Oil, MP), so a sensor marked unused takes no vertical space.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            // Same thread rule as ShowUI: direct change on the owning thread, otherwise the call
            // is queued to that dispatcher.
            if (control.CheckAccess())
            {
                // A fixed height of 45 applies to every row this method shows; a row whose XAML
                // height differs will change size after its first show.
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                // The queued call runs this method again on the UI thread with the same row and
                // flag, where CheckAccess then succeeds.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), new object[] { control, b });
            }
        }

        /// <summary>
        /// Delegate type needed by BeginInvoke for the re-entrant ShowGrid call.
        /// </summary>
        private delegate void ShowGridDelegate(RowDefinition control, bool b);
		#endregion


        /// <summary>
        /// Empty, but both constructors call it after InitializeComponent, so it is the place for
        /// any one-time setup that needs the named elements.
        /// </summary>
        private void Init()
        {
        }


		/// <summary>
		/// 제어기의 데이터 수신과 함께 상태 값을 갱신한다.
		/// </summary>
		/// <param name="data">제어기로 부터 수신된 데이터</param>
		public override void UpdateUI(byte[] data)
        {
			// A null or empty buffer returns before any element is touched, so the screen keeps
			// whatever the last valid buffer drew.
			if (data == null) return;
			if (data.Length == 0) return;

			// Scratch variables reused by every section: tmp holds signed fields that are scaled
			// or can carry negative sentinels, convUTmp holds unsigned counts, codes and times,
			// and strTmp holds the text about to be written.
			short tmp;
			ushort convUTmp;
			string strTmp = string.Empty;
            // Read once at the start because the setpoint units for addresses 258 to 262 and the
            // mode block that sets mControlType both depend on it. 0 means pressure, 1
            // temperature, 2 both, as decoded below.
            ushort control_method = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 263); // 제어방식
            // Read early because the economizer text at address 254 needs it before the
            // screw-model block further down assigns mScrewType; code 3 switches percentage labels
            // from the 50/75 set to the 33/66 set.
            ushort screw_type = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);     // 스크류 종류.
            // Byte offset in data for a given address, used where single bits are tested instead
            // of whole values.
            int pos;
			/*
			* 수신된 데이터로부터 현재 상태에 대한 UI를 갱신
			*/

			#region 출력

			// 출력 LED - Revision Added
			pos = CalAddress.mGetConverterAddressPos(207);
			// mGetConverterAddressPos turns address 207 into a byte offset, and the byte at pos+1
			// carries eight output bits. Each call passes that byte and one mask to
			// SetLEDForSystem for one image, so a byte of 0x05 matches the masks 0x1 (fan) and 0x4
			// (main compressor) and no others.
			this.SetLEDForSystem(data[pos + 1], 0x1, imgOutputFan);
			this.SetLEDForSystem(data[pos + 1], 0x2, imgOutputSV);
			this.SetLEDForSystem(data[pos + 1], 0x4, imgOutputCMain);
			this.SetLEDForSystem(data[pos + 1], 0x8, imgOutputCY);					// 압축기Y
			this.SetLEDForSystem(data[pos + 1], 0x10, imgOutputCD);					// 압축기D
			this.SetLEDForSystem(data[pos + 1], 0x20, imgOutput1);
			this.SetLEDForSystem(data[pos + 1], 0x40, imgOutput2);
			this.SetLEDForSystem(data[pos + 1], 0x80, imgOutput3);

			// Address 208 carries the next seven outputs in the byte at pos+1, from 0x1 to 0x40;
			// no image reads mask 0x80 here.
			pos = CalAddress.mGetConverterAddressPos(208);
			this.SetLEDForSystem(data[pos + 1], 0x1, imgOutput4);
			this.SetLEDForSystem(data[pos + 1], 0x2, imgOutputEconomizer);			// Economizer
			this.SetLEDForSystem(data[pos + 1], 0x4, imgOutputInjection);			// Injection
			this.SetLEDForSystem(data[pos + 1], 0x8, imgOutputBypass);			// Bypass
			this.SetLEDForSystem(data[pos + 1], 0x10, imgOutputOilFan);			// Oil Fan

			// Bits 0x20 and 0x40 drive the OBCT and defrost output images; the defrost output's
			// caption is relabelled by the operation-mode block at address 400.
			this.SetLEDForSystem(data[pos + 1], 0x20, imgOutputOBCT);			// 次이동冷却제어출력
			this.SetLEDForSystem(data[pos + 1], 0x40, imgOutputDefrost);         // 除상제어출력

			// Address 209 carries the four condenser fan outputs in its low four bits.
			pos = CalAddress.mGetConverterAddressPos(209);
			this.SetLEDForSystem(data[pos + 1], 0x1, imgOutputCF1);
			this.SetLEDForSystem(data[pos + 1], 0x2, imgOutputCF2);
			this.SetLEDForSystem(data[pos + 1], 0x4, imgOutputCF3);
			this.SetLEDForSystem(data[pos + 1], 0x8, imgOutputCF4);
            #endregion

            #region 冷却 상태 표시
            // 冷却
            if ((data[20] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);          // A/C 
            else
                UpdateAnimation(ani, "Defrost", false);          // A/C


            // The animation sections test fixed offsets 18, 20 and 22 of data directly instead of
            // going through mGetConverterAddressPos. Each named storyboard in ani is switched on
            // or off from one bit, so the animation follows the bit on every buffer.
            if ((data[18] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);          // 風扇
            else
                UpdateAnimation(ani, "Evaporator", false);          // 風扇

            // Bit 0x02 of data[18] drives the solenoid valve animation alone.
            if ((data[18] & 0x02) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);          // 泄漏
            else
                UpdateAnimation(ani, "SolenoidValve", false);          // 泄漏

            // 重요!!!  Renewal 2016/01/14 - 冷却 여부 관련 추가!!
            if ((data[18] & 0x04) > 0 || (data[18] & 0x08) > 0 || (data[18] & 0x10) > 0) //圧縮기 主
            {
                // Compressor and pipe animations run together and start when any one of the three
                // bits 0x04, 0x08 or 0x10 of data[18] is set, so a value of 0x08 alone is enough
                // to start both.
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Pipe", false);
            }

            // The four tests are the same as (data[22] & 0x0F) > 0: any of the low four bits
            // starts the condenser animation, for example 0x02 with one fan bit.
            if ((data[22] & 0x01) > 0 || (data[22] & 0x02) > 0 || (data[22] & 0x04) > 0 || (data[22] & 0x08) > 0) // 凝縮器
            {
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Condensor", false);
            }
            #endregion

            #region 출력 現상태
            // Analog outputs are shown as whole percent without scaling, so a raw 75 becomes
            // "75%"; the signed read allows a negative number to show with a minus sign.
            tmp = CalAddress.mGetConverterAddrToInt16(data, 213);
            strTmp = String.Format("{0}%", tmp);
			this.UpdateTextBlock(txtAO1, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 214);
            strTmp = String.Format("{0}%", tmp);
			this.UpdateTextBlock(txtAO2, strTmp);
			#endregion

			#region Control - 현在選擇 값
			// Live pressures are signed tenths of a bar: a raw 35 gives "3.5bar" and a raw -5
			// gives "-0.5bar" because the value is read as a short before scaling.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 217);
            strTmp = String.Format("{0:F1}bar", (double)tmp * 0.1);
			this.UpdateTextBlock(curLP, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 218);
            strTmp = String.Format("{0:F1}bar", (double)tmp * 0.1);
			this.UpdateTextBlock(curHP, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 222);
            strTmp = String.Format("{0:F1}bar", (double)tmp * 0.1);
			this.UpdateTextBlock(curOP, strTmp);

            // Live temperatures use the same tenth scaling, so a raw -123 is shown as "-12.3℃".
            tmp = CalAddress.mGetConverterAddrToInt16(data, 223);
			strTmp = String.Format("{0:F1}℃", (double)tmp * 0.1);
			this.UpdateTextBlock(curTemp, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 224);
			strTmp = String.Format("{0:F1}℃", (double)tmp * 0.1);
			this.UpdateTextBlock(curDischarge, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 225);
			strTmp = String.Format("{0:F1}℃", (double)tmp * 0.1);
			this.UpdateTextBlock(curOil, strTmp);

			// The MP reading row is shown and filled only when address 318 is 1. When it is 0 the
			// row is hidden and curMP keeps its older text, which cannot be seen while the row
			// height is 0. Address 318 is checked again in the settings section with the same row
			// outcome.
			if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 318) == 1)  // 센서우선순위(0=LP,1=MP)
			{
				ShowGrid(this.rdMP, true);
				tmp = CalAddress.mGetConverterAddrToInt16(data, 226);
				strTmp = String.Format("{0:F1}bar", (double)tmp * 0.1);
				this.UpdateTextBlock(curMP, strTmp);
			}
			else
			{
				ShowGrid(this.rdMP, false);
			} 
			#endregion

			#region 남은 時間
			// Defrost time left is built in two steps: minutes first, then seconds appended after
			// a space. For a raw 12 and 5 the text becomes "12" plus the minute word, a space,
			// then "5" plus the second word.
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
            strTmp = String.Format("{0}{1}", convUTmp, Res2Str("minute"));
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 231);
			strTmp = String.Format("{0} {1}{2}", strTmp, convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtDefrostRemainTime, strTmp);

			// The defrost cycle countdown uses the same two-step pattern with hours from address
			// 232 and minutes from 233.
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 232);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("hours"));
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 233);
			strTmp = String.Format("{0} {1}{2}", strTmp, convUTmp, Res2Str("minute"));
			this.UpdateTextBlock(txtDefrostCycleRemainTime, strTmp);

            // Addresses 234 to 241 are single-number countdowns in seconds read with the plain
            // unsigned reader, each written to its own text block with the second word appended.
            convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 234);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtStartRemainTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 235);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txt1StepRemainTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 236);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txt2StepRemainTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 237);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txt3StepRemainTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 238);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txt4StepRemainTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 239);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtRestartRemainTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 240);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtStopDelayRemainTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 241);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtPowerReturnRemainTime, strTmp);
			#endregion

			#region 경고
			// Address 242 drives only the remote-operation image, from bit 0x01 of its pos+1 byte.
			pos = CalAddress.mGetConverterAddressPos(242);
			this.SetLEDForWarning(data[pos+1], 0x01, this.imgSystemRemote);

			// Address 244 holds three control bits: 0x01 power, 0x02 forced defrost, 0x04 cooling
			// use. The power and forced-defrost click handlers write back to address 244 with the
			// same masks, so each image and its click work on one bit.
			pos = CalAddress.mGetConverterAddressPos(244);
			this.SetImagePowerButton(this.imgPower, data[pos + 1], 0x01);
			this.SetImageDefrostButton(this.imgForcedDefrost, data[pos + 1], 0x02);		// 除霜상태 표시 강제除霜으로 변경
			this.SetLEDForSystem(data[pos + 1], 0x4, this.imgSystemCooling);		// 「운전」의 의미가 아닌 冷却사용에 대한 진단

			// Address 245 is read as two bytes: pos+1 carries the eight alarms from airblow to oil
			// differential pressure, pos carries the next eight from reverse phase to pressure
			// differential. Each bit lights its warning image independently.
			pos = CalAddress.mGetConverterAddressPos(245);
			this.SetLEDForWarning(data[pos+1], 0x01, this.imgWarnAirblow);		// 送風 警報
			this.SetLEDForWarning(data[pos+1], 0x02, this.imgWarnComp);			// 圧縮기 警報
			this.SetLEDForWarning(data[pos+1], 0x04, this.imgWarnLPInput);		// LP 入力 警報
			this.SetLEDForWarning(data[pos+1], 0x08, this.imgWarnHPInput);		// HP 入力 警報
			this.SetLEDForWarning(data[pos+1], 0x10, this.imgWarnINT);			// 間引冷却入口 警報
			this.SetLEDForWarning(data[pos+1], 0x20, this.imgWarnOilFlow);		// 潤滑油 흐름량 警報
			this.SetLEDForWarning(data[pos+1], 0x40, this.imgWarnOilLevel);		// 潤滑油 水位 警報
			this.SetLEDForWarning(data[pos+1], 0x80, this.imgWarnOilDP);		// 潤滑油 差壓 警報

			this.SetLEDForWarning(data[pos], 0x01, this.imgWarnReverse);		// 逆相 警報
			this.SetLEDForWarning(data[pos], 0x02, this.imgWarnCF1);			// 凝縮器風扇 1 警報
			this.SetLEDForWarning(data[pos], 0x04, this.imgWarnCF2);			// 凝縮器風扇 2 警報
			this.SetLEDForWarning(data[pos], 0x08, this.imgWarnCF3);			// 凝縮器風扇 3 警報
			this.SetLEDForWarning(data[pos], 0x10, this.imgWarnCF4);			// 凝縮器風扇 4 警報
			this.SetLEDForWarning(data[pos], 0x20, this.imgWarnLPUnstable);		// LP 不安定 警報
			this.SetLEDForWarning(data[pos], 0x40, this.imgWarnHP);				// HP 警報
			this.SetLEDForWarning(data[pos], 0x80, this.imgWarnDP);				// 圧力 差壓 警報

			// Address 246 has the same two-byte layout: pos+1 holds the sensor fault alarms and
			// pos holds the process alarms, with 0x80 of pos driving the MVP image.
			pos = CalAddress.mGetConverterAddressPos(246);
			this.SetLEDForWarning(data[pos+1], 0x01, this.imgWarnLPSensor);		// LP 센서 警報
			this.SetLEDForWarning(data[pos+1], 0x02, this.imgWarnHPSensor);		// HP 센서 警報
			this.SetLEDForWarning(data[pos+1], 0x04, this.imgWarnOPSensor);		// 潤滑油圧力 센서 警報
			this.SetLEDForWarning(data[pos+1], 0x08, this.imgWarnControlSensor);// 間引冷却出口 센서 警報
			this.SetLEDForWarning(data[pos+1], 0x10, this.imgWarnDischargeSensor);// 排出 센서 警報
			this.SetLEDForWarning(data[pos+1], 0x20, this.imgWarnOilSensor);	// 潤滑油温度 센서 警報
			this.SetLEDForWarning(data[pos+1], 0x40, this.imgWarnLPorMPSensor);	// LP 또는 MP 센서 警報
			this.SetLEDForWarning(data[pos+1], 0x80, this.imgWarnHPOutdoor);		// HP 室外温度 센서 警報

			this.SetLEDForWarning(data[pos], 0x01, this.imgWarnDischargeHighTemp);	// 排出 高温 警報
			this.SetLEDForWarning(data[pos], 0x02, this.imgWarnOilFan);				// 潤滑油風扇 警報
			this.SetLEDForWarning(data[pos], 0x04, this.imgWarnLowTemp);			// 低圧 または 低温 警報
			this.SetLEDForWarning(data[pos], 0x08, this.imgWarnHighTemp);			// 高圧工程 高温/高温 警報
			this.SetLEDForWarning(data[pos], 0x10, this.imgWarnMP);					// MP 警報
			this.SetLEDForWarning(data[pos], 0x20, this.imgWarnWaterFlow);			// 水位 흐름量 警報
			this.SetLEDForWarning(data[pos], 0x40, this.imgWarnSuperCooling);		// 過冷却 警報
			this.SetLEDForWarning(data[pos], 0x80, this.imgWarnMVP);				// MVP ON
			
			#endregion

			#region 설정
			/*
			* 현재 설정의 값을 표시한다.
			*/

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 248);
            // In these delay settings a raw 0 means the function is off and is shown as the unused
            // word; any other value is a count of seconds, such as 30 giving "30" plus the second
            // word.
            if (convUTmp == 0) strTmp = Res2Str("unused");
            else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupPowerReturn, strTmp);

            convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (convUTmp == 0) strTmp = Res2Str("unused");
            else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupStopDelay, strTmp);

            convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 250);
            // Adding the number to the resource string gives the same text as the Format calls
            // above.
            if (convUTmp == 0) strTmp = Res2Str("unused");
            else strTmp = convUTmp + Res2Str("sec");
            this.UpdateTextBlock(txtSetupCompDelay, strTmp);

            convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (convUTmp == 0) strTmp = Res2Str("unused");
            else strTmp = convUTmp + Res2Str("sec");
            this.UpdateTextBlock(txtSetupCompRestart, strTmp);

            convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (convUTmp == 0) strTmp = Res2Str("unused");
            else strTmp = convUTmp + Res2Str("sec");
            this.UpdateTextBlock(txtSetupCondensorFanDelay, strTmp);

            // Address 254 mixes sentinels and minutes: -2 shows "100%", -1 shows "66%" when
            // screw_type is 3 and "75%" otherwise, 0 shows unused, and any other value is minutes,
            // so 15 becomes "15" plus the minute word. btnSetupECOOutput_Click offers the same -2,
            // -1 and 0 choices.
            tmp = CalAddress.mGetConverterAddrToInt16(data, 254);
            if (tmp == -2) strTmp = "100%";
            else if (tmp == -1)
            {
                // 運転 CYCLE 공개 - 19.8.13
                if (screw_type == 3) strTmp = "66%";
				else strTmp = "75%";
            }
            else if (tmp == 0) strTmp = Res2Str("unused");
            else strTmp = String.Format("{0}{1}", tmp, Res2Str("minute"));
            this.UpdateTextBlock(txtSetupECOOutput, strTmp);

            // The temperature setpoint appears twice, in the settings list and next to the live
            // reading, so both blocks get the same text.
            tmp = CalAddress.mGetConverterAddrToInt16(data, 255);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupTemp, strTmp);
			this.UpdateTextBlock(curSetupTemp, strTmp);

			// Temperature deviation uses the tenth scaling and needs no sentinel; its edit range
			// starts at 0.1.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 256);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupTempDev, strTmp);

			// The LP setpoint is likewise shown both in settings and beside the live LP value.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 257);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupLP, strTmp);
			this.UpdateTextBlock(curSetupLP, strTmp);

			// Setpoints 258 to 262 share one scaling and change unit with control_method: only 1
			// (temperature) gives ℃, every other code gives bar. With control_method 1 a raw 32
			// reads "3.2℃", with 0 or 2 it reads "3.2bar".
			tmp = CalAddress.mGetConverterAddrToInt16(data, 258);
			if (control_method == 1) strTmp = string.Format("{0:F1}℃", (double)tmp * 0.1);
			else strTmp = string.Format("{0:F1}bar", (double)tmp * 0.1);
			this.UpdateTextBlock(txtSetup50Run, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 259);
			if (control_method == 1) strTmp = string.Format("{0:F1}℃", (double)tmp * 0.1);
			else strTmp = string.Format("{0:F1}bar", (double)tmp * 0.1);
			this.UpdateTextBlock(txtSetup75Stop, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 260);
			if (control_method == 1) strTmp = string.Format("{0:F1}℃", (double)tmp * 0.1);
			else strTmp = string.Format("{0:F1}bar", (double)tmp * 0.1);
			this.UpdateTextBlock(txtSetup75Run, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 261);
			if (control_method == 1) strTmp = string.Format("{0:F1}℃", (double)tmp * 0.1);
			else strTmp = string.Format("{0:F1}bar", (double)tmp * 0.1);
			this.UpdateTextBlock(txtSetup100Stop, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 262);
			if (control_method == 1) strTmp = string.Format("{0:F1}℃", (double)tmp * 0.1);
			else strTmp = string.Format("{0:F1}bar", (double)tmp * 0.1);
			this.UpdateTextBlock(txtSetup100Run, strTmp);

            // Each control mode selects its label, the edit buttons that make sense for it and the
            // mControlType value. Pressure shows only the LP button, temperature only the
            // temperature button, and combined mode shows all three.
            if (control_method == 0)
            {
                strTmp = Res2Str("pressure");
                this.ShowControl(this.btnSetupTemp, false);
				this.ShowControl(this.btnSetupTempDev, false);
				this.ShowControl(this.btnSetupLP, true);
				mControlType = CONTROL_TYPE.PRESSURE;
			}
            else if (control_method == 1)
            {
                strTmp = Res2Str("temper");
                this.ShowControl(this.btnSetupTemp, true);
				this.ShowControl(this.btnSetupTempDev, false);
				this.ShowControl(this.btnSetupLP, false);
				mControlType = CONTROL_TYPE.TEMPERATURE;
			}
            else if (control_method == 2)
            {
                strTmp = Res2Str("temper_pressure");
                this.ShowControl(this.btnSetupTemp, true);
				this.ShowControl(this.btnSetupTempDev, true);
				this.ShowControl(this.btnSetupLP, true);
				mControlType = CONTROL_TYPE.TEMP_PRESS;
			}
			this.UpdateTextBlock(txtSetupControlType, strTmp);

            // Airblow mode: 0 manual, 1 automatic, anything else the literal "unknown", which is
            // not translated.
            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 264);
            if (convUTmp == 0) strTmp = Res2Str("manual");
            else if (convUTmp == 1) strTmp = Res2Str("auto");
            else strTmp = "unknown";
            this.UpdateTextBlock(txtSetupAirblowType, strTmp);

            // Condenser fan steps: 0 is unused, otherwise the number of steps followed by the step
            // word.
            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
            if (convUTmp == 0) strTmp = Res2Str("unused");
            else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("step"));
            this.UpdateTextBlock(txtSetupCondensorFanStep, strTmp);

            // Fan switching: 0 sequential, 1 by run time.
            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
            if (convUTmp == 0) strTmp = Res2Str("sequencial");
            else if (convUTmp == 1) strTmp = Res2Str("runtime");
            else strTmp = "unknown";
            this.UpdateTextBlock(txtSetupCondensorFanSwitching, strTmp);

            // The condenser fan HP setpoint is shown in settings and beside the live HP value.
            tmp = CalAddress.mGetConverterAddrToInt16(data, 267);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			UpdateTextBlock(txtSetupCondensorFanHP, strTmp);
			UpdateTextBlock(curSetupHP, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 268);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			UpdateTextBlock(txtSetupCondensorFanHPDev, strTmp);

			
			// LP and HP each take their value either from a pressure sensor (0) or from a record
			// (1). Address 269 is linked to address 318 by onPreSetup when it is changed from this
			// view.
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 269);
            if (convUTmp == 0) strTmp = Res2Str("pressure_sensor");
            else if (convUTmp == 1) strTmp = Res2Str("record");
            else strTmp = "unknown";
            this.UpdateTextBlock(txtSetupLPPressure, strTmp);

            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 270);
            if (convUTmp == 0) strTmp = Res2Str("pressure_sensor");
            else if (convUTmp == 1) strTmp = Res2Str("record");
            else strTmp = "unknown";
            this.UpdateTextBlock(txtSetupHPPressure, strTmp);

			// 種類設定
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);
            // Run type renames the DI1-related texts: 0 gives fan labels and the fan-alarm title,
            // 1 gives pump labels and the pump-alarm title. Any other code changes nothing, so
            // di1AlarmName keeps its previous value or stays null.
            if (convUTmp == 0)
            {
                this.UpdateTextBlock(txtSetupRunType, Res2Str("unit_cooler"));
                this.UpdateTextBlock(txtCPFanTitle, Res2Str("fan"));

                di1AlarmName = Res2Str("fan_alarm");
				this.UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
			}
            else if (convUTmp == 1)
            {
                this.UpdateTextBlock(txtSetupRunType, Res2Str("chiller"));
                this.UpdateTextBlock(txtCPFanTitle, Res2Str("pump"));

                di1AlarmName = Res2Str("pump_alarm");
				this.UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
            }

			// Maps screw code 0 to 3 to a label and to mScrewType; codes above 3 give "unknown"
			// and NONE, which takes the non-model-3 branches below.
			if (screw_type == 0)
			{
				strTmp = "CSH";
				this.mScrewType = SCREW_MODEL.CSH;
			}
			else if (screw_type == 1)
			{
				strTmp = "HS64";
				this.mScrewType = SCREW_MODEL.HS64;
			}
			else if (screw_type == 2)
			{
				strTmp = "HS74";
				this.mScrewType = SCREW_MODEL.HS74;
			}
			else if (screw_type == 3)
			{
				strTmp = Res2Str("hanbell");
				this.mScrewType = SCREW_MODEL.HANBELL;
			}
			else
			{
				strTmp = "unknown";
				this.mScrewType = SCREW_MODEL.NONE;
			}

			// Screw model 3 relabels the four step outputs as solenoid valves with 33/66/100%
			// stages and retitles the 50% and 75% setpoints to 33% and 66%. Every other model,
			// NONE included, gets the 25/50/75/100% labels.
			if (this.mScrewType == SCREW_MODEL.HANBELL)
			{
				this.UpdateTextBlock(this.txtOutput1, "SV1-NC");
				this.UpdateTextBlock(this.txtOutput2, "SV2-33%");
				this.UpdateTextBlock(this.txtOutput3, "SV3-66%");
				this.UpdateTextBlock(this.txtOutput4, "SV4-100%");

                this.UpdateTextBlock(this.txtSetup50or10Run, string.Format("33% {0}", Res2Str("run")));
                this.UpdateTextBlock(this.txtSetup75or50Stop, string.Format("66% {0}", Res2Str("run")));
                this.UpdateTextBlock(this.txtSetup75or50Run, string.Format("66% {0}", Res2Str("run")));

				this.UpdateTextBlock(this.btnSetup50RunTimeName, string.Format("33% {0}", Res2Str("run")));
			}
			else
			{
				this.UpdateTextBlock(this.txtOutput1, "CR1-25%");
				this.UpdateTextBlock(this.txtOutput2, "CR2-50%");
				this.UpdateTextBlock(this.txtOutput3, "CR3-75%");
				this.UpdateTextBlock(this.txtOutput4, "CR4-100%");

                this.UpdateTextBlock(this.txtSetup50or10Run, Res2Str("fifty_percent_run"));
                this.UpdateTextBlock(this.txtSetup75or50Stop, Res2Str("seventy_five_percent_stop"));
                this.UpdateTextBlock(this.txtSetup75or50Run, Res2Str("seventy_five_percent_run"));

				this.UpdateTextBlock(this.btnSetup50RunTimeName, Res2Str("fifty_percent_run"));
			}

            this.UpdateTextBlock(this.txtSetupScrewType, strTmp);

			
			// Address 243 is the current capacity stage, shown with literal Korean labels. The
			// stage names depend on mScrewType, which the block above has just set in this same
			// pass: stage 2 reads "기동단계" for model 3 and "25%단계" for the others.
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 243);
			if (this.mScrewType == SCREW_MODEL.HANBELL)
			{
				if (convUTmp == 0) strTmp = "정지단계";
				else if (convUTmp == 1) strTmp = "스타트단계";
				else if (convUTmp == 2) strTmp = "기동단계";
				else if (convUTmp == 3) strTmp = "33%단계";
				else if (convUTmp == 4) strTmp = "66%단계";
				else if (convUTmp == 5) strTmp = "100%단계";
			}
			else
			{
				if (convUTmp == 0) strTmp = "정지단계";
				else if (convUTmp == 1) strTmp = "스타트단계";
				else if (convUTmp == 2) strTmp = "25%단계";
				else if (convUTmp == 3) strTmp = "50%단계";
				else if (convUTmp == 4) strTmp = "75%단계";
				else if (convUTmp == 5) strTmp = "100%단계";
			}
			// The current stage text is written to two text blocks.
			this.UpdateTextBlock(txtCurStep, strTmp);
			this.UpdateTextBlock(txtStep, strTmp);


			// Compressor start type: 0 star-delta, 1 part-winding, by the resource keys used.
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (convUTmp == 0) strTmp = Res2Str("yd_type");
            else if (convUTmp == 1) strTmp = Res2Str("pw_type");
            else strTmp = "unknown";
            this.UpdateTextBlock(txtSetupCompType, strTmp);

            // Star-delta switch time is stored in tenths of a second: a raw 25 is shown as "2.5"
            // plus the second word, and 0 means unused.
            convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = string.Format("{0:F1}{1}", (double)convUTmp * 0.1, Res2Str("sec"));
			UpdateTextBlock(txtSetupYDDelay, strTmp);

            // Step operation: 0 is one step and 1 is three steps, shown as literal Korean text.
            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            if (convUTmp == 0) strTmp = "1단계";
            else if (convUTmp == 1) strTmp = "3단계";
            else strTmp = "unknown";
            this.UpdateTextBlock(txtSetupStep, strTmp);

			// The 50% run time is in minutes; addresses 277 to 281 that follow are start and step
			// delays in seconds, each with 0 meaning unused.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 276);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("minute"));
			this.UpdateTextBlock(txtSetup50RunTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 277);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupStartTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 278);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetup1StepDelay, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 279);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetup2StepDelay, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 280);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetup3StepDelay, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 281);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetup4StepDelay, strTmp);


			// Compressor stop temperature is in tenths of a degree, but a raw 0 is reserved for
			// unused, so a stop point of exactly 0.0℃ cannot be shown as a value.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 282);
            if (tmp == 0) strTmp = Res2Str("unused");
            else strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
            this.UpdateTextBlock(txtSetupCompStop, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 283);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupInjectionOutputTemp, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 284);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupInjectionStopDev, strTmp);

			// Injection output mode: 0 unused, 1 by time, 2 by temperature; anything else is
			// "unknown".
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 285);
            if (convUTmp == 0) strTmp = Res2Str("unused");
            else if (convUTmp == 1) strTmp = Res2Str("hours");
            else if (convUTmp == 2) strTmp = Res2Str("temper");
            else strTmp = "unknown";
            this.UpdateTextBlock(txtSetupInjectionOutput, strTmp);

            // Injection delay has no unused case, so 0 appears as "0" plus the second word.
            convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 286);
            strTmp = string.Format("{0}{1}", convUTmp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupInjectionDelay, strTmp);

			// DO ON / OFF Condition
			pos = CalAddress.mGetConverterAddressPos(287);
			// Address 287 gives the contact type of sixteen inputs: a set bit shows "N.C" and a
			// clear bit "N.O". Bits of pos+1 cover fan to oil differential pressure, bits of pos
			// cover oil fan to condenser fan 4.
			strTmp = (data[pos+1] & 0x01) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPFan, strTmp);
			strTmp = (data[pos+1] & 0x02) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPComp, strTmp);
			strTmp = (data[pos+1] & 0x04) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPLP, strTmp);
			strTmp = (data[pos+1] & 0x08) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPHP, strTmp);
			strTmp = (data[pos+1] & 0x10) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPINT, strTmp);
			strTmp = (data[pos+1] & 0x20) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPOilFlow, strTmp);
			strTmp = (data[pos+1] & 0x40) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPOilLevel, strTmp);
			strTmp = (data[pos+1] & 0x80) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPOilDP, strTmp);
			strTmp = (data[pos] & 0x01) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPOilFan, strTmp);
			strTmp = (data[pos] & 0x02) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPRP, strTmp);
			strTmp = (data[pos] & 0x04) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPDefrosting, strTmp);
			strTmp = (data[pos] & 0x08) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPRemote, strTmp);
			strTmp = (data[pos] & 0x10) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPCF1, strTmp);
			strTmp = (data[pos] & 0x20) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPCF2, strTmp);
			strTmp = (data[pos] & 0x40) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPCF3, strTmp);
			strTmp = (data[pos] & 0x80) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPCF4, strTmp);
			// Address 288 adds two more contact types in the low bits of its pos+1 byte: water
			// flow and supercooling.
			pos = CalAddress.mGetConverterAddressPos(288);
			strTmp = (data[pos+1] & 0x01) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPWF, strTmp);
			strTmp = (data[pos+1] & 0x02) > 0 ? "N.C" : "N.O";
			this.UpdateTextBlock(txtCPSuperCooling, strTmp);

			// Alarm delays at addresses 289 to 306 follow one rule: 0 shows unused, any other
			// value is seconds. Each pairs with a click handler that reads the same slot of
			// recent_data.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 289);
			if (convUTmp == 0) strTmp = Res2Str("unused");
            else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupWarnAirblow, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 290);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnComp, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 291);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnLPInput, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 292);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnHPInput, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 293);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnINT, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 294);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnOilFlow, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 295);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnOilLevel, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 296);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnOilDP, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 297);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnOilFan, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 298);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnReverse, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 299);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnDefrost, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 300);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnRemote, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 301);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnCondensorFan1, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 302);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnCondensorFan2, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 303);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnCondensorFan3, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 304);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnCondensorFan4, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 305);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnWaterFlow, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 306);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnSuperCooling, strTmp);

			// The LP instability alarm is a count, not a time; 0 still means unused.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 307);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("count"));
			this.UpdateTextBlock(txtSetupWarnLPUnstable, strTmp);

			// The differential pressure alarm is a signed tenth of a bar with 0 as unused; its
			// delay at address 309 always shows as seconds.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 308);
			if (tmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupWarnDP, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 309);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnDPDelay, strTmp);

			// High and low temperature alarms use -451 as their unused marker instead of 0, so
			// 0.0℃ remains a real setting. The matching click handlers pass -451 as the unused
			// value.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 310);
			if (tmp == -451) strTmp = Res2Str("unused");
            else strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
            this.UpdateTextBlock(txtSetupWarnHighTemp, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 311);
			if (tmp == -451) strTmp = Res2Str("unused");
            else strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
            this.UpdateTextBlock(txtSetupWarnLowTemp, strTmp);

			// Each sensor-use flag at addresses 312 to 317 sets its label and shows or hides the
			// row of live readings for that sensor, so turning a sensor off also removes its
			// reading from the panel.
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);
            if (convUTmp == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(this.rdLP, false);
			}
            else if (convUTmp == 1)
            {
                strTmp = Res2Str("used");
                ShowGrid(this.rdLP, true);
			}
            this.UpdateTextBlock(txtSetupLPSensor, strTmp);

            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);
            if (convUTmp == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(this.rdHP, false);
			}
            else if (convUTmp == 1)
            {
                strTmp = Res2Str("used");
                ShowGrid(this.rdHP, true);
			}
            this.UpdateTextBlock(txtSetupHPSensor, strTmp);

            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (convUTmp == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(this.rdOP, false);
			}
            else if (convUTmp == 1)
            {
                strTmp = Res2Str("used");
                ShowGrid(this.rdOP, true);
			}
            this.UpdateTextBlock(txtSetupOPSensor, strTmp);

            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
            if (convUTmp == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(this.rdTemp, false);
			}
            else if (convUTmp == 1)
            {
                strTmp = Res2Str("used");
                ShowGrid(this.rdTemp, true);
			}
            this.UpdateTextBlock(txtSetupControlSensor, strTmp);

            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 316);
            if (convUTmp == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(this.rdDischarge, false);
			}
            else if (convUTmp == 1)
            {
                strTmp = Res2Str("used");
                ShowGrid(this.rdDischarge, true);
			}
            this.UpdateTextBlock(txtSetupDischargeSensor , strTmp);
				
            convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 317);
            if (convUTmp == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(this.rdOil, false);
			}
            else if (convUTmp == 1)
            {
                strTmp = Res2Str("used");
                ShowGrid(this.rdOil, true);
			}
            this.UpdateTextBlock(txtSetupOilSensor, strTmp);

			// AI7 selects LP (0) or MP (1). It sets the MP row, the label and the wording of the
			// LP-or-MP sensor alarm, which tells the user which sensor to check.
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 318);
			if (convUTmp == 0)
			{
				strTmp = "LP";
				ShowGrid(this.rdMP, false);
				this.UpdateTextBlock(this.txtAlarmLPorMP, Res2Str("check_lp_outdoor_sensor"));
			}
			else if (convUTmp == 1)
			{
				strTmp = "MP";
				ShowGrid(this.rdMP, true);
				this.UpdateTextBlock(this.txtAlarmLPorMP, Res2Str("check_mp_sensor"));
			}
			this.UpdateTextBlock(txtSetupAI7, strTmp);

			// Calibration offsets for LP, HP, OP and MP are signed tenths of a bar, and those for
			// control, discharge and oil temperature are signed tenths of a degree; a raw -12
			// shows "-1.2bar".
			tmp = CalAddress.mGetConverterAddrToInt16(data, 320);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupLPCal, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 321);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupHPCal, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 322);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupOPCal, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 323);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupControlTempCal, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 324);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupDischargeTempCal, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 325);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupOilTempCal, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 326);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupMPCal, strTmp);

			// Defrost method: 0 unused, 1 heater, 2 natural, 3 hot gas, otherwise "unknown".
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 328);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else if (convUTmp == 1) strTmp = Res2Str("heater");
			else if (convUTmp == 2) strTmp = Res2Str("natural");
			else if (convUTmp == 3) strTmp = Res2Str("hotgas");
			else strTmp = "unknown";            
			this.UpdateTextBlock(txtSetupDefrostType, strTmp);

			// What starts defrost: 0 a cycle, 1 an input, 2 a cycle count, 3 compressor run time.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 329);
			if (convUTmp == 0) strTmp = Res2Str("cycle");
			else if (convUTmp == 1) strTmp = Res2Str("input");
			else if (convUTmp == 2) strTmp = Res2Str("cycle_count");
			else if (convUTmp == 3) strTmp = Res2Str("comp_run_time");
            else strTmp = "unknown";
            this.UpdateTextBlock(txtSetupDefrostRun, strTmp);

			// Defrost cycle in hours, duration in minutes and count, each shown without an unused
			// case.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 330);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("hours"));
			this.UpdateTextBlock(txtSetupDefrostCycle, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 331);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("minute"));
			this.UpdateTextBlock(txtSetupDefrostTime, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 332);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("count"));
			this.UpdateTextBlock(txtSetupDefrostCount, strTmp);

			// Delays after defrost for airblow, cooling and the high-temperature alarm, in minutes
			// with 0 as unused.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 353);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("minute"));
			this.UpdateTextBlock(txtSetupAfterAirblowDelay, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 354);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("minute"));
			this.UpdateTextBlock(txtSetupAfterCoolingDelay, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 355);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("minute"));
			this.UpdateTextBlock(txtSetupAfterHighTemp, strTmp);

			// Oil fan and OBCT switch points with their deviations, all in signed tenths of a
			// degree.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 356);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupOilFanTemp, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 357);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupOilFanTempDev, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 358);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupOBCTTemp, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 359);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupOBCTTempDev, strTmp);

			// Run-time totals in hours for airblow, compressor and the four condenser fans.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 364);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("hours"));
			this.UpdateTextBlock(txtAccumTimeAirblow, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 365);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("hours"));
			this.UpdateTextBlock(txtAccumTimeComp, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 366);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("hours"));
			this.UpdateTextBlock(txtAccumTimeCondensorFan1, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 367);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("hours"));
			this.UpdateTextBlock(txtAccumTimeCondensorFan2, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 368);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("hours"));
			this.UpdateTextBlock(txtAccumTimeCondensorFan3, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 369);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("hours"));
			this.UpdateTextBlock(txtAccumTimeCondensorFan4, strTmp);

			// Each analog output follows a source: 0 control temperature, 1 LP, 2 HP.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 374);
			if (convUTmp == 0) strTmp = Res2Str("control_temper");
			else if (convUTmp == 1) strTmp = "LP";
			else if (convUTmp == 2) strTmp = "HP";
			else strTmp = "unknown";
			this.UpdateTextBlock(txtSetupAO1, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 375);
			if (convUTmp == 0) strTmp = Res2Str("control_temper");
			else if (convUTmp == 1) strTmp = "LP";
			else if (convUTmp == 2) strTmp = "HP";
			else strTmp = "unknown";
			this.UpdateTextBlock(txtSetupAO2, strTmp);
			
			// Recording limits: addresses 382 and 383 are temperatures, 384 and 385 pressures, all
			// in tenths.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 382);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
            this.UpdateTextBlock(txtSetupTempUpperLimit, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 383);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupTempLowerLimit, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 384);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupPressureLowerLimit, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 385);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupPressureUpperLimit, strTmp);

			// Control sensor accumulation count, shown as a plain number followed by the times
			// word.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 386);
			strTmp = String.Format("{0}{1}", tmp, Res2Str("times"));
			this.UpdateTextBlock(txtSetupControlSensorAccm, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 390);
			strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupWarnHP, strTmp);

			// Stop-after-start time in seconds with 0 as unused; hot-gas LSV use is 0 unused, 1
			// used.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 391);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupStopAfterStart, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 392);
			if (convUTmp == 0) strTmp = Res2Str("unused");
			else if (convUTmp == 1) strTmp = Res2Str("used");
			else strTmp = "unknown";
			this.UpdateTextBlock(txtSetupHotGasLSV, strTmp);

			// 19.8.13 - CYCLE 옵션 사용 => 日本 사양이 적용
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 393);
            // 17.6.12 - 여기 Renewal
            if (screw_type != 3) // 虹興이 아닐때만 50% 75% 100%
            {
                // Hot-gas compressor capacity uses the percentages of the screw model read at the
                // start: any code other than 3 gets 50/75/100%, code 3 gets 33/66/100%.
                // btnSetupHotGasComp_Click builds its list with the same split.
                if (convUTmp == 0) strTmp = Res2Str("unused");
                else if (convUTmp == 1) strTmp = "50%";
                else if (convUTmp == 2) strTmp = "75%";
                else if (convUTmp == 3) strTmp = "100%";
                else strTmp = "unknown";
            }
            else
            {
                // 19.8.13 - CYCLE 옵션 사용 => 日本 사양이 적용
                if (convUTmp == 0) strTmp = Res2Str("unused");
                else if (convUTmp == 1) strTmp = "33%";
                else if (convUTmp == 2) strTmp = "66%";
                else if (convUTmp == 3) strTmp = "100%";
                else strTmp = "unknown";
            }
			this.UpdateTextBlock(txtSetupHotGasComp, strTmp);

			// MP alarm pressure in tenths of a bar, 0 unused; the delay at address 395 is always
			// seconds.
			tmp = CalAddress.mGetConverterAddrToInt16(data, 394);
			if (tmp == 0) strTmp = Res2Str("unused");
			else strTmp = String.Format("{0:F1}bar", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupWarnMP, strTmp);

			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 395);
			strTmp = String.Format("{0}{1}", convUTmp, Res2Str("sec"));
			this.UpdateTextBlock(txtSetupWarnMPDelay, strTmp);

			// DI6 chooses between oil flow switch (0) and MPV (1) and renames the oil-flow input
			// and alarm texts to match. btnSetupWarnOilFlow_Click reads the same flag from
			// recent_data[196] to title its dialog.
			convUTmp = CalAddress.mGetConverterAddrToUInt16(data, 396);
			if (convUTmp == 0)
			{
				this.UpdateTextBlock(this.txtSetupDI6, "OFS");
				this.UpdateTextBlock(this.txtCPOilFlowTitle, Res2Str("oil_flow"));
				this.UpdateTextBlock(this.txtSetupWarnOilFlowText, Res2Str("oil_flow_alarm"));
			}
			else if (convUTmp == 1)
			{
				this.UpdateTextBlock(this.txtSetupDI6, "MPV");
				this.UpdateTextBlock(this.txtCPOilFlowTitle, "MPV");
				this.UpdateTextBlock(this.txtSetupWarnOilFlowText, "MPV");
			}

			// 記試
			if (this.defrostScheduleWnd != null)
			{
				// 記・除霜 時間
				this.defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
				// Runs only while the schedule dialog is open. pos points at the byte after the
				// start of address 333, and the offsets assume two bytes per address: +2 steps to
				// the next address and +20 skips ten addresses, so schedule n takes its first
				// value from 333+(n-1) and its second from 343+(n-1), the same pairs
				// SetDefrostTimeForDWController writes.
				pos = CalAddress.mGetConverterAddressPos(333)+1;
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[pos], data[pos + 20],  (ushort)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[pos + 2], data[pos + 22], (ushort)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[pos + 4], data[pos + 24], (ushort)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[pos + 6], data[pos +26], (ushort)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[pos + 8], data[pos + 28], (ushort)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[pos + 10], data[pos + 30], (ushort)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[pos + 12], data[pos + 32], (ushort)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[pos + 14], data[pos + 34], (ushort)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[pos + 16], data[pos + 36], (ushort)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[pos + 18], data[pos + 38], (ushort)data[266]);
			}

			// 潤滑油 診斷 Renewal
			tmp = CalAddress.mGetConverterAddrToInt16(data, 397);
			// Oil high-temperature alarm uses -1 as its unused marker; the deviation at address
			// 398 has no such case.
			if (tmp == -1) strTmp = Res2Str("unused");
			else strTmp = string.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupWarnOilHighTemper, strTmp);

			tmp = CalAddress.mGetConverterAddrToInt16(data, 398);
			strTmp = String.Format("{0:F1}℃", ((double)tmp) * 0.1);
			this.UpdateTextBlock(txtSetupWarnOilHighTemperDev, strTmp);

			// Stop type wording follows mControlType set earlier in this pass: temperature mode
			// uses time, temperature and time-with-temperature, every other mode the pressure
			// wording. Because the field persists, a mode code outside 0 to 2 keeps the previous
			// pass's wording.
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);
			if (this.mControlType == CONTROL_TYPE.TEMPERATURE)
			{
				switch (convUTmp)
				{
					case 0: this.UpdateTextBlock(this.txtSetupStopType, Res2Str("time")); break;
					case 1: this.UpdateTextBlock(this.txtSetupStopType, Res2Str("temper")); break;
					case 2: this.UpdateTextBlock(this.txtSetupStopType, Res2Str("time_temp")); break;
					default: this.UpdateTextBlock(this.txtSetupStopType, "unknown"); break;
				}
			}
			else
			{
				switch (convUTmp)
				{
					case 0: this.UpdateTextBlock(this.txtSetupStopType, Res2Str("time")); break;
					case 1: this.UpdateTextBlock(this.txtSetupStopType, Res2Str("pressure")); break;
					case 2: this.UpdateTextBlock(this.txtSetupStopType, Res2Str("time_press")); break;
					default: this.UpdateTextBlock(this.txtSetupStopType, "unknown"); break;
				}
			}

			// Operation mode also renames the defrost output: cooling shows it as defrosting,
			// heating shows it as heater, and any other code shows "unknown" in both places.
			convUTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 400);
			switch (convUTmp)
			{
				case 0:
					this.UpdateTextBlock(this.txtSetupOperationMode, Res2Str("cooling"));
					this.UpdateTextBlock(this.txtOutputDefrost, Res2Str("defrosting"));
					break;
				case 1:
					this.UpdateTextBlock(this.txtSetupOperationMode, Res2Str("heating"));
					this.UpdateTextBlock(this.txtOutputDefrost, Res2Str("heater"));
					break;
				default:
					this.UpdateTextBlock(this.txtSetupOperationMode, "unknown");
					this.UpdateTextBlock(this.txtOutputDefrost, "unknown");
					break;
			}

			
			#endregion
		}



		#region button Event

		/// <summary>
		/// Power toggle on image click. It stops with an error box when no controller is attached,
		/// because the handler needs recent_data.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

			// recent_data[44] is the stored value of address 244; the helper receives it with mask
			// 0x01, the same bit UpdateUI shows on imgPower.
			this.SetupChangePowerValue(244, (ushort)controller.recent_data[44], 0x01);
		}

		private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

			// Same address and stored value as the power toggle, but mask 0x02, the forced-defrost
			// bit.
			this.SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 0x02);
		}





        #region btnSetup
		/// <summary>
		/// The temperature setpoint's range depends on the control mode stored at recent_data[63]
		/// (address 263). In temperature mode the upper limit is one tenth below the 50% run point
		/// at recent_data[58]: with 25 stored there the limit is (25-1)*0.1 = 2.4. In combined mode
		/// the upper limit is a fixed 100. Pressure mode opens no dialog.
		/// </summary>
		private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
		{
            if (controller.recent_data[63] == 1)
            {
                string strRange = string.Empty;
                strRange = Range2Str(string.Format("-45.0~{0:F1}", (double)(((controller.recent_data[58] - 1) * 0.1))), "℃"); 
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 255, 10, 
                                                            strRange,
                                                             -50, (controller.recent_data[58] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 2)
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 255, 10,
                                                            Range2Str("-45.0~100.0", "℃"),
                                                             -50, 100);
		}

		/// <summary>
		/// Temperature deviation is always 0.1 to 9.9 in tenths, written to address 256.
		/// </summary>
		private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
		{
            SetupControllerValue(Res2Str("temper_dev"), txtSetupTempDev.Text, "℃", 256, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		/// <summary>
		/// The LP setpoint can be edited only in pressure or combined mode and must stay one tenth
		/// below the 50% run point, so with recent_data[58] at 30 the range is -1.0 to 2.9 bar.
		/// </summary>
		private void btnSetupLP_Click(object sender, RoutedEventArgs e)
		{
			if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
			{
                string strRange = Range2Str(string.Format("-1.0~{0:F1}", (double)(((controller.recent_data[58] - 1) * 0.1))), "bar");
                SetupControllerValue(Res2Str("lp_set"), txtSetupLP.Text, "bar", 257, 10, 
                                                            strRange,
                                                            -1.0, (controller.recent_data[58] - 1) * 0.1);
			}
		}

        /// <summary>
        /// Setpoints 258 to 262 form a ladder, and each dialog's bounds come from its neighbours.
        /// Here the lower bound is one tenth above LP (recent_data[57]) in pressure modes, or above
        /// the temperature setpoint (recent_data[55]) in temperature mode; the upper bound is the
        /// 75% stop point at recent_data[59]. With 20 and 40 stored the range reads 2.0 to 4.0 and
        /// the accepted minimum is 2.1.
        /// </summary>
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
			if(controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
			{
				string strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (double)((short)controller.recent_data[57] * 0.1), (double)((short)controller.recent_data[59] * 0.1)), "bar");
				SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "bar", 258, 10, strRange
				                                                   , (short)(controller.recent_data[57] + 1) * 0.1
				                                                   , (short)(controller.recent_data[59]) * 0.1 );

			}else if(controller.recent_data[63] == 1)
			{
				string strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (double)((short)controller.recent_data[55] * 0.1), (double)((short)controller.recent_data[59] * 0.1)), "℃");
				SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "℃", 258, 10, strRange
				                                                   , (short)(controller.recent_data[55] + 1) * 0.1
				                                                   , (short)(controller.recent_data[59]) * 0.1 );
			}

        }

		/// <summary>
		/// The 75% stop point lies between the 50% run point (recent_data[58]) and one tenth below
		/// the 75% run point (recent_data[60]); with 30 and 45 stored the accepted values are 3.0
		/// to 4.4.
		/// </summary>
		private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
			{
				string strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (double)((short)controller.recent_data[58] * 0.1), (double)((short)controller.recent_data[60] * 0.1)), "bar");
				SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "bar", 259, 10, strRange
				                                                   , (short)(controller.recent_data[58]) * 0.1
				                                                   , (short)(controller.recent_data[60] -1) * 0.1 );

			}else if(controller.recent_data[63] == 1)
			{
				string strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (double)((short)controller.recent_data[58] * 0.1), (double)((short)controller.recent_data[60] * 0.1)), "℃");
				SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "℃", 259, 10, strRange
				                                                   , (short)(controller.recent_data[58]) * 0.1
				                                                   , (short)(controller.recent_data[60] -1) * 0.1 );
			}
        }

		/// <summary>
		/// The 75% run point must be above the 75% stop point by at least one tenth and may reach
		/// the 100% stop point at recent_data[61]; with 40 and 55 stored the accepted values are
		/// 4.1 to 5.5.
		/// </summary>
		private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
			{
				string strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (double)((short)controller.recent_data[59] + 1) * 0.1, (double)((short)controller.recent_data[61] * 0.1)), "bar");
				SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "bar", 260, 10, strRange
				                                                   , (short)(controller.recent_data[59] + 1) * 0.1
				                                                   , (short)(controller.recent_data[61])  * 0.1 );

			}else if(controller.recent_data[63] == 1)
			{
				string strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (double)((short)controller.recent_data[59] + 1) * 0.1, (double)((short)controller.recent_data[61] * 0.1)), "℃");
				SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "℃", 260, 10, strRange
				                                                   , (short)(controller.recent_data[59] + 1) * 0.1
				                                                   , (short)(controller.recent_data[61])  * 0.1 );
			}
        }


		/// <summary>
		/// The 100% stop point lies from the 75% run point up to one tenth below the 100% run point
		/// at recent_data[62].
		/// </summary>
		private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
			{
				string strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (double)((short)controller.recent_data[60] * 0.1), (double)((short)(controller.recent_data[62] - 1) * 0.1)), "bar");
				SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "bar", 261, 10, strRange
				                                                   , (short)(controller.recent_data[60]) * 0.1
				                                                   , (short)(controller.recent_data[62] -1) * 0.1 );

			}else if(controller.recent_data[63] == 1)
			{
				string strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (double)((short)controller.recent_data[60] * 0.1), (double)((short)(controller.recent_data[62] - 1) * 0.1)), "℃");
				SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "℃", 261, 10, strRange
				                                                   , (short)(controller.recent_data[60]) * 0.1
				                                                   , (short)(controller.recent_data[62] -1) * 0.1 );
			}
        }

		/// <summary>
		/// The 100% run point is the top of the ladder: its minimum is one tenth above the 100%
		/// stop point and its maximum is fixed at 15 bar or 100℃ by mode.
		/// </summary>
		private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
			{
				string strRange = Range2Str(string.Format("{0:F1}~15.0", (double)((short)(controller.recent_data[61] + 1) * 0.1)), "bar");
				SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "bar", 262, 10, strRange
				                                                   , (short)(controller.recent_data[61] + 1) * 0.1
				                                                   , 15 );
			}else if(controller.recent_data[63] == 1)
			{
				string strRange = Range2Str(string.Format("{0:F1}~100.0", (double)((short)(controller.recent_data[61] + 1) * 0.1)), "℃");
				SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "℃", 262, 10, strRange
				                                                   , (short)(controller.recent_data[61] + 1) * 0.1
				                                                   , 100 );
			}
        }

        /// <summary>
        /// Time settings use the single-matched-value helper: the edit range is 1 to 250 seconds,
        /// and the trailing arguments pair the raw value 0 with the unused label and report whether
        /// the stored value at recent_data[48] (address 248) is 0 at this moment.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[48] == 0));
        }

        /// <summary>
        /// Same pattern for address 249, stored value at recent_data[49].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[49] == 0));
        }

        /// <summary>
        /// Same pattern for address 250, stored value at recent_data[50].
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[50] == 0));
        }

        /// <summary>
        /// Compressor restart allows a wider 1 to 600 seconds; stored value at recent_data[51].
        /// </summary>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), txtSetupCompRestart.Text, Res2Str("sec"), 251, 1, Range2Str("1~600", Res2Str("sec")), 1, 600,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[51] == 0));
        }

        /// <summary>
        /// Condenser fan delay allows 1 to 252 seconds; stored value at recent_data[52].
        /// </summary>
        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), txtSetupCondensorFanDelay.Text, Res2Str("sec"), 252, 1, Range2Str("1~252", Res2Str("sec")), 1, 252,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[52] == 0));
        }

        /// <summary>
        /// The economizer setting mixes named choices with a 1 to 60 minute range: 0 unused, -1 a
        /// partial capacity and -2 full capacity. recent_data[72] holds the screw code from address
        /// 272, and code 3 labels -1 as 66% instead of 75%, matching the text UpdateUI shows.
        /// </summary>
        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp;
            if (controller.recent_data[72] != 3) // 虹興 아닌 것
            {
                lstTmp = new ListValueItems();
                lstTmp.Add(0, Res2Str("unused"));
                lstTmp.Add(-1, "75%");
                lstTmp.Add(-2, "100%");
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), 254, 1, Range2Str("1~60", Res2Str("minute")), 1, 60,
                                                        true, lstTmp, controller.recent_data[54]);
            }
            else
            {
                lstTmp = new ListValueItems();
                lstTmp.Add(0, Res2Str("unused"));
                lstTmp.Add(-1, "66%");
                lstTmp.Add(-2, "100%");
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), 254, 1, Range2Str("1~60", Res2Str("minute")), 1, 60,
                                                        true, lstTmp, controller.recent_data[54]);
            }
        }

		/// <summary>
		/// DI6 picks oil flow switch (0) or MPV (1); its stored value comes from recent_data[196],
		/// address 396.
		/// </summary>
		private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lstTmp = new ListValueItems();
			lstTmp.Add(0, "OFS");
			lstTmp.Add(1, "MPV");

			this.SetupControllerListValue("DI6", controller.recent_data[196], 396, true, lstTmp);
		}

        /// <summary>
        /// Changing the control method alters which setpoint buttons UpdateUI shows and the units
        /// of addresses 258 to 262 on the next buffer.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("pressure"));
            lstTmp.Add(1, Res2Str("temper"));
            lstTmp.Add(2, Res2Str("temper_pressure"));

			this.SetupControllerListValue(Res2Str("control_method"), controller.recent_data[63], 263, true, lstTmp);
		}

        /// <summary>
        /// This overload receives the clicked sender instead of a title string.
        /// </summary>
        private void btnSetupOperationMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("cooling"));
            lstTmp.Add(1, Res2Str("heating"));

			this.SetupControllerListValue(sender, controller.recent_data[200], 400, true, lstTmp);
		}

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("manual"));
            lstTmp.Add(1, Res2Str("auto"));

			this.SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[64], 264, true, lstTmp);
		}

        /// <summary>
        /// Condenser fan step choices run from unused through four steps, matching UpdateUI's
        /// "count plus step word" display.
        /// </summary>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("unused"));
            lstTmp.Add(1, Res2Str("step1"));
            lstTmp.Add(2, Res2Str("step2"));
            lstTmp.Add(3, Res2Str("step3"));
            lstTmp.Add(4, Res2Str("step4"));

			this.SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[65], 265, true, lstTmp);
		}

        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("sequencial_switching"));
            lstTmp.Add(1, Res2Str("integral_shift"));

			this.SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[66], 266, true, lstTmp);
		}

        /// <summary>
        /// Condenser fan HP in tenths of a bar, -1.0 to 50.0; its deviation at address 268 is 0.1
        /// to 5.0.
        /// </summary>
        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp"), txtSetupCondensorFanHP.Text, "bar", 267, 10, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp_dev"), txtSetupCondensorFanHPDev.Text, "bar", 268, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5);
        }

        /// <summary>
        /// Goes through XProtocolManager directly instead of SetupControllerListValue so that
        /// onPreSetup can run before the value is written; address 269 and AI7 (318) must not both
        /// take their value-1 choices.
        /// </summary>
        private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("pressure_sensor"));
            lstTmp.Add(1, Res2Str("record"));

            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, Res2Str("lp"), controller.recent_data[69], 269, lstTmp, true,
                                                                        new XProtocolManager.OnPreControllerSetupDelegate(onPreSetup));
        }

        /// <summary>
        /// AI7 uses the same pre-setup hook as the LP source; recent_data[118] holds its stored
        /// value.
        /// </summary>
        private void btnSetupAI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, "LP");
            lstTmp.Add(1, "MP");

            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, "AI7", controller.recent_data[118], 318, lstTmp, true,
                                                                        new XProtocolManager.OnPreControllerSetupDelegate(onPreSetup));
        }

        /// <summary>
        /// Runs before either linked setting is written and acts only when the sender is this
        /// view's controller. Choosing record (1) for the LP source first writes 0 to AI7, and
        /// choosing MP (1) for AI7 first writes 0 to the LP source, so the two value-1 choices
        /// never stand together.
        /// </summary>
        private void onPreSetup(object sender, ControllerSetupArgs e)
        {
            if (controller == sender)
            {
                if (e.Address == 269 && e.Value == 1)
                {
                    SetValueForController(318, 0);
                }
                else if (e.Address == 318 && e.Value == 1)
                {
                    SetValueForController(269, 0);
                }
            }
        }

        /// <summary>
        /// HP pressure source, with no cross-link to another address.
        /// </summary>
        private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("pressure_sensor"));
            lstTmp.Add(1, Res2Str("record"));

			this.SetupControllerListValue(Res2Str("hp"), controller.recent_data[70], 270, true, lstTmp);
		}

		/// <summary>
		/// Changing run type alters the DI1 labels and di1AlarmName once UpdateUI sees the new
		/// value.
		/// </summary>
		private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("unit_cooler"));
            lstTmp.Add(1, Res2Str("chiller"));

			this.SetupControllerListValue(Res2Str("product_select"), controller.recent_data[71], 271, true, lstTmp);
		}

		/// <summary>
		/// The screw model decides stage labels, the economizer wording and the hot-gas list; the
		/// new code takes effect in the UI after the next buffer arrives.
		/// </summary>
		private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, "CSH");
            lstTmp.Add(1, "HS64");
            lstTmp.Add(2, "HS74");
			lstTmp.Add(3, Res2Str("hanbell"));

			this.SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[72], 272, true, lstTmp);
		}

		private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("yd_type"));
            lstTmp.Add(1, Res2Str("pw_type"));

			this.SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[73], 273, true, lstTmp);
		}

		/// <summary>
		/// Scale 10 because address 274 is stored in tenths of a second: 2.5 s is written as 25,
		/// and 0 stands for unused.
		/// </summary>
		private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), txtSetupYDDelay.Text, Res2Str("sec"), 274, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[74] == 0));
        }

        /// <summary>
        /// Step run: 0 and 1 are the only choices, shown in UpdateUI as one step and three steps.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("step1_2"));
            lstTmp.Add(1, Res2Str("step3_2"));

			this.SetupControllerListValue(Res2Str("step_run"), controller.recent_data[75], 275, true, lstTmp);
		}

		/// <summary>
		/// Minutes at address 276, 1 to 240, with 0 as unused.
		/// </summary>
		private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), txtSetup50RunTime.Text, Res2Str("minute"), 276, 1, Range2Str("1~240", Res2Str("minute")), 1, 240,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[76] == 0));
        }

        /// <summary>
        /// Start time and the four step delays share the 1 to 250 second pattern, each reading its
        /// own slot of recent_data.
        /// </summary>
        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), txtSetupStartTime.Text, Res2Str("sec"), 277, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[77] == 0));
        }

        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step1_delay_time"), txtSetup1StepDelay.Text, Res2Str("sec"), 278, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[78] == 0));
        }

        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step2_delay_time"), txtSetup2StepDelay.Text, Res2Str("sec"), 279, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[79] == 0));
        }

        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step3_delay_time"), txtSetup3StepDelay.Text, Res2Str("sec"), 280, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[80] == 0));
        }

        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step4_delay_time"), txtSetup4StepDelay.Text, Res2Str("sec"), 281, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[81] == 0));
        }

		/// <summary>
		/// Stop-after-start time, 1 to 360 seconds, stored value at recent_data[191] for address
		/// 391.
		/// </summary>
		private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), txtSetupStopAfterStart.Text, Res2Str("sec"), 391, 1, Range2Str("1~360", Res2Str("sec")), 1, 360,
													true, 0, Res2Str("unused"), (controller.recent_data[191] == 0));
		}

        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            // Title comes from di1AlarmName, so it shows the fan or pump wording chosen by run
            // type; before UpdateUI has set it the title is null.
            SetupControllerValue_SingleMatchedValue(di1AlarmName, txtSetupWarnAirblow.Text, Res2Str("sec"), 289, 1, Range2Str("1~250",Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[89] == 0));
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupWarnComp.Text, Res2Str("sec"), 290, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[90] == 0));
        }

        /// <summary>
        /// LP input alarm allows up to 600 seconds, unlike its neighbours.
        /// </summary>
        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), txtSetupWarnLPInput.Text, Res2Str("sec"), 291, 1, Range2Str("1~600", Res2Str("sec")), 1, 600,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[91] == 0));
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), txtSetupWarnHPInput.Text, Res2Str("sec"), 292, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[92] == 0));
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), txtSetupWarnINT.Text, Res2Str("sec"), 293, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[93] == 0));
        }

        /// <summary>
        /// Picks the dialog title from the DI6 mode at recent_data[196]; both branches write
        /// address 294 with the same range.
        /// </summary>
        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
			if (controller.recent_data[196] == 0)
				SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), txtSetupWarnOilFlow.Text, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
														true, 0, Res2Str("unused"), (controller.recent_data[94] == 0));
			else
				SetupControllerValue_SingleMatchedValue("MPV", txtSetupWarnOilFlow.Text, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
														true, 0, Res2Str("unused"), (controller.recent_data[94] == 0));
		}

		private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), txtSetupWarnOilLevel.Text, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[95] == 0));
        }

        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), txtSetupWarnOilDP.Text, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[96] == 0));
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), txtSetupWarnOilFan.Text, Res2Str("sec"), 297, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[97] == 0));
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), txtSetupWarnReverse.Text, Res2Str("sec"), 298, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[98] == 0));
        }

        /// <summary>
        /// Defrost sensing time follows the same seconds pattern at address 299.
        /// </summary>
        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), txtSetupWarnDefrost.Text, Res2Str("sec"), 299, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[99] == 0));
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupWarnRemote.Text, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[100] == 0));
        }

        /// <summary>
        /// Condenser fan alarms 1 to 4 use addresses 301 to 304, with stored values at
        /// recent_data[101] to [104].
        /// </summary>
        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), txtSetupWarnCondensorFan1.Text, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[101] == 0));
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), txtSetupWarnCondensorFan2.Text, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[102] == 0));
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), txtSetupWarnCondensorFan3.Text, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[103] == 0));
        }

        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), txtSetupWarnCondensorFan4.Text, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[104] == 0));
        }

        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), txtSetupWarnWaterFlow.Text, Res2Str("sec"), 305, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[105] == 0));
        }

        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), txtSetupWarnSuperCooling.Text, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[106] == 0));
        }

        /// <summary>
        /// The LP instability alarm counts events, 1 to 20, with 0 as unused.
        /// </summary>
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), txtSetupWarnLPUnstable.Text, Res2Str("count"), 307, 1, Range2Str("1~20", Res2Str("count")), 1, 20,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[107] == 0));
        }

		/// <summary>
		/// HP alarm pressure in tenths; this setting has no unused value.
		/// </summary>
		private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("hp_alarm"), txtSetupWarnHP.Text, "bar", 390, 10, Range2Str("-1.1~50.0", "℃"), -1.1, 50);
		}

		/// <summary>
		/// Differential pressure alarm, 0.1 to 10.0 bar in tenths, with 0 as unused.
		/// </summary>
		private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), txtSetupWarnDP.Text, "bar", 308, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[108] == 0));
        }

        /// <summary>
        /// Parameter helper without an unused case: the DP alarm delay is always 1 to 600 seconds.
        /// </summary>
        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"), txtSetupWarnDPDelay.Text, Res2Str("sec"), 309, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

		/// <summary>
		/// MP alarm pressure 0.0 to 10.0 bar; UpdateUI shows a stored 0 as unused.
		/// </summary>
		private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("mp"), txtSetupWarnMP.Text, "bar", 394, 10, Range2Str("0.0~10.0", "bar"), 0, 10);
		}

		private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("mp_alarm"), txtSetupWarnMPDelay.Text, Res2Str("sec"), 395, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
		}

		/// <summary>
		/// The temperature alarms pass -451 as the unused marker, the same sentinel UpdateUI tests
		/// for addresses 310 and 311.
		/// </summary>
		private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", 310, 10, Range2Str("-45.0~100.0","℃"), -50, 100,
                                                    true, -451, Res2Str("unused"), (controller.recent_data[110] == -451));
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", 311, 10, Range2Str("-45.0~100.0", "℃"), -50, 100,
                                                    true, -451, Res2Str("unused"), (controller.recent_data[111] == -451));
        }

        /// <summary>
        /// The sensor-use lists all offer unused (0) and used (1); changing one hides or shows its
        /// reading row on the next UpdateUI.
        /// </summary>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("unused"));
            lstTmp.Add(1, Res2Str("used"));

			this.SetupControllerListValue(Res2Str("use_lp_sensor"), controller.recent_data[112], 312, true, lstTmp);
		}

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("unused"));
            lstTmp.Add(1, Res2Str("used"));

			this.SetupControllerListValue(Res2Str("use_hp_sensor"), controller.recent_data[113], 313, true, lstTmp);
		}

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("unused"));
            lstTmp.Add(1, Res2Str("used"));

			this.SetupControllerListValue(Res2Str("use_op_sensor"), controller.recent_data[114], 314, true, lstTmp);
		}

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("unused"));
            lstTmp.Add(1, Res2Str("used"));

			// Overload taking sender, as with the control sensor below.
			this.SetupControllerListValue(sender, controller.recent_data[116], 316, true, lstTmp);
		}

		private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
		{
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("unused"));
            lstTmp.Add(1, Res2Str("used"));

			this.SetupControllerListValue(sender, controller.recent_data[115], 315, true, lstTmp);
		}

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("unused"));
            lstTmp.Add(1, Res2Str("used"));

			this.SetupControllerListValue(Res2Str("use_oil_sensor"), controller.recent_data[117], 317, true, lstTmp);
		}

        /// <summary>
        /// Calibration offsets are limited to ±9.9 in tenths for every pressure and temperature
        /// sensor.
        /// </summary>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lp_cal"), txtSetupLPCal.Text, "bar", 320, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_cal"), txtSetupHPCal.Text, "bar", 321, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("op_cal"), txtSetupOPCal.Text, "bar", 322, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

		private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("mp_cal"), txtSetupMPCal.Text, "bar", 326, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
		}

		private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 323, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
		}

		private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 324, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
		}

		private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oil_temper_cal"), txtSetupOilTempCal.Text, "℃", 325, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

		/// <summary>
		/// Compressor stop temperature, 0.1 to 150.0℃, with 0 as unused.
		/// </summary>
		private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_stop_temp"), txtSetupCompStop.Text, "℃", 282, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
													true, 0, Res2Str("unused"), (controller.recent_data[82] == 0));
		}

		private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("injection_output_temp"), txtSetupInjectionOutputTemp.Text, "℃", 283, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
		}

		private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("injection_stop_dev"), txtSetupInjectionStopDev.Text, "℃", 284, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
		}

        /// <summary>
        /// Injection output mode list, same codes as UpdateUI decodes at address 285.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstTmp = new ListValueItems();
            lstTmp.Add(0, Res2Str("unused"));
            lstTmp.Add(1, Res2Str("time"));
            lstTmp.Add(2, Res2Str("temper"));

			this.SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[85], 285, true, lstTmp);
		}

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("injection_delay"), txtSetupInjectionDelay.Text, Res2Str("sec"), 286, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

		/// <summary>
		/// Analog output sources: control temperature, LP or HP.
		/// </summary>
		private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lstTmp = new ListValueItems();
			lstTmp.Add(0, Res2Str("control_temper"));
			lstTmp.Add(1, "LP");
			lstTmp.Add(2, "HP");

			this.SetupControllerListValue("AO1", controller.recent_data[174], 374, true, lstTmp);
		}

		private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lstTmp = new ListValueItems();
			lstTmp.Add(0, Res2Str("control_temper"));
			lstTmp.Add(1, "LP");
			lstTmp.Add(2, "HP");

			this.SetupControllerListValue("AO2", controller.recent_data[175], 375, true, lstTmp);
		}

		/// <summary>
		/// Recording limits for temperature and pressure, each edited on its own with no
		/// cross-check against the other limit.
		/// </summary>
		private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupTempUpperLimit.Text, "℃", 382, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
		}

		private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupTempLowerLimit.Text, "℃", 383, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
		}

		private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("pressure_upper_limit"), txtSetupPressureUpperLimit.Text, "bar", 385, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
		}

		private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("pressure_lower_limit"), txtSetupPressureLowerLimit.Text, "bar", 384, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
		}

		/// <summary>
		/// Sender overload; the count is 1 to 10 with no scaling.
		/// </summary>
		private void btnSetupControlSensorAccm_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("times"), 386, 1, Range2Str("1~10",Res2Str("times")), 1, 10);
		}

		/// <summary>
		/// Defrost method list matching address 328's codes.
		/// </summary>
		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lstTmp = new ListValueItems();
			lstTmp.Add(0, Res2Str("unused"));
			lstTmp.Add(1, Res2Str("heater"));
			lstTmp.Add(2, Res2Str("natural"));
			lstTmp.Add(3, Res2Str("hotgas"));

			this.SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[128], 328, true, lstTmp);
		}

		private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lstTmp = new ListValueItems();
			lstTmp.Add(0, Res2Str("cycle"));
			lstTmp.Add(1, Res2Str("input"));
			lstTmp.Add(2, Res2Str("cycle_count"));
			lstTmp.Add(3, Res2Str("comp_run_time"));

			this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[129], 329, true, lstTmp);
		}

		/// <summary>
		/// Defrost cycle 1 to 24 hours and defrost time 1 to 60 minutes, both without an unused
		/// case.
		/// </summary>
		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 330, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
		}

		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 331, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
		}

		/// <summary>
		/// Hot-gas LSV use is a plain unused/used switch at address 392.
		/// </summary>
		private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lstTmp = new ListValueItems();
			lstTmp.Add(0, Res2Str("unused"));
			lstTmp.Add(1, Res2Str("used"));

			this.SetupControllerListValue(Res2Str("hotgas_lsv_control"), controller.recent_data[192], 392, true, lstTmp);
		}

		private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
		{
            // 19.8.13 - CYCLE 옵션 사용 => 日本 사양이 적용
			ListValueItems lstTmp ;
            // Same screw-code split as UpdateUI: recent_data[72] equal to 3 offers 33/66/100%, any
            // other code 50/75/100%. Both branches write address 393 from the stored value at
            // recent_data[193].
            if ( ( controller.recent_data[72]  != 3 ) )
            {
                lstTmp= new ListValueItems();
                lstTmp.Add(0, Res2Str("unused"));
                lstTmp.Add(1, "50%");
                lstTmp.Add(2, "75%");
                lstTmp.Add(3, "100%");

                this.SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, lstTmp);
            }else {
                lstTmp= new ListValueItems();
                lstTmp.Add(0, Res2Str("unused"));
                lstTmp.Add(1, "33%");
                lstTmp.Add(2, "66%");
                lstTmp.Add(3, "100%");

                this.SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, lstTmp);
            }
		}

        /// <summary>
        /// Defrost count 1 to 10 at address 332.
        /// </summary>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_times"), txtSetupDefrostCount.Text, Res2Str("count"), 332, 1, Range2Str("1~10", Res2Str("count")), 1, 10);
        }

        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window is built on each click. Keeping it in defrostScheduleWnd lets UpdateUI
            // feed it live data while ShowDialog runs its modal loop.
            this.defrostScheduleWnd = new ScheduleChartWnd();

            // The chart is told which converter and controller it belongs to and which name to
            // show, then its change event is routed to ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(this.ChangeDefrostTime);

            // ShowDialog blocks this handler until the window closes; the field is then cleared so
            // UpdateUI stops sending chart data.
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();

            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Receives a change from the chart as a byte buffer.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // No defrost time is written while the controller reports it is running; the user sees
            // an error box instead.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            ushort converter_id = 0;
            byte controller_id = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;
            byte work_state = 0;

            // Unpacks the buffer: bytes 0 and 1 form a UInt16 in the machine's byte order, byte 2
            // is a controller id, and bytes 3 to 6 are single-byte fields. The six values are
            // forwarded in exactly this order as the six arguments of
            // SetDefrostTimeForDWController.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            count = buffer[3];
            hour = buffer[4];
            minute = buffer[5];
            work_state = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, count, hour, minute, work_state);
        }

		/// <summary>
		/// Writes one of the ten defrost start times to the controller as two separate addresses,
		/// one holding the hour and one the minute.
		/// </summary>
		public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
		{
			try
			{
                // Without a controller nothing is sent and no message appears.
                if (controller != null)
                {
                    #region 除霜時間先設定

                    ushort addrTemp1 = 0;
                    ushort addrTemp2 = 0;

                    // Maps schedule slot count to an address pair: the first address is 332 plus
                    // count, the second 342 plus count, so count 3 writes 335 and 345. UpdateUI
                    // reads the same pairs back into the chart.
                    switch (count)
                    {
                        case 1:
                            addrTemp1 = 333;
                            addrTemp2 = 343;
                            break;

                        case 2:
                            addrTemp1 = 334;
                            addrTemp2 = 344;
                            break;

                        case 3:
                            addrTemp1 = 335;
                            addrTemp2 = 345;
                            break;

                        case 4:
                            addrTemp1 = 336;
                            addrTemp2 = 346;
                            break;

                        case 5:
                            addrTemp1 = 337;
                            addrTemp2 = 347;
                            break;

                        case 6:
                            addrTemp1 = 338;
                            addrTemp2 = 348;
                            break;

                        case 7:
                            addrTemp1 = 339;
                            addrTemp2 = 349;
                            break;

                        case 8:
                            addrTemp1 = 340;
                            addrTemp2 = 350;
                            break;

                        case 9:
                            addrTemp1 = 341;
                            addrTemp2 = 351;
                            break;

                        case 10:
                            addrTemp1 = 342;
                            addrTemp2 = 352;
                            break;
                    }

                    // The confirmation text is built from slot, hour and minute with a format
                    // string from the resources.
                    string strTmp = String.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    // The first address gets its value without a message, and only the second
                    // write carries the confirmation text, so the user sees one prompt for the
                    // pair.
                    SetValueForController(addrTemp1, (double)hour);
                    SetValueForController(addrTemp2, (double)minute, strTmp);

                    #endregion
                }
			}
			catch (Exception excep)
			{
				// Any exception is logged with its message and stack trace and not rethrown, so a
				// failed write leaves the view open.
				Logging.PrintLog("DV_SCCoolerBitzer1cyclesPremiumV201::SetDefrostTimeForDWController() : " + excep.Message + "\n" + excep.StackTrace);
			}
		}

		/// <summary>
		/// After-defrost delays are 1 to 360 or 1 to 240 minutes with 0 as unused; each reads its
		/// stored value from its own slot of recent_data.
		/// </summary>
		private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAfterAirblowDelay.Text, Res2Str("minute"), 353, 1, Range2Str("1~360", Res2Str("minute")), 1, 360,
													true, 0, Res2Str("unused"), (controller.recent_data[160] == 0));
		}

		private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupAfterCoolingDelay.Text, Res2Str("minute"), 354, 1, Range2Str("1~360", Res2Str("minute")), 1, 360,
													true, 0, Res2Str("unused"), (controller.recent_data[154] == 0));
		}

		private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("defrost_high_temper_alarm_after_defrost"), txtSetupAfterHighTemp.Text, Res2Str("minute"), 355, 1, Range2Str("1~240", Res2Str("minute")), 1, 240,
													true, 0, Res2Str("unused"), (controller.recent_data[155] == 0));
		}

		/// <summary>
		/// Oil fan and OBCT switch points range from -45.0 to 100.0℃, and their deviations from 0.1
		/// to 9.9, all in tenths.
		/// </summary>
		private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("oil_fan"), txtSetupOilFanTemp.Text, "℃", 356, 10, Range2Str("-45.0~100.0","℃"), -45, 100);
		}

		private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("oil_fan_dev"), txtSetupOilFanTempDev.Text, "℃", 357, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("OBCT", txtSetupOBCTTemp.Text, "℃", 358, 10, Range2Str("-45.0~100.0","℃"), -45, 100);
		}

		private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("obct_dev"), txtSetupOBCTTempDev.Text, "℃", 359, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		/// <summary>
		/// The oil high-temperature alarm passes -1 as the unused marker, matching UpdateUI's check
		/// at address 397. Its range text is a literal string instead of going through Range2Str.
		/// </summary>
		private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "℃", 397, 10, "0~150.0℃", 0, 150,
													true, -1, Res2Str("unused"), (controller.recent_data[197] == -1));
		}

		/// <summary>
		/// The oil high-temperature deviation allows 0.1 to 20.0℃, wider than the other deviations.
		/// </summary>
		private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 398, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
		}

		/// <summary>
		/// Chooses the stop-type wording from the stored control method at recent_data[63]:
		/// temperature mode (1) offers time, temperature and both, every other mode time, pressure
		/// and both. UpdateUI makes the same choice through mControlType.
		/// </summary>
		private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
		{
			if (controller.recent_data[63] == 1)
			{
				ListValueItems lstTmp = new ListValueItems();
				lstTmp.Add(0, Res2Str("time"));
				lstTmp.Add(1, Res2Str("temper"));
				lstTmp.Add(2, Res2Str("time_temp"));
				this.SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, lstTmp);
			}
			else
			{
				ListValueItems lstTmp = new ListValueItems();
				lstTmp.Add(0, Res2Str("time"));
				lstTmp.Add(1, Res2Str("pressure"));
				lstTmp.Add(2, Res2Str("time_press"));
				this.SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, lstTmp);
			}
		}
        #endregion
        #endregion


		/// <summary>
		/// 기본적으로 의미를 알기 어려운 상태 필드에 대한 의미를 지정한다.
		/// </summary>	
        public override void InitializeUI()
        {
            // Returns the view to a blank state: animations stop, every LED gets value 0 with mask
            // 0 so none matches, and every value text is emptied.
            RunAnimation(ani, false);

			// Warning images are also reset through SetLEDForSystem, since a zero mask matches
			// nothing whichever helper is used.
			this.SetLEDForSystem(0, 0x00, imgSystemCooling);
			this.SetLEDForSystem(0, 0x00, imgSystemRemote);

			this.SetLEDForSystem(0, 0x00, imgOutput1);
			this.SetLEDForSystem(0, 0x00, imgOutput2);
			this.SetLEDForSystem(0, 0x00, imgOutput3);
			this.SetLEDForSystem(0, 0x00, imgOutput4);
            this.SetLEDForSystem(0, 0x00, imgOutputBypass);
            this.SetLEDForSystem(0, 0x00, imgOutputCD);
            this.SetLEDForSystem(0, 0x00, imgOutputCF1);
            this.SetLEDForSystem(0, 0x00, imgOutputCF2);
            this.SetLEDForSystem(0, 0x00, imgOutputCF3);
            this.SetLEDForSystem(0, 0x00, imgOutputCF4);
            this.SetLEDForSystem(0, 0x00, imgOutputCMain);
            this.SetLEDForSystem(0, 0x00, imgOutputCY);
            this.SetLEDForSystem(0, 0x00, imgOutputDefrost);
            this.SetLEDForSystem(0, 0x00, imgOutputEconomizer);
            this.SetLEDForSystem(0, 0x00, imgOutputFan);
            this.SetLEDForSystem(0, 0x00, imgOutputInjection);
            this.SetLEDForSystem(0, 0x00, imgOutputOBCT);
            this.SetLEDForSystem(0, 0x00, imgOutputOilFan);
            this.SetLEDForSystem(0, 0x00, imgOutputSV);

            this.SetLEDForSystem(0, 0x00, imgWarnAirblow);
            this.SetLEDForSystem(0, 0x00, imgWarnCF1);
            this.SetLEDForSystem(0, 0x00, imgWarnCF2);
            this.SetLEDForSystem(0, 0x00, imgWarnCF3);
            this.SetLEDForSystem(0, 0x00, imgWarnCF4);
            this.SetLEDForSystem(0, 0x00, imgWarnComp);
            this.SetLEDForSystem(0, 0x00, imgWarnControlSensor);
            this.SetLEDForSystem(0, 0x00, imgWarnDischargeHighTemp);
            this.SetLEDForSystem(0, 0x00, imgWarnDischargeSensor);
            this.SetLEDForSystem(0, 0x00, imgWarnDP);
            this.SetLEDForSystem(0, 0x00, imgWarnHighTemp);
            this.SetLEDForSystem(0, 0x00, imgWarnHP);
            this.SetLEDForSystem(0, 0x00, imgWarnHPInput);
            this.SetLEDForSystem(0, 0x00, imgWarnHPOutdoor);
            this.SetLEDForSystem(0, 0x00, imgWarnHPSensor);
            this.SetLEDForSystem(0, 0x00, imgWarnINT);
            this.SetLEDForSystem(0, 0x00, imgWarnLowTemp);
            this.SetLEDForSystem(0, 0x00, imgWarnLPInput);
            this.SetLEDForSystem(0, 0x00, imgWarnLPorMPSensor);
            this.SetLEDForSystem(0, 0x00, imgWarnLPSensor);
            this.SetLEDForSystem(0, 0x00, imgWarnLPUnstable);
            this.SetLEDForSystem(0, 0x00, imgWarnMP);
            this.SetLEDForSystem(0, 0x00, imgWarnMVP);
            this.SetLEDForSystem(0, 0x00, imgWarnOilDP);
            this.SetLEDForSystem(0, 0x00, imgWarnOilFan);
            this.SetLEDForSystem(0, 0x00, imgWarnOilFlow);
            this.SetLEDForSystem(0, 0x00, imgWarnOilLevel);
            this.SetLEDForSystem(0, 0x00, imgWarnOilSensor);
            this.SetLEDForSystem(0, 0x00, imgWarnOPSensor);
			this.SetLEDForSystem(0, 0x00, imgWarnReverse);
			this.SetLEDForSystem(0, 0x00, imgWarnSuperCooling);
			this.SetLEDForSystem(0, 0x00, imgWarnWaterFlow);


			// Live readings are emptied, but row heights are not changed here, so rows hidden by
			// the last UpdateUI stay hidden.
			UpdateTextBlock(curDischarge, "");
			UpdateTextBlock(curHP, "");
			UpdateTextBlock(curLP, "");
			UpdateTextBlock(curMP, "");
			UpdateTextBlock(curOil, "");
			UpdateTextBlock(curOP, "");
			UpdateTextBlock(curSetupLP, "");
			UpdateTextBlock(curSetupTemp, "");
			UpdateTextBlock(curSetupHP, "");
			UpdateTextBlock(curTemp, "");

			// Countdowns, run-time totals and analog output values are emptied.
			UpdateTextBlock(txt1StepRemainTime, "");
			UpdateTextBlock(txt2StepRemainTime, "");
			UpdateTextBlock(txt3StepRemainTime, "");
			UpdateTextBlock(txt4StepRemainTime, "");

			UpdateTextBlock(txtAccumTimeAirblow, "");
			UpdateTextBlock(txtAccumTimeComp, "");
			UpdateTextBlock(txtAccumTimeCondensorFan1, "");
			UpdateTextBlock(txtAccumTimeCondensorFan2, "");
			UpdateTextBlock(txtAccumTimeCondensorFan3, "");
			UpdateTextBlock(txtAccumTimeCondensorFan4, "");

			UpdateTextBlock(txtAO1, "");
			UpdateTextBlock(txtAO2, "");

			UpdateTextBlock(txtDefrostCycleRemainTime, "");
			UpdateTextBlock(txtCurStep, "");
			UpdateTextBlock(txtDefrostRemainTime, "");
			UpdateTextBlock(txtPowerReturnRemainTime, "");
			UpdateTextBlock(txtRestartRemainTime, "");
			// Every settings text block is emptied, including the retitled setpoint labels and the
			// DI6 alarm text.
			UpdateTextBlock(txtSetup100Run, "");
			UpdateTextBlock(txtSetup100Stop, "");
			UpdateTextBlock(txtSetup1StepDelay, "");
			UpdateTextBlock(txtSetup2StepDelay, "");
			UpdateTextBlock(txtSetup3StepDelay, "");
			UpdateTextBlock(txtSetup4StepDelay, "");
			UpdateTextBlock(txtSetup50or10Run, "");
			UpdateTextBlock(txtSetup50Run, "");
			UpdateTextBlock(txtSetup50RunTime, "");
			UpdateTextBlock(txtSetup75or50Run, "");
			UpdateTextBlock(txtSetup75or50Stop, "");
			UpdateTextBlock(txtSetup75Run, "");
			UpdateTextBlock(txtSetup75Stop, "");
			UpdateTextBlock(txtSetupAfterAirblowDelay, "");
			UpdateTextBlock(txtSetupAfterCoolingDelay, "");
			UpdateTextBlock(txtSetupAfterHighTemp, "");
			UpdateTextBlock(txtSetupAI7, "");
			UpdateTextBlock(txtSetupAirblowType, "");
			UpdateTextBlock(txtSetupAO1, "");
			UpdateTextBlock(txtSetupAO2, "");
			UpdateTextBlock(txtSetupCompDelay, "");
			UpdateTextBlock(txtSetupCompRestart, "");
			UpdateTextBlock(txtSetupCompStop, "");
			UpdateTextBlock(txtSetupCompType, "");
			UpdateTextBlock(txtSetupCondensorFanDelay, "");
			UpdateTextBlock(txtSetupCondensorFanHP, "");
			UpdateTextBlock(txtSetupCondensorFanHPDev, "");
			UpdateTextBlock(txtSetupCondensorFanStep, "");
			UpdateTextBlock(txtSetupCondensorFanSwitching, "");
			UpdateTextBlock(txtSetupControlSensor, "");
			UpdateTextBlock(txtSetupControlTempCal, "");
			UpdateTextBlock(txtSetupControlType, "");
			UpdateTextBlock(txtSetupDefrostCount, "");
			UpdateTextBlock(txtSetupDefrostCycle, "");
			UpdateTextBlock(txtSetupDefrostRun, "");
			UpdateTextBlock(txtSetupDefrostTime, "");
			UpdateTextBlock(txtSetupDefrostType, "");
			UpdateTextBlock(txtSetupDI6, "");
			UpdateTextBlock(txtSetupDischargeSensor, "");
			UpdateTextBlock(txtSetupDischargeTempCal, "");
			UpdateTextBlock(txtSetupECOOutput, "");
			UpdateTextBlock(txtSetupHotGasComp, "");
			UpdateTextBlock(txtSetupHotGasLSV, "");
			UpdateTextBlock(txtSetupHPCal, "");
			UpdateTextBlock(txtSetupHPPressure, "");
			UpdateTextBlock(txtSetupHPSensor, "");
			UpdateTextBlock(txtSetupInjectionDelay, "");
			UpdateTextBlock(txtSetupInjectionOutput, "");
			UpdateTextBlock(txtSetupInjectionOutputTemp, "");
			UpdateTextBlock(txtSetupInjectionStopDev, "");
			UpdateTextBlock(txtSetupLP, "");
			UpdateTextBlock(txtSetupLPCal, "");
			UpdateTextBlock(txtSetupLPPressure, "");
			UpdateTextBlock(txtSetupLPSensor, "");
            UpdateTextBlock(txtSetupMPCal, "");
			UpdateTextBlock(txtSetupOBCTTemp, "");
			UpdateTextBlock(txtSetupOBCTTempDev, "");
			UpdateTextBlock(txtSetupOilFanTemp, "");
			UpdateTextBlock(txtSetupOilFanTempDev, "");
			UpdateTextBlock(txtSetupOilSensor, "");
			UpdateTextBlock(txtSetupOilTempCal, "");
			UpdateTextBlock(txtSetupOPCal, "");
			UpdateTextBlock(txtSetupOPSensor, "");
			UpdateTextBlock(txtSetupPowerReturn, "");
			UpdateTextBlock(txtSetupPressureLowerLimit, "");
			UpdateTextBlock(txtSetupPressureUpperLimit, "");
			UpdateTextBlock(txtSetupRunType, "");
			UpdateTextBlock(txtSetupScrewType, "");
			UpdateTextBlock(txtSetupStartTime, "");
			UpdateTextBlock(txtSetupStep, "");
			UpdateTextBlock(txtSetupStopAfterStart, "");
			UpdateTextBlock(txtSetupStopDelay, "");
			UpdateTextBlock(txtSetupTemp, "");
			UpdateTextBlock(txtSetupTempDev, "");
			UpdateTextBlock(txtSetupTempLowerLimit, "");
			UpdateTextBlock(txtSetupTempUpperLimit, "");
			UpdateTextBlock(txtSetupWarnAirblow, "");
			UpdateTextBlock(txtSetupWarnComp, "");
			UpdateTextBlock(txtSetupWarnCondensorFan1, "");
			UpdateTextBlock(txtSetupWarnCondensorFan2, "");
			UpdateTextBlock(txtSetupWarnCondensorFan3, "");
			UpdateTextBlock(txtSetupWarnCondensorFan4, "");
			UpdateTextBlock(txtSetupWarnDefrost, "");
			UpdateTextBlock(txtSetupWarnDP, "");
			UpdateTextBlock(txtSetupWarnDPDelay, "");
			UpdateTextBlock(txtSetupWarnHighTemp, "");
			UpdateTextBlock(txtSetupWarnHP, "");
			UpdateTextBlock(txtSetupWarnHPInput, "");
			UpdateTextBlock(txtSetupWarnINT, "");
			UpdateTextBlock(txtSetupWarnLowTemp, "");
			UpdateTextBlock(txtSetupWarnLPInput, "");
			UpdateTextBlock(txtSetupWarnLPUnstable, "");
			UpdateTextBlock(txtSetupWarnMP, "");
			UpdateTextBlock(txtSetupWarnMPDelay, "");
			UpdateTextBlock(txtSetupWarnOilDP, "");
			UpdateTextBlock(txtSetupWarnOilFan, "");
			UpdateTextBlock(txtSetupWarnOilFlow, "");
			UpdateTextBlock(txtSetupWarnOilFlowText, "");
			UpdateTextBlock(txtSetupWarnOilLevel, "");
			UpdateTextBlock(txtSetupWarnRemote, "");
			UpdateTextBlock(txtSetupWarnReverse, "");
			UpdateTextBlock(txtSetupWarnSuperCooling, "");
			UpdateTextBlock(txtSetupWarnWaterFlow, "");
			UpdateTextBlock(txtSetupYDDelay, "");
			UpdateTextBlock(txtSetupStopType, "");
			UpdateTextBlock(txtSetupWarnOilHighTemperDev, "");
			UpdateTextBlock(txtSetupWarnOilHighTemper, "");

			// Contact type texts (N.C/N.O) are emptied as well.
			UpdateTextBlock(txtCPFan, "");
			UpdateTextBlock(txtCPComp, "");
			UpdateTextBlock(txtCPLP, "");
			UpdateTextBlock(txtCPHP, "");
			UpdateTextBlock(txtCPINT, "");
			UpdateTextBlock(txtCPOilFlow, "");
			UpdateTextBlock(txtCPOilLevel, "");
			UpdateTextBlock(txtCPOilDP, "");
			UpdateTextBlock(txtCPOilFan, "");
			UpdateTextBlock(txtCPRP, "");
			UpdateTextBlock(txtCPDefrosting, "");
			UpdateTextBlock(txtCPRemote, "");
			UpdateTextBlock(txtCPCF1, "");
			UpdateTextBlock(txtCPCF2, "");
			UpdateTextBlock(txtCPCF3, "");
			UpdateTextBlock(txtCPCF4, "");
			UpdateTextBlock(txtCPWF, "");
			UpdateTextBlock(txtCPSuperCooling, "");


			// Power and forced-defrost images get value 0 and mask 0, the same neutral call used
			// for the LEDs.
			SetImagePowerButton(imgPower, 0, 0);
			SetImageDefrostButton(imgForcedDefrost, 0, 0);
        }


	} // end of class DV_SCCoolerBitzer1cyclesPremiumCyvitixV330

} // end of namespace
