/*
 * Decodes one raw register snapshot from a temperature, humidity and pressure controller and shows
 * it in the detail view. UpdateUI walks the buffer top to bottom. For each field it maps a
 * register address to a byte index with AddressToIndex, decodes one byte, two bytes or single
 * bits, and writes text, LED images or visibility through helpers from BaseDetailView. Along the
 * way it stores run-delay, remote-stop and halon-stop flags in fields of the partial class. It
 * also keeps ten live values: eight measured readings, the two setpoints (hcTemper, hcHumi) and a
 * sensor mask (dho). These are passed to UpdateRealtimeGraph as the last step, so the graph is
 * only fed once every section has run.
 */
using Microsoft.Win32;
using System;
using System.Resources;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Debug = System.Diagnostics.Debug;
namespace XProtocol.DetailView {
  /// <summary>
  /// DV_SCSteplessTHV103.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class DV_SCSteplessTHV103 : BaseDetailView {
    #region UpdateUI()

    /// <summary>
    /// Refreshes every display field from one snapshot, with no branch that returns early after the
    /// input checks. Each index that AddressToIndex returns, and that index minus one for two-byte
    /// fields, must lie inside data. Otherwise the array access throws IndexOutOfRangeException
    /// partway through, and the controls updated so far keep their new values while the rest keep
    /// the old ones.
    /// </summary>
    public override void UpdateUI(byte[] data) {
      // A null or empty buffer leaves every control, flag and the graph exactly as they were, with
      // no exception.
      if (data == null) return;
      if (data.Length == 0) return;

      // Shared two-byte scratch buffer for every 16-bit field. Both entries are rewritten before
      // each conversion, so no byte from an earlier field can leak into a later one.
      byte[]  tmpData = new byte[2];
      short   val     = 0;
      ushort  uval    = 0;
      string  str;

      // These locals keep decoded readings until the closing UpdateRealtimeGraph call. Each one is
      // assigned further down, so moving or removing its section changes what the graph receives.
      double  temper      = 0,
              humi        = 0,
              tolTemper   = 0,
              tolHumi     = 0,
              hcTemper    = 0,
              hcHumi      = 0,
              dhTemper    = 0,
              dp1         = 0,
              dpDischarge = 0;

      // Holds single-byte fields reinterpreted as signed, so raw bytes 128 to 255 become -128 to
      // -1.
      sbyte   sval = 0;
      // Sensor mask for the graph. It starts at 3, so bits 0x01 and 0x02 are always set, and the
      // sensor-use section ORs in 0x04 to 0x40. No code here sets 0x80.
      byte    dho  = 3;
      int     tmp  = 0;

      //텍스트로 변환..
      #region convert text
      //Clock
      str = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}",
        data[AddressToIndex(205)] + 2000, data[AddressToIndex(204)],
        data[AddressToIndex(203)], data[AddressToIndex(200)],
        data[AddressToIndex(201)], data[AddressToIndex(202)]);
      // Each clock part is one byte. The year byte is an offset added to 2000 and printed four
      // digits wide, and the other parts are zero-padded to two digits. Hour, minute and second
      // come from addresses 200 to 202, and day, month and year from 203 to 205, in reverse order.
      UpdateTextBlock(txtControllerClock, str);
      #endregion
      //UpdateText() 먼저 처리.. 이후 LED 처리..
      
      #region LED Contoller Output State
      tmp = AddressToIndex(207);

      // Each call gets the whole status byte and one mask, so the eight outputs of this byte map
      // to bits 0x01 through 0x80 in order. Changing a mask moves the LED to a different output
      // bit.
      SetLEDForSystem(data[tmp], 0x01, imgOutputSupplyFan);
      SetLEDForSystem(data[tmp], 0x02, imgOutputReturnFan);
      SetLEDForSystem(data[tmp], 0x04, imgOutputCMAIN);
      SetLEDForSystem(data[tmp], 0x08, imgOutputCY);
      SetLEDForSystem(data[tmp], 0x10, imgOutputCD);
      SetLEDForSystem(data[tmp], 0x20, imgOutputStartSV);
      SetLEDForSystem(data[tmp], 0x40, imgOutputISV);
      SetLEDForSystem(data[tmp], 0x80, imgOutputDSV);

      // The second output byte continues the same one-bit-per-LED layout: injection, LSV, five
      // heaters, then the first humidifier at 0x80.
      tmp = AddressToIndex(208);

      SetLEDForSystem(data[tmp], 0x01, imgOutputINJ);
      SetLEDForSystem(data[tmp], 0x02, imgOutputLSV);
      SetLEDForSystem(data[tmp], 0x04, imgOutputHeater1);
      SetLEDForSystem(data[tmp], 0x08, imgOutputHeater2);
      SetLEDForSystem(data[tmp], 0x10, imgOutputHeater3);
      SetLEDForSystem(data[tmp], 0x20, imgOutputHeater4);
      SetLEDForSystem(data[tmp], 0x40, imgOutputHeater5);
      SetLEDForSystem(data[tmp], 0x80, imgOutputHumi1);

      // Only the low four bits of this byte drive LEDs. Bits 0x10 to 0x80 are read but nothing
      // here shows them.
      tmp = AddressToIndex(209);

      SetLEDForSystem(data[tmp], 0x01, imgOutputHumi2);
      SetLEDForSystem(data[tmp], 0x02, imgOutputWaterLeak);
      SetLEDForSystem(data[tmp], 0x04, imgOutputWaterSupply);
      SetLEDForSystem(data[tmp], 0x08, imgOutputAlarm);
      #endregion

      #region KeyValues
      //TEMPERATURE
      tmp = AddressToIndex(213);
      // The byte at the mapped index goes into tmpData[0] and the byte before it into tmpData[1].
      // BitConverter uses machine byte order, so on a little-endian machine the earlier byte is
      // the high byte. For example, 0x00 then 0xFB gives 251, which shows as 25.1℃.
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      // Read as signed 16-bit, so readings below zero work. For example, 0xFF then 0x38 gives
      // -200, shown as -20.0℃.
      val = BitConverter.ToInt16(tmpData, 0);
      // Values are in tenths. The unrounded result is kept for the graph, while the text is
      // rounded to one decimal.
      temper = val * 0.1;
      str = string.Format("{0:F1}℃", temper);
      UpdateTextBlock(txtKeyValue1, str);

      //HUMIDITY
      tmp = AddressToIndex(214);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      val = BitConverter.ToInt16(tmpData, 0);
      // Humidity uses the same tenths scaling and is also kept for the graph. A raw 455 shows as
      // 45.5%.
      humi = val * 0.1;
      str = string.Format("{0:F1}%", humi);
      UpdateTextBlock(txtKeyValue2, str);
      #endregion
      #region AO
      //AO 
      tmp = AddressToIndex(215);
      // Each analog output is a single unsigned byte shown as a whole percent with no scaling, so
      // the text can range from 0% to 255%.
      str = string.Format("{0}%", data[tmp]);
      UpdateTextBlock(txtAO1, str);

      tmp = AddressToIndex(216);
      str = string.Format("{0}%", data[tmp]);
      UpdateTextBlock(txtAO2, str);

      tmp = AddressToIndex(217);
      str = string.Format("{0}%", data[tmp]);
      UpdateTextBlock(txtAO3, str);

      tmp = AddressToIndex(218);
      str = string.Format("{0}%", data[tmp]);
      UpdateTextBlock(txtAO4, str);
      #endregion

      #region Dual Function
      // The two-byte signed temperature at 220 goes into dhTemper, the reading the graph receives
      // as its seventh value.
      tmp = AddressToIndex(220);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      val = BitConverter.ToInt16(tmpData, 0);
      // Same tenths scaling as the main temperature. A raw -15 shows as -1.5℃.
      dhTemper = val * 0.1;
      str = string.Format("{0:F1}℃", dhTemper);
      UpdateTextBlock(txtKeyValue7, str);

      tmp = AddressToIndex(222);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      val = BitConverter.ToInt16(tmpData, 0);
      // The discharge pressure value is in tenths of mmH₂O and becomes the graph's eighth
      // argument.
      dpDischarge = val * 0.1;
      str = string.Format("{0:F1}mmH₂O", dpDischarge);
      UpdateTextBlock(txtKeyValue8, str);

      tmp = AddressToIndex(223);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      val = BitConverter.ToInt16(tmpData, 0);
      // DP1 uses the same signed tenths format and becomes the graph's ninth argument.
      dp1 = val * 0.1;
      str = string.Format("{0:F1}mmH₂O", dp1);
      UpdateTextBlock(txtKeyValue9, str);

      #endregion

      #region 스크류,
      tmp = AddressToIndex(224);
      // The step line appears only for a nonzero byte. When it is hidden, its text is not cleared,
      // so it keeps the last nonzero step until it shows again.
      if (data[tmp] > 0) {
        str = string.Format("스크류 스텝 : {0}스텝", data[tmp]);
        UpdateTextBlock(txtCompStep, str);
        ShowControl(txtCompStep, true);
      } else {
        ShowControl(txtCompStep, false);
      }
      #endregion
      #region 콤프
      tmp = AddressToIndex(226);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      // Seconds until the compressor restart, read as unsigned so the full 0 to 65535 range counts
      // up. Zero hides the line, and the old text stays behind it.
      uval = BitConverter.ToUInt16(tmpData, 0);
      if (uval > 0) {
        str = string.Format("콤프 재기동까지 {0}초 남음", uval);
        UpdateTextBlock(txtCompRerun, str);
        ShowControl(txtCompRerun, true);
      } else {
        ShowControl(txtCompRerun, false);
      }
      #endregion
      #region Time To Start
      tmp = AddressToIndex(227);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      // Countdown to start, decoded like the restart timer. Only a nonzero count makes the message
      // visible.
      uval = BitConverter.ToUInt16(tmpData, 0);
      if (uval > 0) {
        str = string.Format("시작까지 {0}초 남음", uval);
        UpdateTextBlock(txtTimeToStart, str);
        ShowControl(txtTimeToStart, true);
      } else {
        ShowControl(txtTimeToStart, false);
      }
      #endregion

      #region DH
      // The increase flag is tested first, so if both bytes are nonzero only the increase message
      // shows. The same text block serves both states.
      if (data[AddressToIndex(228)] > 0) {
        UpdateTextBlock(txtIncDecComp, "증가 콤프운전");
        ShowControl(txtIncDecComp, true);
      } else if (data[AddressToIndex(229)] > 0) {
        UpdateTextBlock(txtIncDecComp, "감소 콤프운전");
        ShowControl(txtIncDecComp, true);
      } else {
        ShowControl(txtIncDecComp, false);
      }
      #endregion

      // This section reads the setpoint pair (230, 231) and then the deviation pair (232, 233).
      // All four are signed tenths and are passed to the graph.
      tmp = AddressToIndex(230);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      val = BitConverter.ToInt16(tmpData, 0);
      // hcTemper becomes the graph's third argument. Swapping it with tolTemper would swap the
      // curves without any error.
      hcTemper = val * 0.1;
      str = string.Format("{0:F1}℃", hcTemper);
      UpdateTextBlock(txtKeyValue3, str);

      tmp = AddressToIndex(231);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      val = BitConverter.ToInt16(tmpData, 0);
      hcHumi = val * 0.1;
      str = string.Format("{0:F1}%", hcHumi);
      UpdateTextBlock(txtKeyValue4, str);

      tmp = AddressToIndex(232);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      val = BitConverter.ToInt16(tmpData, 0);
      tolTemper = val * 0.1;
      str = string.Format("{0:F1}℃", tolTemper);
      UpdateTextBlock(txtKeyValue5, str);

      tmp = AddressToIndex(233);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      val = BitConverter.ToInt16(tmpData, 0);
      tolHumi = val * 0.1;
      str = string.Format("{0:F1}%", tolHumi);
      UpdateTextBlock(txtKeyValue6, str);

      #region PID
      // The four proportional outputs at 236 to 239 are unsigned 16-bit whole percents with no
      // tenths scaling. A raw 100 shows as 100%.
      tmp = AddressToIndex(236);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}%", uval);
      UpdateTextBlock(txtProportionCooling, str);

      tmp = AddressToIndex(237);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}%", uval);
      UpdateTextBlock(txtProportionHeating, str);

      tmp = AddressToIndex(238);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}%", uval);
      UpdateTextBlock(txtProportionHumi, str);

      tmp = AddressToIndex(239);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}%", uval);
      UpdateTextBlock(txtProportionDH, str);

      #endregion
      #region Delay
      // The visibility test reads only the single byte at each index, while the displayed
      // countdown reads two bytes. The stop countdown at 240 wins when both are set. When neither
      // is set, the flag turns false and txtRunDelay keeps its previous text.
      if (data[AddressToIndex(240)] > 0 || data[AddressToIndex(241)] > 0) {
        if (data[AddressToIndex(240)] > 0) {
          tmp = AddressToIndex(240);
          tmpData[0] = data[tmp];
          tmpData[1] = data[tmp - 1];

          uval = BitConverter.ToUInt16(tmpData, 0);
          str = string.Format("{0}초 후 운전 정지", uval);
          UpdateTextBlock(txtRunDelay, str);
        } else if (data[AddressToIndex(241)] > 0) {
          tmp = AddressToIndex(241);
          tmpData[0] = data[tmp];
          tmpData[1] = data[tmp - 1];

          uval = BitConverter.ToUInt16(tmpData, 0);
          str = string.Format("{0}초 후 운전 시작", uval);
          UpdateTextBlock(txtRunDelay, str);
        }
        // bRunDelay is set only here, and with the remote and halon flags it is the view's only
        // state that outlives this call.
        bRunDelay = true;
      } else {
        bRunDelay = false;
      }
      #endregion

      #region Halon & Remote Stop
      tmp = AddressToIndex(242);
      // The byte is treated as a code: 1 means remote stop, 2 means halon stop, 3 means both. Any
      // other value, including 0 or higher bits, clears both flags, so a code of 4 or more is
      // never read as a stop.
      if (data[tmp] == 1) {
        bRemoteStop = true;
        bHalonStop = false;
      } else if (data[tmp] == 2) {
        bRemoteStop = false;
        bHalonStop = true;
      } else if (data[tmp] == 3) {
        bRemoteStop = true;
        bHalonStop = true;
      } else {
        bRemoteStop = false;
        bHalonStop = false;
      }
      #endregion
      #region FAN
      tmp = AddressToIndex(243);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];

      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}%", uval);
      UpdateTextBlock(txtProportionFan, str);

      #endregion

      #region HVAC Status
      tmp = AddressToIndex(244);
      // Bit 0x01 is handed with its mask to the power-button helper. Bits 0x02 to 0x10 each become
      // a boolean for cooling, heating, humidifying and dehumidifying, so several modes can show
      // as active at once.
      SetImagePowerButton(imgPower, data[tmp], 0x01);
      SetHVACState(bdCooing, ((data[tmp] & 0x02) > 0));
      SetHVACState(bdHeating, ((data[tmp] & 0x04) > 0));
      SetHVACState(bdHumid, ((data[tmp] & 0x08) > 0));
      SetHVACState(bdDehumid, ((data[tmp] & 0x10) > 0));
      #endregion
      #region 경고 표시 #1

      // Warning register 245 is two bytes. The byte at the mapped index gives the first eight
      // warnings, and the byte before it gives eight more, for sixteen warning LEDs.
      tmp = AddressToIndex(245);
      SetLEDForWarning(data[tmp], 0x01, imgWarnSupplyFan);
      SetLEDForWarning(data[tmp], 0x02, imgWarnReturnFan);
      SetLEDForWarning(data[tmp], 0x04, imgWarnLPUnstable);
      SetLEDForWarning(data[tmp], 0x08, imgWarnINT);
      SetLEDForWarning(data[tmp], 0x10, imgWarnDischargeSensor);
      SetLEDForWarning(data[tmp], 0x20, imgWarnDP2UpperLimit);
      SetLEDForWarning(data[tmp], 0x40, imgWarnDP1Sensor);
      SetLEDForWarning(data[tmp], 0x80, imgWarnDP2Sensor);

      // The index is mapped again only to read the companion byte at tmp - 1. Sensor, compressor,
      // pressure, heater and humidifier faults sit on bits 0x01 to 0x80 of that byte.
      tmp = AddressToIndex(245);
      SetLEDForWarning(data[tmp - 1], 0x01, imgWarnTemperSensor);
      SetLEDForWarning(data[tmp - 1], 0x02, imgWarnHumiSensor);
      SetLEDForWarning(data[tmp - 1], 0x04, imgWarnComp);
      SetLEDForWarning(data[tmp - 1], 0x08, imgWarnDischargeHighTemper);
      SetLEDForWarning(data[tmp - 1], 0x10, imgWarnLP);
      SetLEDForWarning(data[tmp - 1], 0x20, imgWarnHP);
      SetLEDForWarning(data[tmp - 1], 0x40, imgWarnHeater);
      SetLEDForWarning(data[tmp - 1], 0x80, imgWarnHumidifier);

      // Second warning word, split the same way. This byte covers leak, water level, temperature,
      // humidity limits and water supply.
      tmp = AddressToIndex(246);
      SetLEDForWarning(data[tmp], 0x01, imgWarnWaterleak);
      SetLEDForWarning(data[tmp], 0x02, imgWarnWaterLevelSensor);
      SetLEDForWarning(data[tmp], 0x04, imgWarnLowWaterLevel);
      SetLEDForWarning(data[tmp], 0x08, imgWarnLowTemper);
      SetLEDForWarning(data[tmp], 0x10, imgWarnHighTemper);
      SetLEDForWarning(data[tmp], 0x20, imgWarnLowHumi);
      SetLEDForWarning(data[tmp], 0x40, imgWarnHighHumi);
      SetLEDForWarning(data[tmp], 0x80, imgWarnWaterSupply);

      // The companion byte of 246 covers the DP1 limits, the two monitor sensors, reverse phase
      // and the DP2 lower limit. This is how the DP2 lower-limit warning shares a word with the
      // DP1 limits.
      tmp = AddressToIndex(246);
      SetLEDForWarning(data[tmp - 1], 0x01, imgWarnDP1UpperLimit);
      SetLEDForWarning(data[tmp - 1], 0x02, imgWarnDP1LowerLimit);
      SetLEDForWarning(data[tmp - 1], 0x04, imgWarnMonitoring1TemperSensor);
      SetLEDForWarning(data[tmp - 1], 0x08, imgWarnMonitoring1HumiSensor);
      SetLEDForWarning(data[tmp - 1], 0x10, imgWarnMonitoring2TemperSensor);
      SetLEDForWarning(data[tmp - 1], 0x20, imgWarnMonitoring2HumiSensor);
      SetLEDForWarning(data[tmp - 1], 0x40, imgWarnReversePhase);
      SetLEDForWarning(data[tmp - 1], 0x80, imgWarnDP2LowerLimit);
      #endregion
      #region Key 값
      tmp = AddressToIndex(248);
      // These delay settings are single bytes in seconds. Zero shows the localized "unused" string
      // from Res2Str, and 1 to 255 show as seconds.
      if (data[tmp] == 0) UpdateTextBlock(txtSetupParameterOutageRecovery, Res2Str("unused"));
      else UpdateTextBlock(txtSetupParameterOutageRecovery, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(249);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupParameterStopDelay, Res2Str("unused"));
      else UpdateTextBlock(txtSetupParameterStopDelay, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(250);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupParameterCoolingDelay, Res2Str("unused"));
      else UpdateTextBlock(txtSetupParameterCoolingDelay, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(251);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupParameterHeatingDelay, Res2Str("unused"));
      else UpdateTextBlock(txtSetupParameterHeatingDelay, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(252);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupParameterHumiDelay, Res2Str("unused"));
      else UpdateTextBlock(txtSetupParameterHumiDelay, string.Format("{0}초", data[tmp]));

      // The compressor restart setting is the only delay here stored in two bytes. It is unsigned,
      // so values up to 65535 seconds can show, and zero still means unused.
      tmp = AddressToIndex(253);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      if (uval == 0) UpdateTextBlock(txtSetupParameterCompRerun, Res2Str("unused"));
      else UpdateTextBlock(txtSetupParameterCompRerun, string.Format("{0}초", uval));

      tmp = AddressToIndex(254);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      // Raw -201 or lower, meaning -20.1℃ or colder, shows as unused. A raw -200 still shows as
      // -20.0℃, so the cutoff sits just below that value.
      if (val <= -201) UpdateTextBlock(txtSetupWarnHighTemper, Res2Str("unused"));
      else {
        str = string.Format("{0:F1}℃", (val * 0.1));
        UpdateTextBlock(txtSetupWarnHighTemper, str);
      }

      tmp = AddressToIndex(255);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      if (val <= -201) UpdateTextBlock(txtSetupWarnLowTemper, Res2Str("unused"));
      else {
        str = string.Format("{0:F1}℃", (val * 0.1));
        UpdateTextBlock(txtSetupWarnLowTemper, str);
      }

      tmp = AddressToIndex(256);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      // Humidity thresholds treat zero and any negative raw value as unused. A raw 1 already shows
      // as 0.1%.
      if (val <= 0) UpdateTextBlock(txtSetupWarnHighHumi, Res2Str("unused"));
      else {
        str = string.Format("{0:F1}%", (val * 0.1));
        UpdateTextBlock(txtSetupWarnHighHumi, str);
      }

      tmp = AddressToIndex(257);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      if (val <= 0) UpdateTextBlock(txtSetupWarnLowHumi, Res2Str("unused"));
      else {
        str = string.Format("{0:F1}%", (val * 0.1));
        UpdateTextBlock(txtSetupWarnLowHumi, str);
      }

      tmp = AddressToIndex(258);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      // The dehumidifying stop temperature uses the humidity-style cutoff, not the -201 one, so
      // 0.0℃ and below show as unused.
      if (val <= 0) UpdateTextBlock(txtSetupParameterDHStopTemper, Res2Str("unused"));
      else {
        str = string.Format("{0:F1}℃", (val * 0.1));
        UpdateTextBlock(txtSetupParameterDHStopTemper, str);
      }

      tmp = AddressToIndex(259);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}℃", (val * 0.1));
      // This setpoint pair has no unused value, so every raw value, negative ones included, is
      // printed in tenths.
      UpdateTextBlock(txtSetupHHTemper, str);

      tmp = AddressToIndex(260);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}%", (val * 0.1));
      UpdateTextBlock(txtSetupHHHumi, str);

      tmp = AddressToIndex(261);
      // The deviations at 261 and 262 are single unsigned bytes in tenths, so they range from 0.0
      // to 25.5 and cannot go negative.
      str = string.Format("{0:F1}℃", (data[tmp] * 0.1));
      UpdateTextBlock(txtSetupHHDeviation, str);

      tmp = AddressToIndex(262);
      str = string.Format("{0:F1}%", (data[tmp] * 0.1));
      UpdateTextBlock(txtSetupHHDeviationHumi, str);

      // The cooling setpoint at 263 and the dehumidifying humidity at 264 are signed tenths
      // without an unused value.
      tmp = AddressToIndex(263);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}℃", (val * 0.1));
      UpdateTextBlock(txtSetupCoolingTemper, str);

      tmp = AddressToIndex(264);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}%", (val * 0.1));
      UpdateTextBlock(txtSetupDHHumi, str);

      tmp = AddressToIndex(265);
      // Each option byte is a code that maps to a label, mostly localized through Res2Str by key.
      // Any code outside the listed cases shows the fixed text "Unknown".
      switch (data[tmp]) {
        case 0x00: UpdateTextBlock(txtSetupOSCoolingStep, Res2Str("unused")); break;
        case 0x01: UpdateTextBlock(txtSetupOSCoolingStep, "스텝"); break;
        case 0x02: UpdateTextBlock(txtSetupOSCoolingStep, Res2Str("direct_prop")); break;
        case 0x03: UpdateTextBlock(txtSetupOSCoolingStep, Res2Str("inverse_prop")); break;
        default: UpdateTextBlock(txtSetupOSCoolingStep, "Unknown"); break;
      }

      tmp = AddressToIndex(266);
      switch (data[tmp]) {
        case 0x00: UpdateTextBlock(txtSetupOSDHType, Res2Str("unused")); break;
        case 0x01: UpdateTextBlock(txtSetupOSDHType, Res2Str("cooling")); break;
        case 0x02: UpdateTextBlock(txtSetupOSDHType, Res2Str("heating")); break;
        default: UpdateTextBlock(txtSetupOSDHType, "Unknown"); break;
      }

      // The heating mode has the widest code range, 0 to 7: steps one to five, then direct and
      // inverse proportional. Step five uses a literal string, while the others are resource
      // lookups.
      tmp = AddressToIndex(267);
      switch (data[tmp]) {
        case 0x00: UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("unused")); break;
        case 0x01: UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("step1")); break;
        case 0x02: UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("step2")); break;
        case 0x03: UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("step3")); break;
        case 0x04: UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("step4")); break;
        case 0x05: UpdateTextBlock(txtSetupOSHeatingStep, "5스텝"); break;
        case 0x06: UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("direct_prop")); break;
        case 0x07: UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("inverse_prop")); break;
        default: UpdateTextBlock(txtSetupOSHeatingStep, "Unknown"); break;
      }

      tmp = AddressToIndex(268);
      switch (data[tmp]) {
        case 0x00: UpdateTextBlock(txtSetupOSHumiStep, Res2Str("unused")); break;
        case 0x01: UpdateTextBlock(txtSetupOSHumiStep, Res2Str("step1")); break;
        case 0x02: UpdateTextBlock(txtSetupOSHumiStep, Res2Str("step2")); break;
        case 0x03: UpdateTextBlock(txtSetupOSHumiStep, Res2Str("direct_prop")); break;
        case 0x04: UpdateTextBlock(txtSetupOSHumiStep, Res2Str("inverse_prop")); break;
        default: UpdateTextBlock(txtSetupOSHumiStep, "Unknown"); break;
      }

      // This option is a plain used or unused switch. Only 0 and 1 are recognized.
      tmp = AddressToIndex(269);
      switch (data[tmp]) {
        case 0x00: UpdateTextBlock(txtSetupOSHumiOnCooling, Res2Str("unused")); break;
        case 0x01: UpdateTextBlock(txtSetupOSHumiOnCooling, Res2Str("used")); break;
        default: UpdateTextBlock(txtSetupOSHumiOnCooling, "Unknown"); break;
      }

      tmp = AddressToIndex(292);
      // A set bit means normally closed and a clear bit normally open. The masks are not in call
      // order: LP uses 0x04 and the compressor uses 0x08. The mask paired with each control is
      // what decides which contact it reports.
      UpdateTextBlock(txtCPSupplyFan, ((data[tmp] & 0x01) > 0) ? "N.C" : "N.O");
      UpdateTextBlock(txtCPReturnFan, ((data[tmp] & 0x02) > 0) ? "N.C" : "N.O");
      UpdateTextBlock(txtCPComp, ((data[tmp] & 0x08) > 0) ? "N.C" : "N.O");
      UpdateTextBlock(txtCPLP, ((data[tmp] & 0x04) > 0) ? "N.C" : "N.O");
      UpdateTextBlock(txtCPHP, ((data[tmp] & 0x10) > 0) ? "N.C" : "N.O");
      UpdateTextBlock(txtCPINT, ((data[tmp] & 0x20) > 0) ? "N.C" : "N.O");
      UpdateTextBlock(txtCPRP, ((data[tmp] & 0x40) > 0) ? "N.C" : "N.O");
      UpdateTextBlock(txtCPHeating, ((data[tmp] & 0x80) > 0) ? "N.C" : "N.O");
      // The last three contacts come from the byte before the mapped index, on bits 0x01, 0x02 and
      // 0x10.
      UpdateTextBlock(txtCPHumi, ((data[tmp - 1] & 0x01) > 0) ? "N.C" : "N.O");
      UpdateTextBlock(txtCPHalon, ((data[tmp - 1] & 0x02) > 0) ? "N.C" : "N.O");
      UpdateTextBlock(txtCPRemote, ((data[tmp - 1] & 0x10) > 0) ? "N.C" : "N.O");
      #region Warn Parameters
      // The alarm delays at 294 to 303, 306 and 307 follow the single-byte seconds rule: zero is
      // unused, otherwise 1 to 255 seconds.
      tmp = AddressToIndex(294);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnSF, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnSF, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(295);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnRF, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnRF, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(296);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnComp, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnComp, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(297);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnLP, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnLP, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(298);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnHP, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnHP, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(299);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnINT, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnINT, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(300);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnRP, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnRP, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(301);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnHeating, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnHeating, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(302);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnHumi, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnHumi, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(303);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnHaron, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnHaron, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(306);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnRemote, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnRemote, string.Format("{0}초", data[tmp]));

      tmp = AddressToIndex(307);
      if (data[tmp] == 0) UpdateTextBlock(txtSetupWarnWaterLeakage, Res2Str("unused"));
      else UpdateTextBlock(txtSetupWarnWaterLeakage, string.Format("{0}초", data[tmp]));

      #endregion
      #region 보정 값..
      // The sensor calibration offsets are signed tenths, so a raw -5 shows as -0.5℃.
      tmp = AddressToIndex(312);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}℃", (val * 0.1));
      UpdateTextBlock(txtSetupSensorCalControlTemper, str);

      tmp = AddressToIndex(313);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}%", (val * 0.1));
      UpdateTextBlock(txtSetupSensorCalControlHumi, str);

      tmp = AddressToIndex(314);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      // Run-time counters are unsigned 16-bit whole hours, from 0 to 65535, with no scaling.
      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}시간", uval);
      UpdateTextBlock(txtATCMain, str);

      tmp = AddressToIndex(318);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}시간", uval);
      UpdateTextBlock(txtATRH1, str);

      tmp = AddressToIndex(319);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}시간", uval);
      UpdateTextBlock(txtATRH2, str);

      tmp = AddressToIndex(320);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}시간", uval);
      UpdateTextBlock(txtATRH3, str);

      tmp = AddressToIndex(321);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}시간", uval);
      UpdateTextBlock(txtATRH4, str);

      tmp = AddressToIndex(322);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}시간", uval);
      UpdateTextBlock(txtATRH5, str);

      tmp = AddressToIndex(323);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}시간", uval);
      UpdateTextBlock(txtATHH1, str);

      tmp = AddressToIndex(324);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      str = string.Format("{0}시간", uval);
      UpdateTextBlock(txtATHH2, str);
      #endregion
      #region AO
      tmp = AddressToIndex(325);
      // GetAOType is called twice per channel, once for the setup field and once for the live
      // title, which adds " : ". Both therefore show the same type label for the same byte.
      UpdateTextBlock(txtSetupAO1, GetAOType(data[tmp]));
      UpdateTextBlock(txtAO1Title, GetAOType(data[tmp]) + " : ");

      tmp = AddressToIndex(326);
      UpdateTextBlock(txtSetupAO2, GetAOType(data[tmp]));
      UpdateTextBlock(txtAO2Title, GetAOType(data[tmp]) + " : ");

      tmp = AddressToIndex(327);
      UpdateTextBlock(txtSetupAO3, GetAOType(data[tmp]));
      UpdateTextBlock(txtAO3Title, GetAOType(data[tmp]) + " : ");

      tmp = AddressToIndex(328);
      UpdateTextBlock(txtSetupAO4, GetAOType(data[tmp]));
      UpdateTextBlock(txtAO4Title, GetAOType(data[tmp]) + " : ");

      tmp = AddressToIndex(329);
      // The AO calibration bytes are cast to sbyte so they can be negative. A raw byte of 246
      // shows as -10%, and 128 to 255 map to -128 to -1.
      str = string.Format("{0}%", (sbyte)data[tmp]);
      UpdateTextBlock(txtSetupAO1Cal, str);
      tmp = AddressToIndex(330);
      str = string.Format("{0}%", (sbyte)data[tmp]);
      UpdateTextBlock(txtSetupAO2Cal, str);
      tmp = AddressToIndex(331);
      str = string.Format("{0}%", (sbyte)data[tmp]);
      UpdateTextBlock(txtSetupAO3Cal, str);
      tmp = AddressToIndex(332);
      str = string.Format("{0}%", (sbyte)data[tmp]);
      UpdateTextBlock(txtSetupAO4Cal, str);

      #endregion
      #region  채출구 
      // The recording limits at 333 to 336 are signed tenths, temperature first and then humidity.
      tmp = AddressToIndex(333);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}℃", (val * 0.1));
      UpdateTextBlock(txtSetupRecordInOutControlTemperLowerLimit, str);

      tmp = AddressToIndex(334);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}℃", (val * 0.1));
      UpdateTextBlock(txtSetupRecordInOutControlTemperUpperLimit, str);

      tmp = AddressToIndex(335);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}%", (val * 0.1));
      UpdateTextBlock(txtSetupRecordInOutControlHumiLowerLimit, str);

      tmp = AddressToIndex(336);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}%", (val * 0.1));
      UpdateTextBlock(txtSetupRecordInOutControlHumiUpperLimit, str);

      tmp = AddressToIndex(337);
      // Each of these switches recognizes only 0 and 1. Anything else shows "Unknown".
      switch (data[tmp]) {
        case 0x00: UpdateTextBlock(txtSetupOSDO18, Res2Str("wl")); break;
        case 0x01: UpdateTextBlock(txtSetupOSDO18, Res2Str("dehumi")); break;
        default: UpdateTextBlock(txtSetupOSDO18, "Unknown"); break;
      }
      tmp = AddressToIndex(340);
      switch (data[tmp]) {
        case 0x00: UpdateTextBlock(txtSetupOSHeatingSwitching, Res2Str("sequencial")); break;
        case 0x01: UpdateTextBlock(txtSetupOSHeatingSwitching, Res2Str("runtime")); break;
        default: UpdateTextBlock(txtSetupOSHeatingSwitching, "Unknown"); break;
      }
      tmp = AddressToIndex(341);
      switch (data[tmp]) {
        case 0x00: UpdateTextBlock(txtSetupOSHumiSwitching, Res2Str("sequencial")); break;
        case 0x01: UpdateTextBlock(txtSetupOSHumiSwitching, Res2Str("runtime")); break;
        default: UpdateTextBlock(txtSetupOSHumiSwitching, "Unknown"); break;
      }
      #endregion
      #region 댐퍼
      tmp = AddressToIndex(345);
      // The damper outputs are raw single-byte whole percents, like the live analog outputs.
      str = string.Format("{0}%", data[tmp]);
      UpdateTextBlock(txtSetupDamperOutputOA, str);
      tmp = AddressToIndex(346);
      str = string.Format("{0}%", data[tmp]);
      UpdateTextBlock(txtSetupDamperOutputRA, str);
      tmp = AddressToIndex(347);
      str = string.Format("{0}%", data[tmp]);
      UpdateTextBlock(txtSetupDamperOutputEA, str);
      tmp = AddressToIndex(348);
      str = string.Format("{0}%", data[tmp]);
      UpdateTextBlock(txtSetupDamperOutputSA, str);
      #endregion

      #region 사용 유무
      tmp = AddressToIndex(349);
      // A nonzero use byte does three things: it sets the label, shows the key-value row through
      // ShowKeyValue, and adds this sensor's bit to dho. Zero hides the row and leaves the bit
      // clear.
      if (data[tmp] > 0) {
        UpdateTextBlock(txtSetupSensorUseDischage, Res2Str("used"));
        ShowKeyValue(rdefDischarge, true);
        // The bits add up across sensors. With discharge and DP1 in use and the others off, dho
        // becomes 3 | 0x40 | 0x10 = 0x53, which is 83.
        dho |= 0x40;
      } else {
        UpdateTextBlock(txtSetupSensorUseDischage, Res2Str("unused"));
        ShowKeyValue(rdefDischarge, false);
      }

      tmp = AddressToIndex(351);
      if (data[tmp] > 0) {
        UpdateTextBlock(txtSetupSensorUseDP1, Res2Str("used"));
        ShowKeyValue(rdefDP1, true);
        // DP1 adds 0x10 and DP2 adds 0x20, so the graph can tell the two pressure sensors apart.
        dho |= 0x10;
      } else {
        UpdateTextBlock(txtSetupSensorUseDP1, Res2Str("unused"));
        ShowKeyValue(rdefDP1, false);
      }

      tmp = AddressToIndex(352);
      if (data[tmp] > 0) {
        UpdateTextBlock(txtSetupSensorUseDP2, Res2Str("used"));
        ShowKeyValue(rdefDP2, true);
        dho |= 0x20;
      } else {
        UpdateTextBlock(txtSetupSensorUseDP2, Res2Str("unused"));
        ShowKeyValue(rdefDP2, false);
      }

      tmp = AddressToIndex(353);
      if (data[tmp] > 0) {
        UpdateTextBlock(txtSetupSensorUseMonitor1, Res2Str("used"));
        ShowKeyValue(rdefMonitor1, true);
        // Monitor 1 adds 0x04 and monitor 2 adds 0x08. Since dho starts at 3 each call, turning a
        // sensor off here drops its bit on the next update.
        dho |= 0x04;
      } else {
        UpdateTextBlock(txtSetupSensorUseMonitor1, Res2Str("unused"));
        ShowKeyValue(rdefMonitor1, false);
      }

      tmp = AddressToIndex(354);
      if (data[tmp] > 0) {
        UpdateTextBlock(txtSetupSensorUseMonitor2, Res2Str("used"));
        ShowKeyValue(rdefMonitor2, true);
        dho |= 0x08;
      } else {
        UpdateTextBlock(txtSetupSensorUseMonitor2, Res2Str("unused"));
        ShowKeyValue(rdefMonitor2, false);
      }
      #endregion

      #region 전체 보정.. 부터..

      // The monitor sensor calibrations at 356 to 359 alternate temperature and humidity, all in
      // signed tenths.
      tmp = AddressToIndex(356);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}℃", (val * 0.1));
      UpdateTextBlock(txtSetupSensorCalMonitor1Temper, str);

      tmp = AddressToIndex(357);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}%", (val * 0.1));
      UpdateTextBlock(txtSetupSensorCalMonitor1Humi, str);

      tmp = AddressToIndex(358);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}℃", (val * 0.1));
      UpdateTextBlock(txtSetupSensorCalMonitor2Temper, str);

      tmp = AddressToIndex(359);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}%", (val * 0.1));
      UpdateTextBlock(txtSetupSensorCalMonitor2Humi, str);

      // The pressure deviations and limits at 360 to 368 are signed tenths of mmH₂O with no unused
      // value.
      tmp = AddressToIndex(360);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}mmH₂O", (val * 0.1));
      UpdateTextBlock(txtSetupWarnDP1Deviation, str);

      tmp = AddressToIndex(361);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}mmH₂O", (val * 0.1));
      UpdateTextBlock(txtSetupWarnDP2Deviation, str);

      tmp = AddressToIndex(365);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}mmH₂O", (val * 0.1));
      UpdateTextBlock(txtSetupDP1LowerLimit, str);

      tmp = AddressToIndex(366);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}mmH₂O", (val * 0.1));
      UpdateTextBlock(txtSetupDP1UpperLimit, str);

      tmp = AddressToIndex(367);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}mmH₂O", (val * 0.1));
      UpdateTextBlock(txtSetupDP2LowerLimit, str);

      tmp = AddressToIndex(368);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}mmH₂O", (val * 0.1));
      UpdateTextBlock(txtSetupDP2UpperLimit, str);

      // The discharge temperature calibration at 369 is followed by the DP1 and DP2 calibrations
      // at 371 and 372, all signed tenths.
      tmp = AddressToIndex(369);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}℃", (val * 0.1));
      UpdateTextBlock(txtSetupSensorCalDischargeTemper, str);

      tmp = AddressToIndex(371);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}mmH₂O", (val * 0.1));
      UpdateTextBlock(txtSetupSensorCalDP1, str);

      tmp = AddressToIndex(372);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      str = string.Format("{0:F1}mmH₂O", (val * 0.1));
      UpdateTextBlock(txtSetupSensorCalDP2, str);

      tmp = AddressToIndex(373);
      // For a byte, <= 0 only matches zero. The count otherwise shows as a whole number of
      // occurrences from 1 to 255.
      if (data[tmp] <= 0) UpdateTextBlock(txtSetupWarnLPUnstable, Res2Str("unused"));
      else {
        str = string.Format("{0}회", data[tmp]);
        UpdateTextBlock(txtSetupWarnLPUnstable, str);
      }

      tmp = AddressToIndex(374);
      // The fan damper proportion is a raw byte percent with no unused value.
      str = string.Format("{0}%", data[tmp]);
      UpdateTextBlock(txtSetupDamperOutputFanProportion, str);

      tmp = AddressToIndex(375);
      if (data[tmp] <= 0) UpdateTextBlock(txtSetupParameterDamperDelay, Res2Str("unused"));
      else {
        str = string.Format("{0}초", data[tmp]);
        UpdateTextBlock(txtSetupParameterDamperDelay, str);
      }

      // The compressor start type also retitles the switching-time label, so the title and the
      // value below it always describe the same method. Any code other than 0 or 1 sets both to
      // "Unknown".
      tmp = AddressToIndex(376);
      if (data[tmp] == 0) {
        UpdateTextBlock(txtSetupCompRunType, "Y-D방식");
        UpdateTextBlock(txtSetupCompYDSwitchingTimeTitle, "Y-D 전환시간");
      } else if (data[tmp] == 1) {
        UpdateTextBlock(txtSetupCompRunType, "PW방식");
        UpdateTextBlock(txtSetupCompYDSwitchingTimeTitle, "PW 전환시간");
      } else {
        UpdateTextBlock(txtSetupCompRunType, "Unknown");
        UpdateTextBlock(txtSetupCompYDSwitchingTimeTitle, "Unknown");
      }

      tmp = AddressToIndex(377);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      val = BitConverter.ToInt16(tmpData, 0);
      // The switching time is signed tenths of a second, so a raw 35 shows as 3.5초.
      str = string.Format("{0:F1}초", (val * 0.1));
      UpdateTextBlock(txtSetupCompYDSwitchingTime, str);

      tmp = AddressToIndex(378);
      if (data[tmp] <= 0) UpdateTextBlock(txtSetupCompStartMaintain, Res2Str("unused"));
      else {
        str = string.Format("{0}초", data[tmp]);
        UpdateTextBlock(txtSetupCompStartMaintain, str);
      }

      tmp = AddressToIndex(379);
      // These options are on/off bytes in which any nonzero value counts as on. The two valve
      // settings choose between two fixed behaviour strings, not between used and unused.
      UpdateTextBlock(txtSetupCompDecRunOnStarting, (data[tmp] > 0) ? "사용함" : Res2Str("unused"));

      tmp = AddressToIndex(380);
      UpdateTextBlock(txtSetupCompIncSVRun, (data[tmp] > 0) ? "ON 시 OFF" : "ON 시 ON");

      tmp = AddressToIndex(381);
      UpdateTextBlock(txtSetupCompDecSVRun, (data[tmp] > 0) ? "ON 시 OFF" : "ON 시 ON");
      
      tmp = AddressToIndex(382);
      // The capacity and output delays at 382 to 386 use the single-byte seconds rule, where zero
      // means unused.
      if (data[tmp] <= 0) UpdateTextBlock(txtSetupCompCapaIncRun, Res2Str("unused"));
      else {
        str = string.Format("{0}초", data[tmp]);
        UpdateTextBlock(txtSetupCompCapaIncRun, str);
      }

      tmp = AddressToIndex(383);
      if (data[tmp] <= 0) UpdateTextBlock(txtSetupCompCapaIncCycle, Res2Str("unused"));
      else {
        str = string.Format("{0}초", data[tmp]);
        UpdateTextBlock(txtSetupCompCapaIncCycle, str);
      }

      tmp = AddressToIndex(384);
      if (data[tmp] <= 0) UpdateTextBlock(txtSetupCompCapaDecRun, Res2Str("unused"));
      else {
        str = string.Format("{0}초", data[tmp]);
        UpdateTextBlock(txtSetupCompCapaDecRun, str);
      }

      tmp = AddressToIndex(385);
      if (data[tmp] <= 0) UpdateTextBlock(txtSetupCompCapaDecCycle, Res2Str("unused"));
      else {
        str = string.Format("{0}초", data[tmp]);
        UpdateTextBlock(txtSetupCompCapaDecCycle, str);
      }

      tmp = AddressToIndex(386);
      if (data[tmp] <= 0) UpdateTextBlock(txtSetupCompIncOutputDelay, Res2Str("unused"));
      else {
        str = string.Format("{0}초", data[tmp]);
        UpdateTextBlock(txtSetupCompIncOutputDelay, str);
      }

      tmp = AddressToIndex(387);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      // The stop temperature is unsigned, so the <= 0 test only catches zero, and negative
      // temperatures cannot be shown. A raw 1100 shows as 110.0℃.
      if (uval <= 0) UpdateTextBlock(txtSetupDischargeCompStopTemper, Res2Str("unused"));
      else {
        str = string.Format("{0:F1}℃", (uval * 0.1));
        UpdateTextBlock(txtSetupDischargeCompStopTemper, str);
      }

      tmp = AddressToIndex(388);
      tmpData[0] = data[tmp];
      tmpData[1] = data[tmp - 1];
      uval = BitConverter.ToUInt16(tmpData, 0);
      // The injection output temperature is also unsigned tenths but has no unused value, so zero
      // shows as 0.0℃.
      str = string.Format("{0:F1}℃", (uval * 0.1));
      UpdateTextBlock(txtSetupDischargeInjectionOutputTemper, str);

      tmp = AddressToIndex(389);
      // The injection stop deviation is a single unsigned byte in tenths, from 0.0 to 25.5℃.
      str = string.Format("{0:F1}℃", (data[tmp] * 0.1));
      UpdateTextBlock(txtSetupDischargeInjectionStopDeviation, str);

      tmp = AddressToIndex(390);
      // The injection mode code: 0 is unused, 1 is time-based (shown with a literal label), and 2
      // is temperature-based (shown through Res2Str).
      switch (data[tmp]) {
        case 0x00: UpdateTextBlock(txtSetupDischargeInjectionOutput, Res2Str("unused")); break;
        case 0x01: UpdateTextBlock(txtSetupDischargeInjectionOutput, "시간"); break;
        case 0x02: UpdateTextBlock(txtSetupDischargeInjectionOutput, Res2Str("temper")); break;
        default: UpdateTextBlock(txtSetupDischargeInjectionOutput, "Unknown"); break;
      }

      tmp = AddressToIndex(391);
      // The discharge delay follows the single-byte seconds rule, where zero is unused.
      if (data[tmp] <= 0) UpdateTextBlock(txtSetupDischargeDelayTime, Res2Str("unused"));
      else {
        str = string.Format("{0}초", data[tmp]);
        UpdateTextBlock(txtSetupDischargeDelayTime, str);
      }

      #region ON/Off Deviation value
      tmp = AddressToIndex(392);
      // The on/off deviations at 392 to 399 are single signed bytes in tenths, from -12.8 to 12.7.
      // A raw 251 becomes -5 and shows as -0.5℃.
      sval = ((sbyte)data[tmp]);
      str = string.Format("{0:F1}℃", (sval * 0.1));
      UpdateTextBlock(txtSetupCoolingOPDeviation, str);

      tmp = AddressToIndex(393);
      sval = (sbyte)data[tmp];
      str = string.Format("{0:F1}℃", (sval * 0.1));
      UpdateTextBlock(txtSetupCoolingStopDeviation, str);

      tmp = AddressToIndex(394);
      sval = (sbyte)data[tmp];
      str = string.Format("{0:F1}℃", (sval * 0.1));
      UpdateTextBlock(txtSetupCoolingIncDeviation, str);

      tmp = AddressToIndex(395);
      sval = (sbyte)data[tmp];
      str = string.Format("{0:F1}℃", (sval * 0.1));
      UpdateTextBlock(txtSetupCoolingDecDeviation, str);

      // The dehumidifying deviations use the same signed-byte tenths but print with a percent
      // unit.
      tmp = AddressToIndex(396);
      sval = (sbyte)data[tmp];
      str = string.Format("{0:F1}%", (sval * 0.1));
      UpdateTextBlock(txtSetupDHOPDeviation, str);

      tmp = AddressToIndex(397);
      sval = (sbyte)data[tmp];
      str = string.Format("{0:F1}%", (sval * 0.1));
      UpdateTextBlock(txtSetupDHStopDeviation, str);

      tmp = AddressToIndex(398);
      sval = (sbyte)data[tmp];
      str = string.Format("{0:F1}%", (sval * 0.1));
      UpdateTextBlock(txtSetupDHIncDeviation, str);

      tmp = AddressToIndex(399);
      sval = (sbyte)data[tmp];
      str = string.Format("{0:F1}%", (sval * 0.1));
      UpdateTextBlock(txtSetupDHDecDeviation, str);

      tmp = AddressToIndex(400);
      sval = (sbyte)data[tmp];
      // The signed value -51, raw byte 205, means unused for the DP setpoints and alarm limits. A
      // genuine -5.1 mmH₂O therefore cannot be shown on these controls, while -5.0 (raw 206) still
      // prints.
      if (sval == -51) str = Res2Str("unused");
      else str = string.Format("{0:F1}mmH₂O", (sval * 0.1));
      UpdateTextBlock(txtSetupDP1, str);

      tmp = AddressToIndex(401);
      sval = (sbyte)data[tmp];
      // The DP deviation fields have no unused value, so -51 here prints as -5.1mmH₂O.
      str = string.Format("{0:F1}mmH₂O", (sval * 0.1));
      UpdateTextBlock(txtSetupDP1Dev, str);

      tmp = AddressToIndex(402);
      sval = (sbyte)data[tmp];
      if (sval == -51) str = Res2Str("unused");
      else str = string.Format("{0:F1}mmH₂O", (sval * 0.1));
      UpdateTextBlock(txtSetupDP2, str);

      tmp = AddressToIndex(403);
      sval = (sbyte)data[tmp];
      str = string.Format("{0:F1}mmH₂O", (sval * 0.1));
      UpdateTextBlock(txtSetupDP2Dev, str);

      // The DP alarm limits at 404 to 407 share the -51 unused rule with the DP setpoints. This is
      // the last field before the graph receives the readings, setpoints and sensor mask gathered
      // above.
      tmp = AddressToIndex(404);
      sval = (sbyte)data[tmp];
      if (sval == -51) str = Res2Str("unused");
      else str = string.Format("{0:F1}mmH₂O", (sval * 0.1));
      UpdateTextBlock(txtSetupWarnDP1UpperLimit, str);

      tmp = AddressToIndex(405);
      sval = (sbyte)data[tmp];
      if (sval == -51) str = Res2Str("unused");
      else str = string.Format("{0:F1}mmH₂O", (sval * 0.1));
      UpdateTextBlock(txtSetupWarnDP1LowerLimit, str);

      tmp = AddressToIndex(406);
      sval = (sbyte)data[tmp];
      if (sval == -51) str = Res2Str("unused");
      else str = string.Format("{0:F1}mmH₂O", (sval * 0.1));
      UpdateTextBlock(txtSetupWarnDP2UpperLimit, str);

      tmp = AddressToIndex(407);
      sval = (sbyte)data[tmp];
      if (sval == -51) str = Res2Str("unused");
      else str = string.Format("{0:F1}mmH₂O", (sval * 0.1));
      UpdateTextBlock(txtSetupWarnDP2LowerLimit, str);
      #endregion
      #endregion
      #endregion 
      //그래프..

      UpdateRealtimeGraph(temper, humi, hcTemper, hcHumi, tolTemper, tolHumi, dhTemper, dpDischarge, dp1, dho);
    }
    #endregion

  }
}
