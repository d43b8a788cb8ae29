/*
 * Turns one register snapshot into the heat tank view's display strings and schedule bytes, then
 * passes the same buffer to the V100 model below it. Update fills three groups of its own state
 * before calling base.Update. First, the setting table _extraItems is read through ReadSettings
 * into _extraValues. Second, two sensor-use words are split bit by bit into text. Third, five
 * schedule steps are split into hour and minute bytes. In the heat air model the chain therefore
 * runs air values, these values, then the base model's. Init clears the same groups to empty
 * strings and zeros, then calls base.Init.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the ESS heat pump DDC478 heat tank V104 (also used by the V110 view).
    /// Its register map is that of DV_ESSHPDDC478V100Model (the V104 view writes the same
    /// settings at the same addresses), plus the settings only these views edit, at the address,
    /// scale and unused value their setup handlers use (equipment number 305, compressor 2 input
    /// 362, heat pump control/stop delay 452/453, second injection temperature/deviation
    /// 471/472), the values the V110 view shows on its setup buttons (list settings as their raw
    /// value, the heating and cooling/heating run groups 391-401 and 413-423, the stop delays and
    /// LPS deviations of the cooling and defrost groups, calibrations 335-345, analog outputs
    /// 326-333, fan control 443-450, heat source 456-459, pump run 314 as its raw list value and
    /// the rest of its settings), the sensor use bits of 334 (AI1-AI8) and 435 (MC8NT1-MC8NT3) as
    /// the used/unused text, and the five schedule steps (start 461, 463, ... 469 and end 462,
    /// 464, ... 470, hour in the high byte and minute in the low byte).
    /// The defrost output stop delay (427) is OP_Defrost_OutputStop, because the heat air model
    /// derived from this one has its own OP_Defrost_Output_Stop.
    /// </summary>
    public class DV_ESSHPDDC478HEATTANKV104Model : DV_ESSHPDDC478V100Model
    {
        /// <summary>
        /// Entries are listed in property order, not address order (394 comes before 393, and 397
        /// is followed by 400 and then 399). Each getter below reads a fixed index of _extraValues,
        /// which is sized to this table: entry 0 (305) feeds IS_Equipmentnumber and entry 79 (314)
        /// feeds Param_PumpRun. Inserting, removing or swapping an entry moves every later property
        /// onto a different register. Each entry starts with its register address, and the second
        /// argument is the scale, 1 or 10.
        /// </summary>
        private static readonly SettingItem[] _extraItems = new SettingItem[]
        {
            new SettingItem(305, 1, true, 0, null),
            new SettingItem(362, 1, true, 0, null),
            new SettingItem(452, 1, true, 0, null),
            new SettingItem(453, 1, true, 0, null),
            new SettingItem(471, 10, true, 0, null),
            new SettingItem(472, 10, false, 0, null),
            new SettingItem(302, 1, false, 0, null),
            new SettingItem(270, 1, false, 0, null),
            new SettingItem(303, 10, false, 0, null),
            new SettingItem(304, 10, false, 0, null),
            new SettingItem(441, 1, false, 0, null),
            new SettingItem(442, 1, false, 0, null),
            new SettingItem(307, 1, true, 0, null),
            new SettingItem(310, 10, false, 0, null),
            new SettingItem(311, 10, false, 0, null),
            new SettingItem(312, 10, false, 0, null),
            new SettingItem(313, 10, false, 0, null),
            new SettingItem(405, 1, false, 0, null),
            new SettingItem(412, 10, false, 0, null),
            new SettingItem(391, 1, true, 0, null),
            new SettingItem(394, 1, false, 0, null),
            new SettingItem(393, 1, true, 0, null),
            new SettingItem(396, 1, false, 0, null),
            new SettingItem(392, 1, true, 0, null),
            new SettingItem(395, 1, false, 0, null),
            new SettingItem(397, 10, true, -11, null),
            new SettingItem(400, 10, false, 0, null),
            new SettingItem(399, 10, true, -11, null),
            new SettingItem(401, 10, false, 0, null),
            new SettingItem(413, 1, true, 0, null),
            new SettingItem(416, 1, false, 0, null),
            new SettingItem(415, 1, true, 0, null),
            new SettingItem(418, 1, false, 0, null),
            new SettingItem(414, 1, true, 0, null),
            new SettingItem(417, 1, false, 0, null),
            new SettingItem(419, 10, true, -11, null),
            new SettingItem(420, 10, true, -11, null),
            new SettingItem(422, 10, false, 0, null),
            new SettingItem(421, 10, true, -11, null),
            new SettingItem(423, 10, false, 0, null),
            new SettingItem(427, 1, false, 0, null),
            new SettingItem(434, 10, false, 0, null),
            new SettingItem(319, 10, true, 0, null),
            new SettingItem(456, 10, true, 0, null),
            new SettingItem(457, 10, false, 0, null),
            new SettingItem(458, 10, true, 0, null),
            new SettingItem(459, 10, false, 0, null),
            new SettingItem(439, 10, true, 0, null),
            new SettingItem(454, 1, false, 0, null),
            new SettingItem(455, 1, false, 0, null),
            new SettingItem(375, 1, true, 0, null),
            new SettingItem(376, 1, true, 0, null),
            new SettingItem(335, 10, false, 0, null),
            new SettingItem(336, 10, false, 0, null),
            new SettingItem(337, 10, false, 0, null),
            new SettingItem(338, 10, false, 0, null),
            new SettingItem(339, 10, false, 0, null),
            new SettingItem(340, 10, false, 0, null),
            new SettingItem(341, 10, false, 0, null),
            new SettingItem(342, 10, false, 0, null),
            new SettingItem(343, 10, false, 0, null),
            new SettingItem(344, 10, false, 0, null),
            new SettingItem(345, 10, false, 0, null),
            new SettingItem(326, 10, true, 0, null),
            new SettingItem(327, 10, false, 0, null),
            new SettingItem(328, 1, false, 0, null),
            new SettingItem(329, 1, false, 0, null),
            new SettingItem(330, 10, true, 0, null),
            new SettingItem(331, 10, false, 0, null),
            new SettingItem(332, 1, false, 0, null),
            new SettingItem(333, 1, false, 0, null),
            new SettingItem(443, 10, true, -11, null),
            new SettingItem(444, 10, false, 0, null),
            new SettingItem(445, 1, false, 0, null),
            new SettingItem(446, 1, false, 0, null),
            new SettingItem(447, 10, true, -11, null),
            new SettingItem(448, 10, false, 0, null),
            new SettingItem(449, 1, false, 0, null),
            new SettingItem(450, 1, false, 0, null),
            new SettingItem(314, 1, false, 0, null),
        };

        /// <summary>
        /// Five steps, each a start register followed by its end register, so the schedule takes
        /// registers 461 to 470 with no gap.
        /// </summary>
        private const int STEP_COUNT = 5;
        /// <summary>
        /// These counts size the use-text arrays, and ReadUseBits reads one bit per slot. So they
        /// also set how many low bits are looked at: bits 0-7 of register 334 and bits 0-2 of
        /// register 435.
        /// </summary>
        private const int AI_USE_COUNT = 8;
        private const int MC8NT_USE_COUNT = 3;

        /// <summary>
        /// New arrays hold null entries. Until Init runs or Update fills them, the string getters
        /// return null rather than an empty string, while the byte arrays start at 0.
        /// </summary>
        private string[] _extraValues = new string[_extraItems.Length];
        private string[] _aiUse = new string[AI_USE_COUNT];
        private string[] _mc8ntUse = new string[MC8NT_USE_COUNT];
        private byte[] _startHour = new byte[STEP_COUNT];
        private byte[] _startMin = new byte[STEP_COUNT];
        private byte[] _endHour = new byte[STEP_COUNT];
        private byte[] _endMin = new byte[STEP_COUNT];

        /// <summary>
        /// Each getter returns whatever the last Update or Init left at its index; none of them
        /// reads the buffer or formats anything itself.
        /// </summary>
        public string IS_Equipmentnumber { get { return _extraValues[0]; } }
        public string IS_Comp2 { get { return _extraValues[1]; } }
        public string Delay_HeatPumpControl { get { return _extraValues[2]; } }
        public string Delay_HeatPumpStop { get { return _extraValues[3]; } }
        public string Param_INJ2Temp { get { return _extraValues[4]; } }
        public string Param_INJ2Dev { get { return _extraValues[5]; } }
        public string Param_RunMode { get { return _extraValues[6]; } }
        public string Param_PurgeState { get { return _extraValues[7]; } }
        public string HeatingTemp { get { return _extraValues[8]; } }
        public string CoolingTemp { get { return _extraValues[9]; } }
        public string Param_EnvironmentMode { get { return _extraValues[10]; } }
        public string Param_RemoteMode { get { return _extraValues[11]; } }
        public string Param_PumpStopDelay { get { return _extraValues[12]; } }
        public string Param_HeatingMax { get { return _extraValues[13]; } }
        public string Param_HeatingDev { get { return _extraValues[14]; } }
        public string Param_CoolingMin { get { return _extraValues[15]; } }
        public string Param_CoolingDev { get { return _extraValues[16]; } }
        public string OP_Cooling_Output_Stop { get { return _extraValues[17]; } }
        public string OP_Cooling_LPS_Dev { get { return _extraValues[18]; } }
        public string OP_Heating_Output { get { return _extraValues[19]; } }
        public string OP_Heating_Output_Stop { get { return _extraValues[20]; } }
        public string OP_Heating_Comp { get { return _extraValues[21]; } }
        public string OP_Heating_Comp_Stop { get { return _extraValues[22]; } }
        public string OP_Heating_Fan { get { return _extraValues[23]; } }
        public string OP_Heating_Fan_Stop { get { return _extraValues[24]; } }
        public string OP_Heating_HPS { get { return _extraValues[25]; } }
        public string OP_Heating_HPC_Dev { get { return _extraValues[26]; } }
        public string OP_Heating_LPS { get { return _extraValues[27]; } }
        public string OP_Heating_LPS_Dev { get { return _extraValues[28]; } }
        public string OP_Hybrid_Output { get { return _extraValues[29]; } }
        public string OP_Hybrid_Output_Stop { get { return _extraValues[30]; } }
        public string OP_Hybrid_Comp { get { return _extraValues[31]; } }
        public string OP_Hybrid_Comp_Stop { get { return _extraValues[32]; } }
        public string OP_Hybrid_Fan { get { return _extraValues[33]; } }
        public string OP_Hybrid_Fan_Stop { get { return _extraValues[34]; } }
        public string OP_Hybrid_HPS { get { return _extraValues[35]; } }
        public string OP_Hybrid_HPC { get { return _extraValues[36]; } }
        public string OP_Hybrid_HPC_Dev { get { return _extraValues[37]; } }
        public string OP_Hybrid_LPS { get { return _extraValues[38]; } }
        public string OP_Hybrid_LPS_Dev { get { return _extraValues[39]; } }
        public string OP_Defrost_OutputStop { get { return _extraValues[40]; } }
        public string OP_Defrost_LPS_Dev { get { return _extraValues[41]; } }
        public string Param_CCHTemp { get { return _extraValues[42]; } }
        public string HS_HeatWater { get { return _extraValues[43]; } }
        public string HS_HeatWaterDev { get { return _extraValues[44]; } }
        public string HS_ColdWater { get { return _extraValues[45]; } }
        public string HS_ColdWaterDev { get { return _extraValues[46]; } }
        public string DC_OACompIn { get { return _extraValues[47]; } }
        public string DC_RunCondition { get { return _extraValues[48]; } }
        public string DC_RunCycle { get { return _extraValues[49]; } }
        public string AS_DefrostUnstable { get { return _extraValues[50]; } }
        public string AS_LPUnstable { get { return _extraValues[51]; } }
        public string CAL_AI1 { get { return _extraValues[52]; } }
        public string CAL_AI2 { get { return _extraValues[53]; } }
        public string CAL_AI3 { get { return _extraValues[54]; } }
        public string CAL_AI4 { get { return _extraValues[55]; } }
        public string CAL_AI5 { get { return _extraValues[56]; } }
        public string CAL_AI6 { get { return _extraValues[57]; } }
        public string CAL_AI7 { get { return _extraValues[58]; } }
        public string CAL_AI8 { get { return _extraValues[59]; } }
        public string CAL_MC8NT1 { get { return _extraValues[60]; } }
        public string CAL_MC8NT2 { get { return _extraValues[61]; } }
        public string CAL_MC8NT3 { get { return _extraValues[62]; } }
        public string AO_HotWater_Temp { get { return _extraValues[63]; } }
        public string AO_HotWater_TempDev { get { return _extraValues[64]; } }
        public string AO_HotWater_PropMin { get { return _extraValues[65]; } }
        public string AO_HotWater_PropMax { get { return _extraValues[66]; } }
        public string AO_ColdWater_Temp { get { return _extraValues[67]; } }
        public string AO_ColdWater_TempDev { get { return _extraValues[68]; } }
        public string AO_ColdWater_PropMin { get { return _extraValues[69]; } }
        public string AO_ColdWater_PropMax { get { return _extraValues[70]; } }
        public string FAN_HotWater_HP { get { return _extraValues[71]; } }
        public string FAN_HotWater_HPDev { get { return _extraValues[72]; } }
        public string FAN_HotWater_Min { get { return _extraValues[73]; } }
        public string FAN_HotWater_Max { get { return _extraValues[74]; } }
        public string FAN_ColdWater_HP { get { return _extraValues[75]; } }
        public string FAN_ColdWater_HPDev { get { return _extraValues[76]; } }
        public string FAN_ColdWater_Min { get { return _extraValues[77]; } }
        public string FAN_ColdWater_Max { get { return _extraValues[78]; } }
        public string Param_PumpRun { get { return _extraValues[79]; } }
        /// <summary>
        /// Slot i is bit i of register 334, so USE_AI1 is bit 0 and USE_AI8 is bit 7.
        /// </summary>
        public string USE_AI1 { get { return _aiUse[0]; } }
        public string USE_AI2 { get { return _aiUse[1]; } }
        public string USE_AI3 { get { return _aiUse[2]; } }
        public string USE_AI4 { get { return _aiUse[3]; } }
        public string USE_AI5 { get { return _aiUse[4]; } }
        public string USE_AI6 { get { return _aiUse[5]; } }
        public string USE_AI7 { get { return _aiUse[6]; } }
        public string USE_AI8 { get { return _aiUse[7]; } }
        /// <summary>
        /// Bits 0-2 of register 435, with USE_MC8NT1 as bit 0; higher bits of 435 are never read.
        /// </summary>
        public string USE_MC8NT1 { get { return _mc8ntUse[0]; } }
        public string USE_MC8NT2 { get { return _mc8ntUse[1]; } }
        public string USE_MC8NT3 { get { return _mc8ntUse[2]; } }

        /// <summary>
        /// Step n reads index n-1 of the four byte arrays. The values are the raw register bytes,
        /// passed on unchanged whatever they hold.
        /// </summary>
        public byte step1_StartHours { get { return _startHour[0]; } }
        public byte step1_StartMin { get { return _startMin[0]; } }
        public byte step1_EndHours { get { return _endHour[0]; } }
        public byte step1_EndMin { get { return _endMin[0]; } }
        public byte step2_StartHours { get { return _startHour[1]; } }
        public byte step2_StartMin { get { return _startMin[1]; } }
        public byte step2_EndHours { get { return _endHour[1]; } }
        public byte step2_EndMin { get { return _endMin[1]; } }
        public byte step3_StartHours { get { return _startHour[2]; } }
        public byte step3_StartMin { get { return _startMin[2]; } }
        public byte step3_EndHours { get { return _endHour[2]; } }
        public byte step3_EndMin { get { return _endMin[2]; } }
        public byte step4_StartHours { get { return _startHour[3]; } }
        public byte step4_StartMin { get { return _startMin[3]; } }
        public byte step4_EndHours { get { return _endHour[3]; } }
        public byte step4_EndMin { get { return _endMin[3]; } }
        public byte step5_StartHours { get { return _startHour[4]; } }
        public byte step5_StartMin { get { return _startMin[4]; } }
        public byte step5_EndHours { get { return _endHour[4]; } }
        public byte step5_EndMin { get { return _endMin[4]; } }

        /// <summary>
        /// Fills values[i] with the used text when bit i of word is set, else the unused text, as
        /// the sensor use buttons' setup reads the bit.
        /// </summary>
        private void ReadUseBits(int word, string[] values)
        {
            // The mask 1 << i tests one bit per slot, so the array length decides how many low
            // bits are read. Example: word 0x0005 has bits 0 and 2 set, so slots 0 and 2 get the
            // used text and every other slot gets the unused text. The low bits are the same
            // whether the word was read signed or unsigned.
            for (int i = 0; i < values.Length; i++)
                values[i] = (word & (1 << i)) > 0 ? Res2Str("used") : Res2Str("unused");
        }

        public override void Update(byte[] data)
        {
            // A null or empty buffer returns at once and skips base.Update too. Every value from
            // the previous Update stays in place, since only Init clears them.
            if (data == null) return;
            if (data.Length == 0) return;

            // This class's own settings are read first, and base.Update is the last step, so this
            // class reads its registers before the V100 model sees the buffer.
            ReadSettings(data, _extraItems, _extraValues);
            // Registers 334 and 435 are bit fields rather than single settings, so they go through
            // ReadUseBits instead of the setting table.
            ReadUseBits(CalAddress.mGetConverterAddrToInt16(data, 334), _aiUse);
            ReadUseBits(CalAddress.mGetConverterAddrToInt16(data, 435), _mc8ntUse);
            // Step i uses start register 461 + 2i and end register 462 + 2i; for i = 2 that is 465
            // and 466. A start word of 0x081E splits into high byte 8 and low byte 0x1E, which is
            // 30.
            for (int i = 0; i < STEP_COUNT; i++)
            {
                _startHour[i] = CalAddress.mGetConverterAddrToHighByte(data, 461 + i * 2);
                _startMin[i] = CalAddress.mGetConverterAddrToLowByte(data, 461 + i * 2);
                _endHour[i] = CalAddress.mGetConverterAddrToHighByte(data, 462 + i * 2);
                _endMin[i] = CalAddress.mGetConverterAddrToLowByte(data, 462 + i * 2);
            }

            // The same buffer goes on unchanged to the V100 model.
            base.Update(data);
        }

        /// <summary>
        /// After Init, every string getter here returns an empty string instead of the null a fresh
        /// array holds. Init needs no buffer and can run before the first Update.
        /// </summary>
        public override void Init()
        {
            // The loops run over the array lengths and the size constants, so they clear every
            // slot a getter reads.
            for (int i = 0; i < _extraValues.Length; i++)
                _extraValues[i] = string.Empty;
            for (int i = 0; i < AI_USE_COUNT; i++)
                _aiUse[i] = string.Empty;
            for (int i = 0; i < MC8NT_USE_COUNT; i++)
                _mc8ntUse[i] = string.Empty;
            // A cleared step has start and end hour and minute all 0.
            for (int i = 0; i < STEP_COUNT; i++)
            {
                _startHour[i] = 0;
                _startMin[i] = 0;
                _endHour[i] = 0;
                _endMin[i] = 0;
            }

            // base.Init comes last, the same order Update uses: own state first, base second.
            base.Init();
        }
    }
}
