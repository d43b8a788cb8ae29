/*
 * Renders a detail view of one heat pump controller from a raw register snapshot, and sends
 * setpoint, bit and command changes back to it. UpdateUI takes the byte buffer, finds each 16-bit
 * register through CalAddress and decodes bits, signed or unsigned words and tenths scaling. It
 * then fills LEDs, state borders, text blocks and the shared ESSHeatpumpModel, while InitializeUI
 * blanks the same controls. The click handlers read the controller's recent_data, where the
 * register at address A sits at index A - 200, and pass a title, the current text, a range and an
 * optional sentinel to base-class setup helpers or to SetValueForController. Style and row-height
 * changes made from another thread are queued on the element's dispatcher first.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using Common;
using Util;
using XProtocol.SetupWindows;
using Facilities;

namespace XProtocol.DetailView
{
    public partial class DV_ESSHP103 : BaseDetailView
    {
        /// <summary>
        /// Shared model obtained from ani in Init. UpdateUI writes run flags, visibility flags and
        /// unit-less strings such as "25.3" into it. It is null until Init runs, so every
        /// constructor must reach Init before the first UpdateUI call.
        /// </summary>
        private ESSHeatpumpModel model = null;

        /// <summary>
        /// This constructor assigns no controller. The power and defrost handlers then show an
        /// invalid-controller error. The setup handlers dereference controller.recent_data
        /// directly, so a controller must be set before any of them is clicked.
        /// </summary>
        public DV_ESSHP103()
        {
            // InitializeComponent has to run before Init, because it loads the XAML resources and
            // named elements that Init and every update use.
            InitializeComponent();

            this.Init();
        }

        /// <summary>
        /// Constructor for a live controller. controllerName only labels the header text block;
        /// ctrl becomes the source of recent_data for every setup and command handler below.
        /// </summary>
        public DV_ESSHP103(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.UpdateTextBlock(txtDetailController, controllerName);

            // The controller is assigned before Init so that the view is fully bound before any
            // update or click can arrive.
            this.controller = ctrl;

            this.Init();
        }

        /// <summary>
        /// Binds the model once and caches the two state styles, so UpdateStateCall can swap a
        /// border's look without looking up a resource on each poll.
        /// </summary>
        private void Init()
        {
            this.model = this.ani.GetModel();

            // The styles come from the XAML loaded by InitializeComponent. If a key is missing,
            // the as cast yields null, and that null is what UpdateStateCall would later assign as
            // the border style.
            this.stateOnStyle = this.Resources["StateON"] as Style;
            this.stateOffStyle = this.Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// Cached ON and OFF styles for the state borders. Both stay null until Init has run.
        /// </summary>
        private Style stateOnStyle = null;
        private Style stateOffStyle = null;

        /// <summary>
        /// Applies the ON or OFF style to a state border from any thread. On the border's own
        /// thread it runs at once; otherwise it is queued with BeginInvoke, so the change lands
        /// after this call returns, in dispatcher order.
        /// </summary>
        private void UpdateState(Border bd, bool bValue)
        {
            if (bd.CheckAccess()) UpdateStateCall(bd, bValue);
            else bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), new object[] { bd, bValue });
        }

        /// <summary>
        /// Delegate type that lets BeginInvoke call UpdateStateCall with the border and the flag
        /// packed into an object array.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);
        /// <summary>
        /// Runs on the border's thread. true selects the cached ON style and false the OFF style.
        /// </summary>
        private void UpdateStateCall(Border bd, bool bValue)
        {
            if (bValue) bd.Style = this.stateOnStyle;
            else bd.Style = this.stateOffStyle;
        }

        /// <summary>
        /// Shows or collapses one row of the main value grid. It marshals to the dispatcher the
        /// same way UpdateState does, because callers are not assumed to be on the UI thread.
        /// </summary>
        private void ShowMainValue(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowMainValueCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowMainValueDelegate(ShowMainValueCall), new object[] { rdef, bShow });
        }

        private delegate void ShowMainValueDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// A visible row is a fixed 45 pixels high and a hidden row 0. The text block inside stays
        /// in the visual tree but takes no space.
        /// </summary>
        private void ShowMainValueCall(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Decodes one complete register snapshot into the view. Bit registers are read by offset
        /// from mGetConverterAddressPos, where data[offset] is the high byte and data[offset + 1]
        /// the low byte. The OCS and Remote masks 0x0100 and 0x0800 in the setup handlers match
        /// bits 0x01 and 0x08 of data[offset] here. Word values go through the CalAddress 16-bit
        /// readers, signed or unsigned. The buffer must reach every address read below; only null
        /// and empty are rejected before indexing.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer returns early and leaves every control as it was.
            // InitializeUI is the path that clears the view.
            if (data == null) return;
            if (data.Length == 0) return;
            byte[] byteP20 = new byte[2];

            short asShortV;
            ushort asUShortV;
            // Decoded readings in real units: the raw signed word times 0.1. Each one stays 0 when
            // its sensor is disabled.
            double tWaterIn = 0, tWaterOut = 0, tPHEIn = 0, tPHEOut = 0, tOATemp = 0, tCompRefIn = 0, tCompRefOut = 0, tCoolingCoilIn = 0;
            double tCoolingCoilOut = 0, tDRH = 0, tSuperheat = 0, tHP = 0, tLP = 0;

            int dataFlag = 0;

            // Tab trimming runs once per view for a NORMAL user: the first tab stays and every
            // later tab is hidden. For any other authority the flag stays false, so the test is
            // made again on each update.
            if (!this.bCheckUserAuth && this.OwnerAuthority == UserAuthority.NORMAL)
            {
                bool tF = true;
                foreach (TabItem item in this.tabControl.Items)
                {
                    // tF marks the first tab item, so it alone is skipped.
                    if (tF) tF = false;
                    else ShowControl(item, false);
                }
                // The flag is set inside the branch, so later updates skip the loop and do not
                // hide tabs again.
                this.bCheckUserAuth = true;
            }

            #region 운전 상태 표시

            // The low byte of 0xCF holds one bit per output, and each mask drives one LED. A byte
            // of 0x09 lights the pump (0x01) and the compressor (0x08) and leaves the other six
            // off.
            int offset = CalAddress.mGetConverterAddressPos(0xCF);
            SetLEDForSystem(data[offset + 1], 0x01, this.imgOutputPump);
            SetLEDForSystem(data[offset + 1], 0x02, this.imgOutputFan1);
            SetLEDForSystem(data[offset + 1], 0x04, this.imgOutputFan2);
            SetLEDForSystem(data[offset + 1], 0x08, this.imgOutputComp);
            SetLEDForSystem(data[offset + 1], 0x10, this.imgOutputHeatStatus);
            SetLEDForSystem(data[offset + 1], 0x20, this.imgOutputCoolStatus);
            SetLEDForSystem(data[offset + 1], 0x40, this.imgOutputCoolHeatStatus);
            SetLEDForSystem(data[offset + 1], 0x80, this.imgOutput4way);
            // The model receives the compressor bit on its own and a fan flag for either fan. The
            // combined mask 0x06 makes RunFan true when 0x02, 0x04 or both are set; with the byte
            // 0x04 alone it is still true.
            this.model.RunComp = ((byte)(data[offset + 1] & 0x08)) > 0;
            this.model.RunFan = ((byte)(data[offset + 1] & 0x06)) > 0;

            // Second output register. Only INJ, DRH and CCH in the low three bits and the alarm
            // bit 0x80 are shown; bits 0x08 to 0x40 drive nothing here.
            offset = CalAddress.mGetConverterAddressPos(0xD0);
            SetLEDForSystem(data[offset + 1], 0x01, imgOutputINJ);
            SetLEDForSystem(data[offset + 1], 0x02, imgOutputDRH);
            SetLEDForSystem(data[offset + 1], 0x04, imgOutputCCH);

            SetLEDForSystem(data[offset + 1], 0x80, imgOutputAlarm);

            #endregion

            #region 용량 표시

            // The sensor enable bits in 0x14E gate the main values. A set bit reads the matching
            // reading register, shows the row and sets the model flag. A clear bit collapses the
            // row and clears the flag but leaves the model's previous string untouched.
            offset = CalAddress.mGetConverterAddressPos(0x14E);
            if ((byte)(data[offset + 1] & 0x01) > 0)
            {
                // Readings are signed tenths: raw 253 gives 25.3℃ and raw -100 (0xFF9C) gives
                // -10.0℃.
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xD5);
                tOATemp = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtOATemp, string.Format("{0:F1}℃", tOATemp));
                dataFlag |= 1;
                ShowMainValue(rdefOATemp, true);

                model.IsShowOATemp = true;
                model.OATemp = string.Format("{0:F1}", tOATemp);
            }
            else
            {
                ShowMainValue(rdefOATemp, false);

                model.IsShowOATemp = false;
            }
            // Bit 0x02 of the same byte gates coil-in. Each following bit selects its own reading
            // address in sequence, from 0xD6 up to 0xDA.
            if ((byte)(data[offset + 1] & 0x02) > 0)
            {
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xD6);
                tCoolingCoilIn = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtCoilIn, string.Format("{0:F1}℃", tCoolingCoilIn));
                dataFlag |= 2;
                ShowMainValue(rdefCoilIn, true);

                model.IsShowCoilIn = true;
                model.CoilIn = string.Format("{0:F1}", tCoolingCoilIn);
            }
            else
            {
                ShowMainValue(rdefCoilIn, false);

                model.IsShowCoilIn = false;
            }
            if ((byte)(data[offset + 1] & 0x04) > 0)
            {
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xD7);
                tCoolingCoilOut = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtCoilOut, string.Format("{0:F1}℃", tCoolingCoilOut));
                dataFlag |= 4;
                ShowMainValue(rdefCoilOut, true);

                model.IsShowCoilOut = true;
                model.CoilOut = string.Format("{0:F1}", tCoolingCoilOut);
            }
            else
            {
                ShowMainValue(rdefCoilOut, false);

                model.IsShowCoilOut = false;
            }
            if ((byte)(data[offset + 1] & 0x08) > 0)
            {
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xD8);
                tCompRefIn = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtCompIn, string.Format("{0:F1}℃", tCompRefIn));
                dataFlag |= 8;
                ShowMainValue(rdefCompIn, true);

                model.IsShowCompIn = true;
                model.CompIn = string.Format("{0:F1}", tCompRefIn);
            }
            else
            {
                ShowMainValue(rdefCompIn, false);

                model.IsShowCompIn = false;
            }
            if ((byte)(data[offset + 1] & 0x10) > 0)
            {
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xD9);
                tCompRefOut = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtCompOut, string.Format("{0:F1}℃", tCompRefOut));
                dataFlag |= 16;
                ShowMainValue(rdefCompOut, true);

                model.IsShowCompOut = true;
                model.CompOut = string.Format("{0:F1}", tCompRefOut);
            }
            else
            {
                ShowMainValue(rdefCompOut, false);

                model.IsShowCompOut = false;
            }
            // DRH follows the same pattern, but only its text and row change. No model property is
            // written for it.
            if ((byte)(data[offset + 1] & 0x20) > 0)
            {
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xDA);
                tDRH = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtDRH, string.Format("{0:F1}℃", tDRH));
                dataFlag |= 32;
                ShowMainValue(rdefDRH, true);
            }
            else
            {
                ShowMainValue(rdefDRH, false);
            }

            // The water and plate heat exchanger sensors have their own enable register, 0x1B3.
            // Its bits 0x01 to 0x08 select readings 0xE5 to 0xE8 in the same way as the 0x14E
            // group.
            offset = CalAddress.mGetConverterAddressPos(0x1B3);
            if ((byte)(data[offset + 1] & 0x01) > 0)
            {
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xE5);
                tWaterIn = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtWaterIn, string.Format("{0:F1}℃", tWaterIn));
                dataFlag |= 256;
                ShowMainValue(rdefWaterIn, true);

                model.IsShowWaterIn = true;
                model.WaterIn = string.Format("{0:F1}", tWaterIn);
            }
            else
            {
                ShowMainValue(rdefWaterIn, false);

                model.IsShowWaterIn = false;
            }
            if ((byte)(data[offset + 1] & 0x02) > 0)
            {
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xE6);
                tWaterOut = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtWaterOut, string.Format("{0:F1}℃", tWaterOut));
                dataFlag |= 512;
                ShowMainValue(rdefWaterOut, true);

                model.IsShowWaterOut = true;
                model.WaterOut = string.Format("{0:F1}", tWaterOut);
            }
            else
            {
                ShowMainValue(rdefWaterOut, false);

                model.IsShowWaterOut = false;
            }
            if ((byte)(data[offset + 1] & 0x04) > 0)
            {
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xE7);
                tPHEIn = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtPHEIn, string.Format("{0:F1}℃", tPHEIn));
                dataFlag |= 1024;
                ShowMainValue(rdefPHEIn, true);

                model.IsShowPHEIn = true;
                model.PHEIn = string.Format("{0:F1}", tPHEIn);
            }
            else
            {
                ShowMainValue(rdefPHEIn, false);

                model.IsShowPHEIn = false;
            }
            if ((byte)(data[offset + 1] & 0x08) > 0)
            {
                asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xE8);
                tPHEOut = ((double)asShortV) * 0.1;
                UpdateTextBlock(this.txtPHEOut, string.Format("{0:F1}℃", tPHEOut));
                dataFlag |= 2048;
                ShowMainValue(rdefPHEOut, true);

                model.IsShowPHEOut = true;
                model.PHEOut = string.Format("{0:F1}", tPHEOut);
            }
            else
            {
                ShowMainValue(rdefPHEOut, false);

                model.IsShowPHEOut = false;
            }

            // Superheat, HP and LP have no enable bit and are always written: to the view with a
            // unit and to the model as a bare number. Raw 152 at 0xEF shows "15.2bar" on screen
            // and stores "15.2" in the model.
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xEE);
            tSuperheat = ((double)asShortV) * 0.1;
            UpdateTextBlock(this.txtSuperheat, string.Format("{0:F1}℃", tSuperheat));
            model.SuperheatDegree = string.Format("{0:F1}", tSuperheat);

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xEF);
            tHP = ((double)asShortV) * 0.1;
            UpdateTextBlock(this.txtHP, string.Format("{0:F1}bar", tHP));
            model.HP = string.Format("{0:F1}", tHP);

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0xF0);
            tLP = ((double)asShortV) * 0.1;
            UpdateTextBlock(this.txtLP, string.Format("{0:F1}bar", tLP));
            model.LP = string.Format("{0:F1}", tLP);

            // The three countdown registers 0xFA, 0xFB and 0xFC are tried in that order, and the
            // first non-zero one is shown in seconds. If all three are zero, the text is blanked.
            // With values 0, 45 and 10, the display shows 45 followed by the localized sec string.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0xFA);
            if (asUShortV > 0)
            {
                UpdateTextBlock(this.txtOutageRecovery, string.Format("{0}{1}", asUShortV, Res2Str("sec")));
            }
            else
            {
                asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0xFB);
                if (asUShortV > 0)
                {
                    UpdateTextBlock(this.txtOutageRecovery, string.Format("{0}{1}", asUShortV, Res2Str("sec")));
                }
                else
                {
                    asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0xFC);
                    if (asUShortV > 0)
                    {
                        UpdateTextBlock(this.txtOutageRecovery, string.Format("{0}{1}", asUShortV, Res2Str("sec")));
                    }
                    else
                    {
                        UpdateTextBlock(this.txtOutageRecovery, "");
                    }
                }

            }
            //=====================================================================================
            // 41. Analog Output (%변환20 ) AO Prop Addr(0xDD)
            //=====================================================================================
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0xDD);
            // Shown as a whole percentage without scaling: raw 73 gives "73%".
            UpdateTextBlock(this.txtAOPressureProp, string.Format("{0}%", asUShortV));

            #endregion

            #region 입/출력 상태 표시

            // Register 0x129 carries the command bits that the power and defrost handlers toggle.
            // Bit 0x01 drives the power button image, bit 0x10 both the defrost button and the
            // defrost state border, and bits 0x02, 0x04 and 0x08 the run, cooling and heating
            // borders.
            offset = CalAddress.mGetConverterAddressPos(0x129);
            this.SetImagePowerButton(this.imgPower, data[offset + 1], 0x01);
            this.SetImageDefrostButton(this.imgForcedDefrosting, data[offset + 1], 0x10);
            UpdateState(stateRealRun, (data[offset + 1] & 0x02) > 0);
            UpdateState(stateCooling, (data[offset + 1] & 0x04) > 0);
            UpdateState(stateHeating, (data[offset + 1] & 0x08) > 0);
            UpdateState(this.stateDefrost, (data[offset + 1] & 0x10) > 0);
            // data[offset + 0] is the high byte, so this tests bit 0x8000 of the word. A set bit
            // makes the remote-stop text visible.
            ShowControl(this.txtRemoteStop, (data[offset + 0] & 0x80) > 0);

            // Warning word 0x12A feeds sixteen LEDs from one register. Low-byte bits 0x01 to 0x80
            // drive the first eight warnings and high-byte bits drive the next eight.
            offset = CalAddress.mGetConverterAddressPos(0x12A);
            SetLEDForWarning(data[offset + 1], 0x01, this.imgWarnPump);
            SetLEDForWarning(data[offset + 1], 0x02, this.imgWarnFan1);
            SetLEDForWarning(data[offset + 1], 0x04, this.imgWarnFan2);
            SetLEDForWarning(data[offset + 1], 0x08, this.imgWarnComp);
            SetLEDForWarning(data[offset + 1], 0x10, this.imgWarnWFS1);
            SetLEDForWarning(data[offset + 1], 0x20, this.imgWarnWFS2);
            SetLEDForWarning(data[offset + 1], 0x40, this.imgWarnNPR);
            SetLEDForWarning(data[offset + 1], 0x80, this.imgWarnCoolingWaterOutLowTemp);
            SetLEDForWarning(data[offset + 0], 0x01, this.imgWarnHeatingWaterOutHighTemp);
            SetLEDForWarning(data[offset + 0], 0x02, this.imgWarnHeatingWaterOutLowTemp);
            SetLEDForWarning(data[offset + 0], 0x04, this.imgWarnCoolingWaterOutHighTemp);
            SetLEDForWarning(data[offset + 0], 0x08, this.imgWarnDefrostUnstable);
            SetLEDForWarning(data[offset + 0], 0x10, this.imgWarnLPUnstable);
            SetLEDForWarning(data[offset + 0], 0x20, this.imgWarnOAInhaleTempDiff);
            SetLEDForWarning(data[offset + 0], 0x40, this.imgWarnDischargeTemp);
            SetLEDForWarning(data[offset + 0], 0x80, this.imgWarnHP);

            // Only the low four bits of 0x12B are shown: LP, emergency HP, freeze and OCS.
            offset = CalAddress.mGetConverterAddressPos(0x12B);
            SetLEDForWarning(data[offset + 1], 0x01, this.imgWarnLP);
            SetLEDForWarning(data[offset + 1], 0x02, this.imgWarnEmergencyHP);
            SetLEDForWarning(data[offset + 1], 0x04, this.imgWarnFreeze);
            SetLEDForWarning(data[offset + 1], 0x08, this.imgWarnOCS);

            // 0x12C packs eight AI warnings into its low byte and eight port warnings into its
            // high byte.
            offset = CalAddress.mGetConverterAddressPos(0x12C);
            SetLEDForWarning(data[offset + 1], 0x01, this.imgWarnAI1);
            SetLEDForWarning(data[offset + 1], 0x02, this.imgWarnAI2);
            SetLEDForWarning(data[offset + 1], 0x04, this.imgWarnAI3);
            SetLEDForWarning(data[offset + 1], 0x08, this.imgWarnAI4);
            SetLEDForWarning(data[offset + 1], 0x10, this.imgWarnAI5);
            SetLEDForWarning(data[offset + 1], 0x20, this.imgWarnAI6);
            SetLEDForWarning(data[offset + 1], 0x40, this.imgWarnAI7);
            SetLEDForWarning(data[offset + 1], 0x80, this.imgWarnAI8);
            SetLEDForWarning(data[offset + 0], 0x01, this.imgWarnMC8NTPort1);
            SetLEDForWarning(data[offset + 0], 0x02, this.imgWarnMC8NTPort2);
            SetLEDForWarning(data[offset + 0], 0x04, this.imgWarnMC8NTPort3);
            SetLEDForWarning(data[offset + 0], 0x08, this.imgWarnMC8NTPort4);
            SetLEDForWarning(data[offset + 0], 0x10, this.imgWarnMC8NTPort5);
            SetLEDForWarning(data[offset + 0], 0x20, this.imgWarnMC8NTPort6);
            SetLEDForWarning(data[offset + 0], 0x40, this.imgWarnMC8NTPort7);
            SetLEDForWarning(data[offset + 0], 0x80, this.imgWarnMC8NTPort8);

            // Sensor and communication faults use the low four bits of 0x12D.
            offset = CalAddress.mGetConverterAddressPos(0x12D);
            SetLEDForWarning(data[offset + 1], 0x01, this.imgWarnHPSensor);
            SetLEDForWarning(data[offset + 1], 0x02, this.imgWarnLPSensor);
            SetLEDForWarning(data[offset + 1], 0x04, this.imgWarnPressureSensorComm);
            SetLEDForWarning(data[offset + 1], 0x08, this.imgWarnMC8NTComm);

            // The mode is read with the high bit ignored. Values 0, 1 and 2 pick a localized
            // label; any other value shows the literal "unknown".
            asUShortV = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 0x12E);
            if (asUShortV == 0x00)
            {
                UpdateTextBlock(this.txtSetupOPMode, Res2Str("cooling"));
            }
            else if (asUShortV == 0x01)
            {
                UpdateTextBlock(this.txtSetupOPMode, Res2Str("heating"));
            }
            else if (asUShortV == 0x02)
            {
                UpdateTextBlock(this.txtSetupOPMode, Res2Str("cooling_heating"));
            }
            else UpdateTextBlock(this.txtSetupOPMode, "unknown");

            // IsHeating is true only for mode 1. Mode 2 (cooling_heating) and unknown values leave
            // it false.
            this.model.IsHeating = asUShortV == 0x01;

            // Setpoints are signed tenths. The float cast before * 0.1 still gives a double for
            // formatting, so raw 450 shows "45.0℃".
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0x12F);
            UpdateTextBlock(this.txtSetupHeatingTemper, string.Format("{0:F1}℃", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0x130);
            UpdateTextBlock(this.txtSetupCoolingTemper, string.Format("{0:F1}℃", (float)(asShortV) * 0.1));

            // Delay registers use 0 for unused. This matches the handlers, which accept 1 to 250
            // seconds and offer 0 as the unused choice. Raw 30 shows 30 followed by the sec
            // string.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X132);
            if (asUShortV == 0) UpdateTextBlock(this.txtSetupOutageRecovery, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupOutageRecovery, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X133);
            if (asUShortV == 0) UpdateTextBlock(this.txtSetupPumpStopDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupPumpStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X134);
            if (asUShortV == 0) UpdateTextBlock(this.txtSetupRestartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupRestartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X135);
            if (asUShortV == 0) UpdateTextBlock(this.txtSetup4waySwitchingDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetup4waySwitchingDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X136);
            UpdateTextBlock(this.txtSetupHeatingMax, string.Format("{0:F1}℃", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X137);
            UpdateTextBlock(this.txtSetupHeatingDev, string.Format("{0:F1}℃", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X138);
            UpdateTextBlock(this.txtSetupCoolingMin, string.Format("{0:F1}℃", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X139);
            UpdateTextBlock(this.txtSetupCoolingDev, string.Format("{0:F1}℃", (float)(asShortV) * 0.1));

            // Pump run mode: 0 is unused, 1 the always2 label, 2 the run label, and anything else
            // the literal "unknown". btnSetupPumpRun_Click lists the same three values.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X13A);
            if (asUShortV == 0) UpdateTextBlock(this.txtSetupPumpRun, Res2Str("unused"));
            else if (asUShortV == 1) UpdateTextBlock(this.txtSetupPumpRun, Res2Str("always2"));
            else if (asUShortV == 2) UpdateTextBlock(this.txtSetupPumpRun, Res2Str("run"));
            else UpdateTextBlock(this.txtSetupPumpRun, "unknown");

            // The aux setpoints are read unsigned. 0 means unused; any other value is tenths, so
            // raw 355 shows 35.5℃. The deviation fields that follow have no unused case.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X13B);
            if (asUShortV == 0) UpdateTextBlock(this.txtAuxSetupINJTemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtAuxSetupINJTemp, string.Format("{0:F1}℃", (float)(asUShortV) * 0.1));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X13C);
            UpdateTextBlock(this.txtAuxSetupINJDev, string.Format("{0:F1}℃", (float)(asUShortV) * 0.1));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X13D);
            if (asUShortV == 0) UpdateTextBlock(this.txtAuxSetupDRHTemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtAuxSetupDRHTemp, string.Format("{0:F1}℃", (float)(asUShortV) * 0.1));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X13E);
            UpdateTextBlock(this.txtAuxSetupDRHDev, string.Format("{0:F1}℃", (float)(asUShortV) * 0.1));
            
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X13F);
            if (asUShortV == 0) UpdateTextBlock(this.txtAuxSetupCCHTemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtAuxSetupCCHTemp, string.Format("{0:F1}℃", (float)(asUShortV) * 0.1));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X140);
            UpdateTextBlock(this.txtAuxSetupCCHDev, string.Format("{0:F1}℃", (float)(asUShortV) * 0.1));

            // Defrost suspend and operation times are whole minutes with 0 as unused. Their setup
            // handlers limit them to 1 to 30 minutes.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X141);
            if (asUShortV == 0) UpdateTextBlock(this.txtDefrostSetupSuspendTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtDefrostSetupSuspendTime, string.Format("{0}{1}", asUShortV, Res2Str("minute")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X142);
            if (asUShortV == 0) UpdateTextBlock(this.txtDefrostSetupOATemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtDefrostSetupOATemp, string.Format("{0:F1}℃", (float)(asUShortV) * 0.1));

            // The OA-to-coil-out difference is shown even when zero, while its handler offers 0 as
            // the unused choice.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X143);
            UpdateTextBlock(this.txtDefrostSetupOACoilOutTempDiff, string.Format("{0:F1}℃", (float)(asUShortV) * 0.1));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X144);
            if (asUShortV == 0) UpdateTextBlock(this.txtDefrostSetupOPTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtDefrostSetupOPTime, string.Format("{0}{1}", asUShortV, Res2Str("minute")));

            // Coil-in pressure uses -401 as its unused value. That is one raw step below the -40.0
            // bar (-400) lower limit in btnDefrostSetupCoilIn_Click, so it cannot collide with a
            // setting the handler accepts.
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X145);
            if (asShortV == -401) UpdateTextBlock(this.txtDefrostSetupCoilIn, Res2Str("unused"));
            else UpdateTextBlock(this.txtDefrostSetupCoilIn, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            // The pressure setpoints use -11 as unused, one raw step below the -1.0 bar (-10)
            // minimum their handlers allow. Raw 125 shows 12.5bar.
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X146);
            if (asShortV == -11) UpdateTextBlock(this.txtAOSetupHeatingPressure, Res2Str("unused"));
            else UpdateTextBlock(this.txtAOSetupHeatingPressure, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X147);
            UpdateTextBlock(this.txtAOSetupHeatingPressureDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            // The proportional limits are plain integer percentages with no 0.1 scaling; raw 40
            // shows 40%.
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X148);
            UpdateTextBlock(this.txtAOSetupHeatingPropMin, string.Format("{0}%", asShortV));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X149);
            UpdateTextBlock(this.txtAOSetupHeatingPropMax, string.Format("{0}%", asShortV));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X14A);
            if (asShortV == -11) UpdateTextBlock(this.txtAOSetupCoolingProp, Res2Str("unused"));
            else UpdateTextBlock(this.txtAOSetupCoolingProp, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X14B);
            UpdateTextBlock(this.txtAOSetupCoolingPressureDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X14C);
            UpdateTextBlock(this.txtAOSetupCoolingPropMin, string.Format("{0}%", asShortV));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X14D);
            UpdateTextBlock(this.txtAOSetupCoolingPropMax, string.Format("{0}%", asShortV));

            // Reads 0x14E again to list each sensor's enable bit as used or unused. These are the
            // bits that SetSensorValue toggles and that gate the main value rows above.
            offset = CalAddress.mGetConverterAddressPos(0x14E);
            UpdateTextBlock(this.txtSensorSetupUseOA, ((byte)(data[offset + 1] & 0x01)) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(this.txtSensorSetupUseCoilIn, ((byte)(data[offset + 1] & 0x02)) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(this.txtSensorSetupUseCoilOut, ((byte)(data[offset + 1] & 0x04)) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(this.txtSensorSetupUseCompIn, ((byte)(data[offset + 1] & 0x08)) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(this.txtSensorSetupUseCompOut, ((byte)(data[offset + 1] & 0x10)) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(this.txtSensorSetupUseDRH, ((byte)(data[offset + 1] & 0x20)) > 0 ? Res2Str("used") : Res2Str("unused"));

            // Calibration offsets are signed tenths, so raw -15 shows -1.5℃. Addresses 0x155 and
            // 0x156 are not read between DRH and inlet.
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X14F);
            UpdateTextBlock(this.txtSensorSetupCalOA, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X150);
            UpdateTextBlock(this.txtSensorSetupCalCoilIn, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X151);
            UpdateTextBlock(this.txtSensorSetupCalCoilOut, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X152);
            UpdateTextBlock(this.txtSensorSetupCalCompIn, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X153);
            UpdateTextBlock(this.txtSensorSetupCalCompOut, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X154);
            UpdateTextBlock(this.txtSensorSetupCalDRH, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X157);
            UpdateTextBlock(this.txtSensorSetupCalInlet, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X158);
            UpdateTextBlock(this.txtSensorSetupCalOutlet, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X159);
            UpdateTextBlock(this.txtSensorSetupCalPHEIn, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X15A);
            UpdateTextBlock(this.txtSensorSetupCalPHEOut, string.Format("{0:F1}℃", asShortV * 0.1));

            // Contact type register 0x15F shows a set bit as N.C and a clear bit as N.O. The eight
            // low-byte bits cover pump through defrost; high-byte bits 0x01 and 0x08 (word masks
            // 0x0100 and 0x0800) cover OCS and remote.
            offset = CalAddress.mGetConverterAddressPos(0x15F);
            UpdateTextBlock(this.txtCPSetupPump, ((byte)(data[offset + 1] & 0x01)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(this.txtCPSetupFan1, ((byte)(data[offset + 1] & 0x02)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(this.txtCPSetupFan2, ((byte)(data[offset + 1] & 0x04)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(this.txtCPSetupComp, ((byte)(data[offset + 1] & 0x08)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(this.txtCPSetupWFS1, ((byte)(data[offset + 1] & 0x10)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(this.txtCPSetupWFS2, ((byte)(data[offset + 1] & 0x20)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(this.txtCPSetupRP, ((byte)(data[offset + 1] & 0x40)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(this.txtCPSetupDEF, ((byte)(data[offset + 1] & 0x80)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(this.txtCPSetupOCS, ((byte)(data[offset + 0] & 0x01)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(this.txtCPSetupRemote, ((byte)(data[offset + 0] & 0x08)) > 0 ? "N.C" : "N.O");

            // Per-input times at 0x161 to 0x169 and at 0x16C: 0 is unused, otherwise whole
            // seconds. 0x16A and 0x16B are not read.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X161);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupPump, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupPump, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X162);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupFan1, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupFan1, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X163);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupFan2, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupFan2, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X164);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupComp, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupComp, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X165);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupWFS1, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupWFS1, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X166);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupWFS2, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupWFS2, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X167);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupRP, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupRP, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X168);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupDEF, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupDEF, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X169);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupOCS, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupOCS, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X16C);
            if (asUShortV == 0) UpdateTextBlock(this.txtISTSetupRemote, Res2Str("unused"));
            else UpdateTextBlock(this.txtISTSetupRemote, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            // Alarm thresholds are signed. 0 means unused; any other value is tenths, so raw 75
            // shows 7.5℃.
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X173);
            if (asShortV == 0) UpdateTextBlock(this.txtAlarmSetupCoolingWaterOutLowTemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtAlarmSetupCoolingWaterOutLowTemp, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X174);
            if (asShortV == 0) UpdateTextBlock(this.txtAlarmSetupHeatingWaterOutHighTemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtAlarmSetupHeatingWaterOutHighTemp, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X175);
            if (asShortV == 0) UpdateTextBlock(this.txtAlarmSetupHeatingWaterOutLowTemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtAlarmSetupHeatingWaterOutLowTemp, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X176);
            if (asShortV == 0) UpdateTextBlock(this.txtAlarmSetupCoolingWaterOutHighTemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtAlarmSetupCoolingWaterOutHighTemp, string.Format("{0:F1}℃", asShortV * 0.1));

            // These two thresholds count events per hour instead of degrees and are shown
            // unscaled.
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X177);
            if (asShortV == 0) UpdateTextBlock(this.txtAlarmSetupDefrostUnstable, Res2Str("unused"));
            else UpdateTextBlock(this.txtAlarmSetupDefrostUnstable, string.Format("{0}{1}", asShortV, Res2Str("count_per_hour")));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X178);
            if (asShortV == 0) UpdateTextBlock(this.txtAlarmSetupLPUnstable, Res2Str("unused"));
            else UpdateTextBlock(this.txtAlarmSetupLPUnstable, string.Format("{0}{1}", asShortV, Res2Str("count_per_hour")));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X179);
            if (asShortV == 0) UpdateTextBlock(this.txtAlarmSetupOAInhaleTempDiff, Res2Str("unused"));
            else UpdateTextBlock(this.txtAlarmSetupOAInhaleTempDiff, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X17A);
            if (asShortV == 0) UpdateTextBlock(this.txtAlarmSetupDischargeHighTemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtAlarmSetupDischargeHighTemp, string.Format("{0:F1}℃", asShortV * 0.1));

            // Accumulated counters are unsigned and unscaled, so the largest value the reader can
            // give is 65535.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X17B);
            UpdateTextBlock(this.txtAccumEqpRun, string.Format("{0}{1}", asUShortV, Res2Str("hours")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X17C);
            UpdateTextBlock(this.txtAccumFan1, string.Format("{0}{1}", asUShortV, Res2Str("hours")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X17D);
            UpdateTextBlock(this.txtAccumFan2, string.Format("{0}{1}", asUShortV, Res2Str("hours")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X17E);
            UpdateTextBlock(this.txtAccumComp, string.Format("{0}{1}", asUShortV, Res2Str("hours")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X17F);
            UpdateTextBlock(this.txtAccumDefrost, string.Format("{0}{1}", asUShortV, Res2Str("count")));

            // The DCH block: start delays treat 0 as unused; stop delays are always shown in
            // seconds, even 0; the three pressure points treat -11 as unused; the two deviations
            // are plain tenths of a bar.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X187);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCHSetupStatusStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCHSetupStatusStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X188);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCHSetupFanStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCHSetupFanStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X189);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCHSetupCompStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCHSetupCompStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X18A);
            UpdateTextBlock(this.txtDCHSetupStatusStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X18B);
            UpdateTextBlock(this.txtDCHSetupFanStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X18C);
            UpdateTextBlock(this.txtDCHSetupCompStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X18D);
            if (asShortV == -11) UpdateTextBlock(this.txtDCHSetupHPS, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCHSetupHPS, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X18E);
            if (asShortV == -11) UpdateTextBlock(this.txtDCHSetupHPC, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCHSetupHPC, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X18F);
            if (asShortV == -11) UpdateTextBlock(this.txtDCHSetupLPS, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCHSetupLPS, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X190);
            UpdateTextBlock(this.txtDCHSetupHPCDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X191);
            UpdateTextBlock(this.txtDCHSetupLPSDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            // The DCC, DCCH and DCDef blocks repeat the DCH layout at a stride of 11 registers:
            // 0x187, 0x192, 0x19D, 0x1A8.
            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X192);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCCSetupStatusStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCSetupStatusStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X193);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCCSetupFanStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCSetupFanStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X194);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCCSetupCompStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCSetupCompStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X195);
            UpdateTextBlock(this.txtDCCSetupStatusStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X196);
            UpdateTextBlock(this.txtDCCSetupFanStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X197);
            UpdateTextBlock(this.txtDCCSetupCompStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X198);
            if (asShortV == -11) UpdateTextBlock(this.txtDCCSetupHPS, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCSetupHPS, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X199);
            if (asShortV == -11) UpdateTextBlock(this.txtDCCSetupHPC, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCSetupHPC, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X19A);
            if (asShortV == -11) UpdateTextBlock(this.txtDCCSetupLPS, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCSetupLPS, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X19B);
            UpdateTextBlock(this.txtDCCSetupHPCDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X19C);
            UpdateTextBlock(this.txtDCCSetupLPSDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X19D);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCCHSetupStatusStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCHSetupStatusStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X19E);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCCHSetupFanStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCHSetupFanStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X19F);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCCHSetupCompStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCHSetupCompStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X1A0);
            UpdateTextBlock(this.txtDCCHSetupStatusStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X1A1);
            UpdateTextBlock(this.txtDCCHSetupFanStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X1A2);
            UpdateTextBlock(this.txtDCCHSetupCompStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1A3);
            if (asShortV == -11) UpdateTextBlock(this.txtDCCHSetupHPS, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCHSetupHPS, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1A4);
            if (asShortV == -11) UpdateTextBlock(this.txtDCCHSetupHPC, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCHSetupHPC, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1A5);
            if (asShortV == -11) UpdateTextBlock(this.txtDCCHSetupLPS, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCCHSetupLPS, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1A6);
            UpdateTextBlock(this.txtDCCHSetupHPCDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1A7);
            UpdateTextBlock(this.txtDCCHSetupLPSDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X1A8);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCDefSetupStatusStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCDefSetupStatusStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X1A9);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCDefSetupFanStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCDefSetupFanStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X1AA);
            if (asUShortV == 0) UpdateTextBlock(this.txtDCDefSetupCompStartDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCDefSetupCompStartDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X1AB);
            UpdateTextBlock(this.txtDCDefSetupStatusStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X1AC);
            UpdateTextBlock(this.txtDCDefSetupFanStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asUShortV = CalAddress.mGetConverterAddrToUInt16(data, 0X1AD);
            UpdateTextBlock(this.txtDCDefSetupCompStopDelay, string.Format("{0}{1}", asUShortV, Res2Str("sec")));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1AE);
            if (asShortV == -11) UpdateTextBlock(this.txtDCDefSetupHPS, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCDefSetupHPS, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1AF);
            if (asShortV == -11) UpdateTextBlock(this.txtDCDefSetupHPC, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCDefSetupHPC, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1B0);
            if (asShortV == -11) UpdateTextBlock(this.txtDCDefSetupLPS, Res2Str("unused"));
            else UpdateTextBlock(this.txtDCDefSetupLPS, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1B1);
            UpdateTextBlock(this.txtDCDefSetupHPCDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1B2);
            UpdateTextBlock(this.txtDCDefSetupLPSDev, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            // The water and PHE enable bits in 0x1B3 are listed as used or unused, like the 0x14E
            // group.
            offset = CalAddress.mGetConverterAddressPos(0x1B3);
            UpdateTextBlock(this.txtSensorSetupUseInlet, ((byte)(data[offset + 1] & 0x01)) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(this.txtSensorSetupUseOutlet, ((byte)(data[offset + 1] & 0x02)) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(this.txtSensorSetupUsePHEIn, ((byte)(data[offset + 1] & 0x04)) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(this.txtSensorSetupUsePHEOut, ((byte)(data[offset + 1] & 0x08)) > 0 ? Res2Str("used") : Res2Str("unused"));

            // Freeze protection uses -501 as unused, one raw step below the -50.0℃ (-500) lower
            // bound in its handler.
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1B6);
            if (asShortV == -501) UpdateTextBlock(this.txtAlarmSetupFreezeProtection, Res2Str("unused"));
            else UpdateTextBlock(this.txtAlarmSetupFreezeProtection, string.Format("{0:F1}℃", asShortV * 0.1));

            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1B7);
            UpdateTextBlock(this.txtDefrostSetupOACompInTempDiff, string.Format("{0:F1}℃", (float)(asShortV) * 0.1));

            // Fin HP shares the -11 unused value of the other pressure settings.
            asShortV = CalAddress.mGetConverterAddrToInt16(data, 0X1B8);
            if (asShortV == -11) UpdateTextBlock(this.txtDefrostSetupFinHP, Res2Str("unused"));
            else UpdateTextBlock(this.txtDefrostSetupFinHP, string.Format("{0:F1}bar", (float)(asShortV) * 0.1));

            #endregion
        }
        /// <summary>
        /// Set once the tab trimming for a NORMAL user has run, so the tabs are hidden only once.
        /// </summary>
        private bool bCheckUserAuth = false;
        /// <summary>
        /// Toggles the defrost command bit 0x10 of register 0x129 after a yes/no prompt. The
        /// current word is taken from recent_data[97], which is 0x129 (297) minus 200, so the
        /// prompt reflects the last stored snapshot rather than the screen.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort eAddress = 0x129;
            ushort eValue;
            eValue = (ushort)this.controller.recent_data[97];

            byte mask = 0x10;
            // The current bit chooses the prompt: a set bit asks to stop defrosting and a clear
            // bit asks to start.
            bool OPvalue = (eValue & mask) > 0;
            MessageBoxResult mr;

            if (OPvalue) mr = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else mr = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (mr == MessageBoxResult.No) return;

            // After confirmation the bit is inverted, and the new state decides both the written
            // word and the log text.
            OPvalue = !OPvalue;
            // Clears bit 0x10 and keeps every other bit. ~mask promotes to int 0xFFFFFFEF, so the
            // AND drops only 0x10. A word of 0x0013 becomes 0x0003 for a stop request and stays
            // 0x0013 for a start.
            ushort setValue = (ushort)(eValue & (0xFF00 | ~mask));
            if (OPvalue) setValue |= mask;

            Console.WriteLine((int)eValue);

            string tempMsg = string.Format("{0} : {1}", Res2Str("defrost"), OPvalue ? Res2Str("run") : Res2Str("stop"));

            // The 0x02 tag and 1 or 0 travel with the write. On false, the manager's DisplayErrMsg
            // is shown instead of the applied notice.
            if (SetValueForController(eAddress, setValue, tempMsg, 0x02, (OPvalue ? (int)1 : (int)0)))
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            else
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Power toggle for bit 0x01 of 0x129. The current word is read from recent_data[97], as in
        /// the defrost handler, and the same prompt, invert and write sequence follows.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort eAddress = 0x129;
            ushort eValue;
            eValue = (ushort)this.controller.recent_data[97];

            byte mask = 0x01;
            bool OPvalue = (eValue & mask) > 0;
            MessageBoxResult mr;

            if (OPvalue) mr = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else mr = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (mr == MessageBoxResult.No) return;

            OPvalue = !OPvalue;
            // The written word is exactly 0x0001 or 0x0000, so every other bit of 0x129, including
            // the defrost bit 0x10, is sent as zero.
            ushort setValue = 0x0000;
            if (OPvalue) setValue = mask;

            string tempMsg = string.Format("{0} : {1}", Res2Str("operation"), OPvalue ? Res2Str("run") : Res2Str("stop"));

            // This write carries tag 0x01 where defrost uses 0x02. A true result shows the applied
            // notice, and false shows the manager's error text.
            if (SetValueForController(eAddress, setValue, tempMsg, 0x01, (OPvalue ? (int)1 : (int)0)))
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            else
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Returns the view to a blank state: buttons and state borders off, every value and setup
        /// text empty, and each LED driven with a zero byte and zero mask. Row heights, the
        /// remote-stop text and the model keep whatever UpdateUI last set.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(this.imgPower, 0, 0);
            SetImageDefrostButton(this.imgForcedDefrosting, 0, 0);
            UpdateState(stateCooling, false);
            UpdateState(stateHeating, false);
            UpdateState(stateRealRun, false);
            UpdateState(stateDefrost, false);

            UpdateTextBlock(this.txtWaterIn, "");
            UpdateTextBlock(this.txtWaterOut, "");
            UpdateTextBlock(this.txtPHEIn, "");
            UpdateTextBlock(this.txtPHEOut, "");
            UpdateTextBlock(this.txtOATemp, "");
            UpdateTextBlock(this.txtCompIn, "");
            UpdateTextBlock(this.txtCompOut, "");
            UpdateTextBlock(this.txtSuperheat, "");
            UpdateTextBlock(this.txtCoilIn, "");
            UpdateTextBlock(this.txtCoilOut, "");
            UpdateTextBlock(this.txtDRH, "");
            UpdateTextBlock(this.txtHP, "");
            UpdateTextBlock(this.txtLP, "");
            UpdateTextBlock(this.txtAOPressureProp, "");


            SetLEDForSystem(0x00, 0x00, this.imgOutputPump);
            SetLEDForSystem(0x00, 0x00, this.imgOutputFan1);
            SetLEDForSystem(0x00, 0x00, this.imgOutputFan2);
            SetLEDForSystem(0x00, 0x00, this.imgOutputComp);
            SetLEDForSystem(0x00, 0x00, this.imgOutputHeatStatus);
            SetLEDForSystem(0x00, 0x00, this.imgOutputCoolStatus);
            SetLEDForSystem(0x00, 0x00, this.imgOutputCoolHeatStatus);
            SetLEDForSystem(0x00, 0x00, this.imgOutput4way);

            SetLEDForSystem(0x00, 0x00, this.imgOutputINJ);
            SetLEDForSystem(0x00, 0x00, this.imgOutputDRH);
            SetLEDForSystem(0x00, 0x00, this.imgOutputCCH);

            SetLEDForSystem(0x00, 0x00, this.imgOutputAlarm);

            SetLEDForWarning(0x00, 0x00, this.imgWarnPump);
            SetLEDForWarning(0x00, 0x00, this.imgWarnFan1);
            SetLEDForWarning(0x00, 0x00, this.imgWarnFan2);
            SetLEDForWarning(0x00, 0x00, this.imgWarnComp);
            SetLEDForWarning(0x00, 0x00, this.imgWarnWFS1);
            SetLEDForWarning(0x00, 0x00, this.imgWarnWFS2);
            SetLEDForWarning(0x00, 0x00, this.imgWarnNPR);
            SetLEDForWarning(0x00, 0x00, this.imgWarnCoolingWaterOutLowTemp);
            SetLEDForWarning(0x00, 0x00, this.imgWarnHeatingWaterOutHighTemp);
            SetLEDForWarning(0x00, 0x00, this.imgWarnHeatingWaterOutLowTemp);
            SetLEDForWarning(0x00, 0x00, this.imgWarnCoolingWaterOutHighTemp);
            SetLEDForWarning(0x00, 0x00, this.imgWarnDefrostUnstable);
            SetLEDForWarning(0x00, 0x00, this.imgWarnLPUnstable);
            SetLEDForWarning(0x00, 0x00, this.imgWarnOAInhaleTempDiff);
            SetLEDForWarning(0x00, 0x00, this.imgWarnDischargeTemp);
            SetLEDForWarning(0x00, 0x00, this.imgWarnHP);
            SetLEDForWarning(0x00, 0x00, this.imgWarnLP);
            SetLEDForWarning(0x00, 0x00, this.imgWarnEmergencyHP);
            SetLEDForWarning(0x00, 0x00, this.imgWarnAI1);
            SetLEDForWarning(0x00, 0x00, this.imgWarnAI2);
            SetLEDForWarning(0x00, 0x00, this.imgWarnAI3);
            SetLEDForWarning(0x00, 0x00, this.imgWarnAI4);
            SetLEDForWarning(0x00, 0x00, this.imgWarnAI5);
            SetLEDForWarning(0x00, 0x00, this.imgWarnAI6);
            SetLEDForWarning(0x00, 0x00, this.imgWarnAI7);
            SetLEDForWarning(0x00, 0x00, this.imgWarnAI8);
            SetLEDForWarning(0x00, 0x00, this.imgWarnMC8NTPort1);
            SetLEDForWarning(0x00, 0x00, this.imgWarnMC8NTPort2);
            SetLEDForWarning(0x00, 0x00, this.imgWarnMC8NTPort3);
            SetLEDForWarning(0x00, 0x00, this.imgWarnMC8NTPort4);
            SetLEDForWarning(0x00, 0x00, this.imgWarnMC8NTPort5);
            SetLEDForWarning(0x00, 0x00, this.imgWarnMC8NTPort6);
            SetLEDForWarning(0x00, 0x00, this.imgWarnMC8NTPort7);
            SetLEDForWarning(0x00, 0x00, this.imgWarnMC8NTPort8);
            SetLEDForWarning(0x00, 0x00, this.imgWarnHPSensor);
            SetLEDForWarning(0x00, 0x00, this.imgWarnLPSensor);
            SetLEDForWarning(0x00, 0x00, this.imgWarnPressureSensorComm);
            SetLEDForWarning(0x00, 0x00, this.imgWarnMC8NTComm);

            SetLEDForWarning(0x00, 0x00, this.imgWarnOCS);
            SetLEDForWarning(0x00, 0x00, this.imgWarnFreeze);

            UpdateTextBlock(this.txtAccumEqpRun, "");
            UpdateTextBlock(this.txtAccumFan1, "");
            UpdateTextBlock(this.txtAccumFan2, "");
            UpdateTextBlock(this.txtAccumComp, "");
            UpdateTextBlock(this.txtAccumDefrost, "");

            UpdateTextBlock(this.txtOutageRecovery, "");
            UpdateTextBlock(this.txtSetupOPMode, "");
            UpdateTextBlock(this.txtSetupHeatingTemper, "");
            UpdateTextBlock(this.txtSetupCoolingTemper, "");
            UpdateTextBlock(this.txtSetupOutageRecovery, "");
            UpdateTextBlock(this.txtSetupPumpStopDelay, "");
            UpdateTextBlock(this.txtSetupRestartDelay, "");
            UpdateTextBlock(this.txtSetup4waySwitchingDelay, "");
            UpdateTextBlock(this.txtSetupHeatingMax, "");
            UpdateTextBlock(this.txtSetupHeatingDev, "");
            UpdateTextBlock(this.txtSetupCoolingMin, "");
            UpdateTextBlock(this.txtSetupCoolingDev, "");
            UpdateTextBlock(this.txtSetupPumpRun, "");
            UpdateTextBlock(this.txtDCHSetupStatusStartDelay, "");
            UpdateTextBlock(this.txtDCHSetupFanStartDelay, "");
            UpdateTextBlock(this.txtDCHSetupCompStartDelay, "");
            UpdateTextBlock(this.txtDCHSetupStatusStopDelay, "");
            UpdateTextBlock(this.txtDCHSetupFanStopDelay, "");
            UpdateTextBlock(this.txtDCHSetupCompStopDelay, "");
            UpdateTextBlock(this.txtDCHSetupHPS, "");
            UpdateTextBlock(this.txtDCHSetupHPC, "");
            UpdateTextBlock(this.txtDCHSetupLPS, "");
            UpdateTextBlock(this.txtDCHSetupHPCDev, "");
            UpdateTextBlock(this.txtDCHSetupLPSDev, "");
            UpdateTextBlock(this.txtDCCSetupStatusStartDelay, "");
            UpdateTextBlock(this.txtDCCSetupFanStartDelay, "");
            UpdateTextBlock(this.txtDCCSetupCompStartDelay, "");
            UpdateTextBlock(this.txtDCCSetupStatusStopDelay, "");
            UpdateTextBlock(this.txtDCCSetupFanStopDelay, "");
            UpdateTextBlock(this.txtDCCSetupCompStopDelay, "");
            UpdateTextBlock(this.txtDCCSetupHPS, "");
            UpdateTextBlock(this.txtDCCSetupHPC, "");
            UpdateTextBlock(this.txtDCCSetupLPS, "");
            UpdateTextBlock(this.txtDCCSetupHPCDev, "");
            UpdateTextBlock(this.txtDCCSetupLPSDev, "");
            UpdateTextBlock(this.txtDCCHSetupStatusStartDelay, "");
            UpdateTextBlock(this.txtDCCHSetupFanStartDelay, "");
            UpdateTextBlock(this.txtDCCHSetupCompStartDelay, "");
            UpdateTextBlock(this.txtDCCHSetupStatusStopDelay, "");
            UpdateTextBlock(this.txtDCCHSetupFanStopDelay, "");
            UpdateTextBlock(this.txtDCCHSetupCompStopDelay, "");
            UpdateTextBlock(this.txtDCCHSetupHPS, "");
            UpdateTextBlock(this.txtDCCHSetupHPC, "");
            UpdateTextBlock(this.txtDCCHSetupLPS, "");
            UpdateTextBlock(this.txtDCCHSetupHPCDev, "");
            UpdateTextBlock(this.txtDCCHSetupLPSDev, "");
            UpdateTextBlock(this.txtDCDefSetupStatusStartDelay, "");
            UpdateTextBlock(this.txtDCDefSetupFanStartDelay, "");
            UpdateTextBlock(this.txtDCDefSetupCompStartDelay, "");
            UpdateTextBlock(this.txtDCDefSetupStatusStopDelay, "");
            UpdateTextBlock(this.txtDCDefSetupFanStopDelay, "");
            UpdateTextBlock(this.txtDCDefSetupCompStopDelay, "");
            UpdateTextBlock(this.txtDCDefSetupHPS, "");
            UpdateTextBlock(this.txtDCDefSetupHPC, "");
            UpdateTextBlock(this.txtDCDefSetupLPS, "");
            UpdateTextBlock(this.txtDCDefSetupHPCDev, "");
            UpdateTextBlock(this.txtDCDefSetupLPSDev, "");
            UpdateTextBlock(this.txtAuxSetupINJTemp, "");
            UpdateTextBlock(this.txtAuxSetupINJDev, "");
            UpdateTextBlock(this.txtAuxSetupDRHTemp, "");
            UpdateTextBlock(this.txtAuxSetupDRHDev, "");
            UpdateTextBlock(this.txtAuxSetupCCHTemp, "");
            UpdateTextBlock(this.txtAuxSetupCCHDev, "");
            UpdateTextBlock(this.txtDefrostSetupOATemp, "");
            UpdateTextBlock(this.txtDefrostSetupOACoilOutTempDiff, "");
            UpdateTextBlock(this.txtDefrostSetupSuspendTime, "");
            UpdateTextBlock(this.txtDefrostSetupOPTime, "");
            UpdateTextBlock(this.txtDefrostSetupCoilIn, "");
            UpdateTextBlock(this.txtSetupOutageRecovery, "");
            UpdateTextBlock(this.txtDefrostSetupOACompInTempDiff, "");
            UpdateTextBlock(this.txtDefrostSetupFinHP, "");
            UpdateTextBlock(this.txtAOSetupHeatingPressure, "");
            UpdateTextBlock(this.txtAOSetupHeatingPressureDev, "");
            UpdateTextBlock(this.txtAOSetupHeatingPropMin, "");
            UpdateTextBlock(this.txtAOSetupHeatingPropMax, "");
            UpdateTextBlock(this.txtAOSetupCoolingProp, "");
            UpdateTextBlock(this.txtAOSetupCoolingPressureDev, "");
            UpdateTextBlock(this.txtAOSetupCoolingPropMin, "");
            UpdateTextBlock(this.txtAOSetupCoolingPropMax, "");
            UpdateTextBlock(this.txtSensorSetupUseOA, "");
            UpdateTextBlock(this.txtSensorSetupUseCoilIn, "");
            UpdateTextBlock(this.txtSensorSetupUseCoilOut, "");
            UpdateTextBlock(this.txtSensorSetupUseCompIn, "");
            UpdateTextBlock(this.txtSensorSetupUseCompOut, "");
            UpdateTextBlock(this.txtSensorSetupUseDRH, "");
            UpdateTextBlock(this.txtSensorSetupUseInlet, "");
            UpdateTextBlock(this.txtSensorSetupUseOutlet, "");
            UpdateTextBlock(this.txtSensorSetupUsePHEIn, "");
            UpdateTextBlock(this.txtSensorSetupUsePHEOut, "");
            UpdateTextBlock(this.txtSensorSetupCalOA, "");
            UpdateTextBlock(this.txtSensorSetupCalCompIn, "");
            UpdateTextBlock(this.txtSensorSetupCalCompOut, "");
            UpdateTextBlock(this.txtSensorSetupCalCoilIn, "");
            UpdateTextBlock(this.txtSensorSetupCalCoilOut, "");
            UpdateTextBlock(this.txtSensorSetupCalDRH, "");
            UpdateTextBlock(this.txtSensorSetupCalInlet, "");
            UpdateTextBlock(this.txtSensorSetupCalOutlet, "");
            UpdateTextBlock(this.txtSensorSetupCalPHEIn, "");
            UpdateTextBlock(this.txtSensorSetupCalPHEOut, "");
            UpdateTextBlock(this.txtCPSetupPump, "");
            UpdateTextBlock(this.txtCPSetupFan1, "");
            UpdateTextBlock(this.txtCPSetupFan2, "");
            UpdateTextBlock(this.txtCPSetupComp, "");
            UpdateTextBlock(this.txtCPSetupWFS1, "");
            UpdateTextBlock(this.txtCPSetupWFS2, "");
            UpdateTextBlock(this.txtCPSetupRP, "");
            UpdateTextBlock(this.txtCPSetupDEF, "");
            UpdateTextBlock(this.txtCPSetupOCS, "");
            UpdateTextBlock(this.txtCPSetupRemote, "");
            UpdateTextBlock(this.txtISTSetupPump, "");
            UpdateTextBlock(this.txtISTSetupFan1, "");
            UpdateTextBlock(this.txtISTSetupFan2, "");
            UpdateTextBlock(this.txtISTSetupComp, "");
            UpdateTextBlock(this.txtISTSetupWFS1, "");
            UpdateTextBlock(this.txtISTSetupWFS2, "");
            UpdateTextBlock(this.txtISTSetupRP, "");
            UpdateTextBlock(this.txtISTSetupDEF, "");
            UpdateTextBlock(this.txtISTSetupOCS, "");
            UpdateTextBlock(this.txtISTSetupRemote, "");
            UpdateTextBlock(this.txtAlarmSetupHeatingWaterOutLowTemp, "");
            UpdateTextBlock(this.txtAlarmSetupCoolingWaterOutLowTemp, "");
            UpdateTextBlock(this.txtAlarmSetupHeatingWaterOutHighTemp, "");
            UpdateTextBlock(this.txtAlarmSetupCoolingWaterOutHighTemp, "");
            UpdateTextBlock(this.txtAlarmSetupDefrostUnstable, "");
            UpdateTextBlock(this.txtAlarmSetupLPUnstable, "");
            UpdateTextBlock(this.txtAlarmSetupOAInhaleTempDiff, "");
            UpdateTextBlock(this.txtAlarmSetupDischargeHighTemp, "");
            UpdateTextBlock(this.txtAlarmSetupFreezeProtection, "");

        }

        #region Setup

        /// <summary>
        /// Offers the three modes 0, 1 and 2 that UpdateUI decodes for 0x12E. recent_data[102] is
        /// that register's current value (0x12E = 302, minus 200).
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listSetup = new ListValueItems();
            listSetup.Add(0x00, Res2Str("cooling"));
            listSetup.Add(0x01, Res2Str("heating"));
            listSetup.Add(0x02, Res2Str("cooling_heating"));

            XProtocolManager.Instance().ChangeControllerListValueSetup(this.controller, Res2Str("op_mode"), this.controller.recent_data[102], 0x012E, listSetup);
        }

        /// <summary>
        /// The upper bound of the heating setpoint comes from recent_data[110], which is register
        /// 0x136, the value UpdateUI shows as txtSetupHeatingMax. Raw 500 gives a range of
        /// 1.0~50.0℃. The 10 matches the tenths scaling used when 0x12F is displayed.
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            int cooling_temp = this.controller.recent_data[77 + 33];
            XProtocolManager.Instance().ChangeControllerSetup(
            this.controller,
            Res2Str("heating_temp"), this.txtSetupHeatingTemper.Text, "℃",
            0x012F, 10, Range2Str(string.Format("1.0~{0:F1}", cooling_temp * 0.1), "℃"), 1, cooling_temp * 0.1);
        }

        /// <summary>
        /// The lower bound comes from recent_data[112], which is register 0x138, shown as
        /// txtSetupCoolingMin. Raw 70 allows 7.0~150.0℃ for the cooling setpoint at 0x130.
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            int heating_temp = this.controller.recent_data[79 + 33];
            XProtocolManager.Instance().ChangeControllerSetup(
            this.controller,
            Res2Str("cooling_temper"), this.txtSetupCoolingTemper.Text, "℃",
            0x0130, 10, Range2Str(string.Format("{0:F1}~150.0", heating_temp * 0.1), "℃"), heating_temp * 0.1, 150);
        }

        /// <summary>
        /// Seconds field 0x132 (index 106) with a range of 1 to 250. 0 is offered as the unused
        /// choice, and the last argument tells whether the register already holds 0.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("outage_recovery"), this.txtSetupOutageRecovery.Text, Res2Str("sec"),
            0x0132, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[106] == 0);
        }

        /// <summary>
        /// Same pattern for 0x133, whose stored value is index 107. 0 is the unused value and is
        /// never inside the 1 to 250 range.
        /// </summary>
        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("pump_stop_delay"), this.txtSetupPumpStopDelay.Text, Res2Str("sec"),
            0x0133, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Restart delay at 0x134 (index 108). The same 0 sentinel as the other second fields lets
        /// the helper mark the current value as unused.
        /// </summary>
        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("restarting_delay"), this.txtSetupRestartDelay.Text, Res2Str("sec"),
            0x0134, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[108] == 0);
        }

        /// <summary>
        /// 4-way switching delay at 0x135 (index 109): a 1 to 250 second range or the unused 0.
        /// </summary>
        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("4way_switching_delay"), this.txtSetup4waySwitchingDelay.Text, Res2Str("sec"),
            0x0135, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Plain range setting with no unused option. 0x136 also bounds the heating setpoint
        /// handler, so a new value here moves that limit once recent_data holds it.
        /// </summary>
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("heating_max"), this.txtSetupHeatingMax.Text, "℃",
            0x0136, 10, Range2Str("1.0~150.0", "℃"), 1, 150);
        }

        /// <summary>
        /// Deviation in tenths from 1.0 to 30.0℃ (raw 10 to 300), with no sentinel.
        /// </summary>
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("heating_dev"), this.txtSetupHeatingDev.Text, "℃",
            0x0137, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }

        /// <summary>
        /// 0x138 is also the lower bound read by btnSetupCoolingTemper_Click through
        /// recent_data[112].
        /// </summary>
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("cooling_min"), this.txtSetupCoolingMin.Text, "℃",
            0x0138, 10, Range2Str("1.0~150.0", "℃"), 1, 150);
        }

        /// <summary>
        /// Cooling deviation, 1.0 to 30.0℃ in tenths, mirroring the heating deviation at 0x137.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("cooling_dev"), this.txtSetupCoolingDev.Text, "℃",
            0x0139, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }

        /// <summary>
        /// Lists the three pump run values that UpdateUI decodes for 0x13A, with recent_data[114]
        /// as the current selection.
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listSetup = new ListValueItems();
            listSetup.Add(0x00, Res2Str("unused"));
            listSetup.Add(0x01, Res2Str("always2"));
            listSetup.Add(0x02, Res2Str("run"));

            SetupControllerListValue(Res2Str("pump_run"), this.controller.recent_data[114], 0x013A, true, listSetup);
        }

        /// <summary>
        /// DCH start delays use 0 as unused. recent_data[191] is 0x187 (391) minus 200.
        /// </summary>
        private void btnDCHSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("status_start_delay"), this.txtDCHSetupStatusStartDelay.Text, Res2Str("sec"),
            0x0187, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[191] == 0);
        }

        /// <summary>
        /// Fan start delay at 0x188 (index 192), with the same 1 to 250 range and 0 sentinel.
        /// </summary>
        private void btnDCHSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("fan_start_delay"), this.txtDCHSetupFanStartDelay.Text, Res2Str("sec"),
            0x0188, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[192] == 0);
        }

        /// <summary>
        /// Compressor start delay at 0x189 (index 193).
        /// </summary>
        private void btnDCHSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("comp_start_delay2"), this.txtDCHSetupCompStartDelay.Text, Res2Str("sec"),
            0x0189, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[193] == 0);
        }

        /// <summary>
        /// Stop delays have no unused option, which matches UpdateUI showing them even at 0. The
        /// helper is still limited to 1 to 250 seconds.
        /// </summary>
        private void btnDCHSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("status_stop_delay"), this.txtDCHSetupStatusStopDelay.Text, Res2Str("sec"),
            0x018A, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Fan stop delay at 0x18B, a plain 1 to 250 second range.
        /// </summary>
        private void btnDCHSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("fan_stop_delay"), this.txtDCHSetupFanStopDelay.Text, Res2Str("sec"),
            0x018B, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Compressor stop delay at 0x18C, a plain 1 to 250 second range.
        /// </summary>
        private void btnDCHSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("comp_stop_delay"), this.txtDCHSetupCompStopDelay.Text, Res2Str("sec"),
            0x018C, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// HPS is set in tenths from -1.0 to 50.0 bar (raw -10 to 500). -11 is passed as the unused
        /// value, and recent_data[197] (0x18D) is compared with it.
        /// </summary>
        private void btnDCHSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "HPS", this.txtDCHSetupHPS.Text, "bar",
            0x018D, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[197] == -11);
        }

        /// <summary>
        /// HPC at 0x18E (index 198), with the same range and -11 sentinel as HPS.
        /// </summary>
        private void btnDCHSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "HPC", this.txtDCHSetupHPC.Text, "bar",
            0x018E, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[198] == -11);
        }

        /// <summary>
        /// LPS at 0x18F (index 199), with the same range and -11 sentinel.
        /// </summary>
        private void btnDCHSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "LPS", this.txtDCHSetupLPS.Text, "bar",
            0x018F, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[199] == -11);
        }

        /// <summary>
        /// Deviations have no sentinel and run from 1.0 to 30.0 bar in tenths.
        /// </summary>
        private void btnDCHSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("hpc_dev"), this.txtDCHSetupHPCDev.Text, "bar",
            0x0190, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// LPS deviation at 0x191, from 1.0 to 30.0 bar.
        /// </summary>
        private void btnDCHSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("lps_dev"), this.txtDCHSetupLPSDev.Text, "bar",
            0x0191, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// The DCC block starts 11 registers after DCH. 0x192 maps to index 202.
        /// </summary>
        private void btnDCCSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("status_start_delay"), this.txtDCCSetupStatusStartDelay.Text, Res2Str("sec"),
            0x0192, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[202] == 0);
        }

        /// <summary>
        /// Fan start delay at 0x193 (index 203).
        /// </summary>
        private void btnDCCSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("fan_start_delay"), this.txtDCCSetupFanStartDelay.Text, Res2Str("sec"),
            0x0193, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[203] == 0);
        }

        /// <summary>
        /// Compressor start delay at 0x194 (index 204).
        /// </summary>
        private void btnDCCSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("comp_start_delay2"), this.txtDCCSetupCompStartDelay.Text, Res2Str("sec"),
            0x0194, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[204] == 0);
        }

        /// <summary>
        /// DCC stop delays mirror the DCH ones: a plain 1 to 250 seconds.
        /// </summary>
        private void btnDCCSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("status_stop_delay"), this.txtDCCSetupStatusStopDelay.Text, Res2Str("sec"),
            0x0195, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Fan stop delay at 0x196.
        /// </summary>
        private void btnDCCSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("fan_stop_delay"), this.txtDCCSetupFanStopDelay.Text, Res2Str("sec"),
            0x0196, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Compressor stop delay at 0x197.
        /// </summary>
        private void btnDCCSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("comp_stop_delay"), this.txtDCCSetupCompStopDelay.Text, Res2Str("sec"),
            0x0197, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// DCC HPS at 0x198 (index 208), -1.0 to 50.0 bar or the -11 unused value.
        /// </summary>
        private void btnDCCSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "HPS", this.txtDCCSetupHPS.Text, "bar",
            0x0198, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[208] == -11);
        }

        /// <summary>
        /// HPC at 0x199 (index 209).
        /// </summary>
        private void btnDCCSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "HPC", this.txtDCCSetupHPC.Text, "bar",
            0x0199, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[209] == -11);
        }

        /// <summary>
        /// LPS at 0x19A (index 210).
        /// </summary>
        private void btnDCCSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "LPS", this.txtDCCSetupLPS.Text, "bar",
            0x019A, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[210] == -11);
        }

        /// <summary>
        /// HPC deviation at 0x19B, 1.0 to 30.0 bar in tenths.
        /// </summary>
        private void btnDCCSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("hpc_dev"), this.txtDCCSetupHPCDev.Text, "bar",
            0x019B, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// LPS deviation at 0x19C.
        /// </summary>
        private void btnDCCSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("lps_dev"), this.txtDCCSetupLPSDev.Text, "bar",
            0x019C, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// The DCCH block begins at 0x19D, index 213 under the address-minus-200 mapping.
        /// </summary>
        private void btnDCCHSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("status_start_delay"), this.txtDCCHSetupStatusStartDelay.Text, Res2Str("sec"),
            0x019D, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[213] == 0);
        }

        /// <summary>
        /// Fan start delay at 0x19E (index 214).
        /// </summary>
        private void btnDCCHSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("fan_start_delay"), this.txtDCCHSetupFanStartDelay.Text, Res2Str("sec"),
            0x019E, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[214] == 0);
        }

        /// <summary>
        /// Compressor start delay at 0x19F (index 215).
        /// </summary>
        private void btnDCCHSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("comp_start_delay2"), this.txtDCCHSetupCompStartDelay.Text, Res2Str("sec"),
            0x019F, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[215] == 0);
        }

        /// <summary>
        /// Stop delay at 0x1A0, with no unused choice.
        /// </summary>
        private void btnDCCHSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("status_stop_delay"), this.txtDCCHSetupStatusStopDelay.Text, Res2Str("sec"),
            0x01A0, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Fan stop delay at 0x1A1.
        /// </summary>
        private void btnDCCHSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("fan_stop_delay"), this.txtDCCHSetupFanStopDelay.Text, Res2Str("sec"),
            0x01A1, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Compressor stop delay at 0x1A2.
        /// </summary>
        private void btnDCCHSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("comp_stop_delay"), this.txtDCCHSetupCompStopDelay.Text, Res2Str("sec"),
            0x01A2, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// HPS at 0x1A3 (index 219) with the -11 sentinel.
        /// </summary>
        private void btnDCCHSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "HPS", this.txtDCCHSetupHPS.Text, "bar",
            0x01A3, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[219] == -11);
        }

        /// <summary>
        /// HPC at 0x1A4 (index 220).
        /// </summary>
        private void btnDCCHSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "HPC", this.txtDCCHSetupHPC.Text, "bar",
            0x01A4, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[220] == -11);
        }

        /// <summary>
        /// LPS at 0x1A5 (index 221).
        /// </summary>
        private void btnDCCHSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "LPS", this.txtDCCHSetupLPS.Text, "bar",
            0x01A5, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[221] == -11);
        }

        /// <summary>
        /// HPC deviation at 0x1A6.
        /// </summary>
        private void btnDCCHSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("hpc_dev"), this.txtDCCHSetupHPCDev.Text, "bar",
            0x01A6, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// LPS deviation at 0x1A7.
        /// </summary>
        private void btnDCCHSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("lps_dev"), this.txtDCCHSetupLPSDev.Text, "bar",
            0x01A7, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// The DCDef block begins at 0x1A8 (index 224) and closes the fourth 11-register group.
        /// </summary>
        private void btnDCDefSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("status_start_delay"), this.txtDCDefSetupStatusStartDelay.Text, Res2Str("sec"),
            0x01A8, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[224] == 0);
        }

        /// <summary>
        /// Fan start delay at 0x1A9 (index 225).
        /// </summary>
        private void btnDCDefSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("fan_start_delay"), this.txtDCDefSetupFanStartDelay.Text, Res2Str("sec"),
            0x01A9, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[225] == 0);
        }

        /// <summary>
        /// Compressor start delay at 0x1AA (index 226).
        /// </summary>
        private void btnDCDefSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("comp_start_delay2"), this.txtDCDefSetupCompStartDelay.Text, Res2Str("sec"),
            0x01AA, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[226] == 0);
        }

        /// <summary>
        /// Stop delay at 0x1AB, a plain 1 to 250 seconds.
        /// </summary>
        private void btnDCDefSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("status_stop_delay"), this.txtDCDefSetupStatusStopDelay.Text, Res2Str("sec"),
            0x01AB, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Fan stop delay at 0x1AC.
        /// </summary>
        private void btnDCDefSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("fan_stop_delay"), this.txtDCDefSetupFanStopDelay.Text, Res2Str("sec"),
            0x01AC, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Compressor stop delay at 0x1AD.
        /// </summary>
        private void btnDCDefSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("comp_stop_delay"), this.txtDCDefSetupCompStopDelay.Text, Res2Str("sec"),
            0x01AD, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// HPS at 0x1AE (index 230) with the -11 sentinel.
        /// </summary>
        private void btnDCDefSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "HPS", this.txtDCDefSetupHPS.Text, "bar",
            0x01AE, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[230] == -11);
        }

        /// <summary>
        /// HPC at 0x1AF (index 231).
        /// </summary>
        private void btnDCDefSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "HPC", this.txtDCDefSetupHPC.Text, "bar",
            0x01AF, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[231] == -11);
        }

        /// <summary>
        /// LPS at 0x1B0 (index 232).
        /// </summary>
        private void btnDCDefSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "LPS", this.txtDCDefSetupLPS.Text, "bar",
            0x01B0, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[232] == -11);
        }

        /// <summary>
        /// HPC deviation at 0x1B1.
        /// </summary>
        private void btnDCDefSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("hpc_dev"), this.txtDCDefSetupHPCDev.Text, "bar",
            0x01B1, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// LPS deviation at 0x1B2, the last register before the 0x1B3 enable bits.
        /// </summary>
        private void btnDCDefSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("lps_dev"), this.txtDCDefSetupLPSDev.Text, "bar",
            0x01B2, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// Aux temperatures accept 0.1 to 150.0℃ (raw 1 to 1500), so the unused value 0 lies just
        /// below the range. recent_data[115] is 0x13B.
        /// </summary>
        private void btnAuxSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("inj_temp"), this.txtAuxSetupINJTemp.Text, "℃",
            0x013B, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), this.controller.recent_data[115] == 0);
        }

        /// <summary>
        /// Plain deviation from 1.0 to 30.0℃, with no sentinel.
        /// </summary>
        private void btnAuxSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("inj_dev"), this.txtAuxSetupINJDev.Text, "℃",
            0x013C, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }

        /// <summary>
        /// DRH temperature at 0x13D (index 117), from 0.1 to 150.0℃ or unused.
        /// </summary>
        private void btnAuxSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("drh_temp"), this.txtAuxSetupDRHTemp.Text, "℃",
            0x013D, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), this.controller.recent_data[117] == 0);
        }

        /// <summary>
        /// DRH deviation at 0x13E, from 1.0 to 30.0℃.
        /// </summary>
        private void btnAuxSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("drh_dev"), this.txtAuxSetupDRHDev.Text, "℃",
            0x013E, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }

        /// <summary>
        /// CCH temperature at 0x13F (index 119), from 0.1 to 150.0℃ or unused.
        /// </summary>
        private void btnAuxSetupCCHTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("cch_temper"), this.txtAuxSetupCCHTemp.Text, "℃",
            0x013F, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), this.controller.recent_data[119] == 0);
        }

        /// <summary>
        /// CCH deviation at 0x140.
        /// </summary>
        private void btnAuxSetupCCHDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("cch_dev"), this.txtAuxSetupCCHDev.Text, "℃",
            0x0140, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }

        /// <summary>
        /// Defrost OA temperature at 0x142 (index 122), limited to 0.1 to 30.0℃ with 0 as unused.
        /// </summary>
        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("oa_temper"), this.txtDefrostSetupOATemp.Text, "℃",
            0x0142, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), this.controller.recent_data[122] == 0);
        }

        /// <summary>
        /// This overload receives sender in place of the title and current text that most handlers
        /// pass. 0x143 maps to index 123.
        /// </summary>
        private void btnDefrostSetupOACoilOutTempDiff_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            sender, "℃",
            0x0143, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), this.controller.recent_data[123] == 0);
        }

        /// <summary>
        /// Suspend time in whole minutes from 1 to 30, at 0x141 (index 121). The 1 keeps the value
        /// unscaled, unlike the tenths fields.
        /// </summary>
        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("suspend_time2"), this.txtDefrostSetupSuspendTime.Text, Res2Str("minute"),
            0x0141, 1, Range2Str("1~30", Res2Str("minute")), 1, 30, true, 0, Res2Str("unused"), this.controller.recent_data[121] == 0);
        }

        /// <summary>
        /// Operation time at 0x144 (index 124), also 1 to 30 minutes or unused.
        /// </summary>
        private void btnDefrostSetupOPTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("operation_time"), this.txtDefrostSetupOPTime.Text, Res2Str("minute"),
            0x0144, 1, Range2Str("1~30", Res2Str("minute")), 1, 30, true, 0, Res2Str("unused"), this.controller.recent_data[124] == 0);
        }

        /// <summary>
        /// Coil-in accepts -40.0 to 50.0 bar (raw -400 to 500), and -401 is its unused value.
        /// recent_data[125] is 0x145.
        /// </summary>
        private void btnDefrostSetupCoilIn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            sender, "bar",
            0x0145, 10, Range2Str("-40.0~50.0", "bar"), -40, 50, true, -401, Res2Str("unused"), this.controller.recent_data[125] == -401);
        }

        /// <summary>
        /// Heating pressure at 0x146 (index 126), -1.0 to 50.0 bar or the -11 unused value.
        /// </summary>
        private void btnAOSetupHeatingPressure_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("heating_pressure"), this.txtAOSetupHeatingPressure.Text, "bar",
            0x0146, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[126] == -11);
        }

        /// <summary>
        /// Heating pressure deviation, 1.0 to 30.0 bar, with no sentinel.
        /// </summary>
        private void btnAOSetupHeatingPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("heating_pressure_dev"), this.txtAOSetupHeatingPressureDev.Text, "bar",
            0x0147, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// Percent limits are whole numbers from 0 to 100 with factor 1, matching their unscaled
        /// display.
        /// </summary>
        private void btnAOSetupHeatingPropMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("heating_prop_min"), this.txtAOSetupHeatingPropMin.Text, "%",
            0x0148, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Upper percent limit at 0x149, from 0 to 100.
        /// </summary>
        private void btnAOSetupHeatingPropMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("heating_prop_max"), this.txtAOSetupHeatingPropMax.Text, "%",
            0x0149, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Cooling pressure at 0x14A (index 130) with the -11 sentinel.
        /// </summary>
        private void btnAOSetupCoolingProp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("cooling_pressure"), this.txtAOSetupCoolingProp.Text, "bar",
            0x014A, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[130] == -11);
        }

        /// <summary>
        /// Cooling pressure deviation at 0x14B.
        /// </summary>
        private void btnAOSetupCoolingPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("cooling_pressure_dev"), this.txtAOSetupCoolingPressureDev.Text, "bar",
            0x014B, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        /// <summary>
        /// Cooling minimum percent at 0x14C.
        /// </summary>
        private void btnAOSetupCoolingPropMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("cooling_prop_min"), this.txtAOSetupCoolingPropMin.Text, "%",
            0x014C, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Cooling maximum percent at 0x14D.
        /// </summary>
        private void btnAOSetupCoolingPropMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            Res2Str("cooling_prop_max"), this.txtAOSetupCoolingPropMax.Text, "%",
            0x014D, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Toggles bit 0x01 of 0x14E, the bit that gates the OA row and model flag in UpdateUI.
        /// </summary>
        private void btnSensorSetupUseOA_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue(Res2Str("oa_temper"), 0x014E, 0x01);
        }

        /// <summary>
        /// Bit 0x02 of 0x14E gates the coil-in reading.
        /// </summary>
        private void btnSensorSetupUseCoilIn_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Coil In", 0x014E, 0x02);
        }

        /// <summary>
        /// Bit 0x04 gates coil-out.
        /// </summary>
        private void btnSensorSetupUseCoilOut_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Coil Out", 0x014E, 0x04);
        }

        /// <summary>
        /// Bit 0x08 gates compressor-in.
        /// </summary>
        private void btnSensorSetupUseCompIn_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Comp In", 0x014E, 0x08);
        }

        /// <summary>
        /// Bit 0x10 gates compressor-out.
        /// </summary>
        private void btnSensorSetupUseCompOut_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Comp Out", 0x014E, 0x10);
        }

        /// <summary>
        /// Bit 0x20 gates DRH, the last bit UpdateUI reads from 0x14E.
        /// </summary>
        private void btnSensorSetupUseDRH_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("DRH", 0x014E, 0x20);
        }

        /// <summary>
        /// The water sensors live in 0x1B3; bit 0x01 gates the water inlet row.
        /// </summary>
        private void btnSensorSetupUseInlet_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue(Res2Str("water_inlet"), 0x01B3, 0x01);
        }

        /// <summary>
        /// Bit 0x02 of 0x1B3 gates the water outlet.
        /// </summary>
        private void btnSensorSetupUseOutlet_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue(Res2Str("water_outlet"), 0x01B3, 0x02);
        }

        /// <summary>
        /// Bit 0x04 of 0x1B3 gates PHE in.
        /// </summary>
        private void btnSensorSetupUsePHEIn_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("PHE In", 0x01B3, 0x04);
        }

        /// <summary>
        /// Bit 0x08 of 0x1B3 gates PHE out.
        /// </summary>
        private void btnSensorSetupUsePHEOut_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("PHE Out", (ushort)0x01B3, 0x08);
        }

        /// <summary>
        /// Reads the current word at index address - 200 (0x14E gives 134, 0x1B3 gives 235), tests
        /// the mask and asks SetupBitControl for the opposite state, labelled used or unused. With
        /// word 0x0005 and mask 0x04 the bit is set, so the unused state is requested.
        /// </summary>
        private void SetSensorValue(string name, ushort address, int mask)
        {
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl(name, address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Calibration offsets run from -30.0 to 30.0℃ in tenths (raw -300 to 300) and have no
        /// unused value, so 0 is an ordinary setting.
        /// </summary>
        private void btnSensorSetupCalOA_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x014F, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Coil-in offset at 0x150.
        /// </summary>
        private void btnSensorSetupCalCoilIn_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x0150, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Coil-out offset at 0x151.
        /// </summary>
        private void btnSensorSetupCalCoilOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x0151, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Compressor-in offset at 0x152.
        /// </summary>
        private void btnSensorSetupCalCompIn_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x0152, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Compressor-out offset at 0x153.
        /// </summary>
        private void btnSensorSetupCalCompOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x0153, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// DRH offset at 0x154.
        /// </summary>
        private void btnSensorSetupCalDRH_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x0154, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Inlet offset at 0x157, after the gap at 0x155 and 0x156.
        /// </summary>
        private void btnSensorSetupCalInlet_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x0157, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Outlet offset at 0x158.
        /// </summary>
        private void btnSensorSetupCalOutlet_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x0158, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// PHE in offset at 0x159.
        /// </summary>
        private void btnSensorSetupCalPHEIn_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x0159, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// PHE out offset at 0x15A, the last calibration register.
        /// </summary>
        private void btnSensorSetupCalPHEOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x015A, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Toggles contact bit 0x01 of 0x15F. recent_data[151] holds the word (0x15F = 351, minus
        /// 200), and UpdateUI shows a set bit as N.C.
        /// </summary>
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x01;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl(Res2Str("pump"), address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Bit 0x02 of 0x15F, read and inverted the same way as the pump bit.
        /// </summary>
        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x02;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl(Res2Str("fan1"), address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Bit 0x04 of 0x15F.
        /// </summary>
        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x04;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl(Res2Str("fan2"), address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Bit 0x08 of 0x15F.
        /// </summary>
        private void btnCPSetupComp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x08;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl(Res2Str("comp"), address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Bit 0x10 of 0x15F.
        /// </summary>
        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x10;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("WFS1", address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Bit 0x20 of 0x15F.
        /// </summary>
        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x20;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("WFS2", address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Bit 0x40 of 0x15F.
        /// </summary>
        private void btnCPSetupRP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x40;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl(Res2Str("rp"), address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Bit 0x80 of 0x15F, the last low-byte contact.
        /// </summary>
        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x80;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl(Res2Str("defrost"), address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// OCS sits in the high byte: word mask 0x0100 is the bit that UpdateUI reads as
        /// data[offset] &amp; 0x01.
        /// </summary>
        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x0100;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("OCS", address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Word mask 0x0800 matches data[offset] &amp; 0x08 in UpdateUI. The high-byte bits between
        /// 0x0100 and 0x0800 are not toggled here.
        /// </summary>
        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x015F;
            int mask = 0x0800;
            bool bValue = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl(Res2Str("remote"), address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Per-input seconds at 0x161 (index 153): 1 to 250, or 0 for unused.
        /// </summary>
        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("pump"), this.txtISTSetupPump.Text, Res2Str("sec"),
            0x0161, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[153] == 0);
        }

        /// <summary>
        /// Fan 1 time at 0x162 (index 154).
        /// </summary>
        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("fan1"), this.txtISTSetupFan1.Text, Res2Str("sec"),
            0x0162, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[154] == 0);
        }

        /// <summary>
        /// Fan 2 time at 0x163 (index 155).
        /// </summary>
        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("fan2"), this.txtISTSetupFan2.Text, Res2Str("sec"),
            0x0163, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[155] == 0);
        }

        /// <summary>
        /// Compressor time at 0x164 (index 156).
        /// </summary>
        private void btnISTSetupComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("comp"), this.txtISTSetupComp.Text, Res2Str("sec"),
            0x0164, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[156] == 0);
        }

        /// <summary>
        /// WFS1 time at 0x165 (index 157).
        /// </summary>
        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "WFS1", this.txtISTSetupWFS1.Text, Res2Str("sec"),
            0x0165, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[157] == 0);
        }

        /// <summary>
        /// WFS2 time at 0x166 (index 158).
        /// </summary>
        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            "WFS2", this.txtISTSetupWFS2.Text, Res2Str("sec"),
            0x0166, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[158] == 0);
        }

        /// <summary>
        /// RP time at 0x167 (index 159).
        /// </summary>
        private void btnISTSetupRP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("rp"), this.txtISTSetupRP.Text, Res2Str("sec"),
            0x0167, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[159] == 0);
        }

        /// <summary>
        /// Defrost input time at 0x168 (index 160), shown in txtISTSetupDEF.
        /// </summary>
        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("defrost"), this.txtISTSetupDEF.Text, Res2Str("sec"),
            0x0168, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[160] == 0);
        }

        /// <summary>
        /// The sender overload for 0x169 (index 161).
        /// </summary>
        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            sender, Res2Str("sec"),
            0x0169, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[161] == 0);
        }

        /// <summary>
        /// Remote time at 0x16C (index 164), after the two registers UpdateUI skips.
        /// </summary>
        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("remote"), this.txtISTSetupRemote.Text, Res2Str("sec"),
            0x016C, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[164] == 0);
        }

        /// <summary>
        /// Alarm thresholds in tenths from 0.1 to 150.0℃, with 0 as unused. 0x173 maps to index
        /// 171.
        /// </summary>
        private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            sender, "℃",
            0x0173, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), this.controller.recent_data[171] == 0);
        }

        /// <summary>
        /// Threshold at 0x174 (index 172).
        /// </summary>
        private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            sender, "℃",
            0x0174, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), this.controller.recent_data[172] == 0);
        }

        /// <summary>
        /// Threshold at 0x175 (index 173).
        /// </summary>
        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            sender, "℃",
            0x0175, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), this.controller.recent_data[173] == 0);
        }

        /// <summary>
        /// Threshold at 0x176 (index 174).
        /// </summary>
        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            sender, "℃",
            0x0176, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), this.controller.recent_data[174] == 0);
        }

        /// <summary>
        /// Counts per hour from 1 to 30 with factor 1, and 0 as unused. 0x177 maps to index 175.
        /// </summary>
        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("defrost_unstable"), this.txtAlarmSetupDefrostUnstable.Text, Res2Str("count_per_hour"),
            0x0177, 1, Range2Str("1~30", Res2Str("count_per_hour")), 1, 30, true, 0, Res2Str("unused"), this.controller.recent_data[175] == 0);
        }

        /// <summary>
        /// LP unstable count at 0x178 (index 176).
        /// </summary>
        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("lp_unstable"), this.txtAlarmSetupLPUnstable.Text, Res2Str("count_per_hour"),
            0x0178, 1, Range2Str("1~30", Res2Str("count_per_hour")), 1, 30, true, 0, Res2Str("unused"), this.controller.recent_data[176] == 0);
        }

        /// <summary>
        /// OA inhale difference from 0.1 to 30.0℃ at 0x179 (index 177).
        /// </summary>
        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("oa_inhale_temp_diff"), this.txtAlarmSetupOAInhaleTempDiff.Text, "℃",
            0x0179, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), this.controller.recent_data[177] == 0);
        }

        /// <summary>
        /// Discharge threshold from 0.1 to 150.0℃ at 0x17A (index 178).
        /// </summary>
        private void btnAlarmSetupDischargeHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            Res2Str("discharge_high_temp"), this.txtAlarmSetupDischargeHighTemp.Text, "℃",
            0x017A, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), this.controller.recent_data[178] == 0);
        }

        /// <summary>
        /// Freeze protection accepts -50.0 to 10.0℃ (raw -500 to 100), with -501 as unused.
        /// recent_data[238] is 0x1B6.
        /// </summary>
        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            sender, "℃",
            0x01B6, 10, Range2Str("-50.0~10.0", "℃"), -50, 10, true, -501, Res2Str("unused"), this.controller.recent_data[238] == -501);
        }

        /// <summary>
        /// Plain range from 0.1 to 30.0℃ with no unused option, which matches UpdateUI always
        /// showing 0x1B7.
        /// </summary>
        private void btnDefrostSetupOACompInTempDiff_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
            sender, "℃",
            0x01B7, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30);
        }

        /// <summary>
        /// Fin HP at 0x1B8 (index 240) shares the -1.0 to 50.0 bar range and the -11 sentinel of
        /// the other pressure settings.
        /// </summary>
        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
            sender, "bar",
            0x01B8, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), this.controller.recent_data[240] == -11);
        }

        #endregion
    }
}
