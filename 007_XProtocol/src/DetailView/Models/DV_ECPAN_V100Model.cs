/*
 * Turns one raw data buffer into display text and flags for a device with six analog inputs, two
 * analog outputs, twenty-four fans counted in RPM, and four groups A to D. Update reads numbered
 * addresses from the buffer through Util.CalAddress. It formats each reading with a unit or with a
 * resource string from Res2Str, decodes bit masks into booleans, and then raises a single change
 * notification for the whole model. Init clears every property to empty text or false and raises
 * the same single notification. The properties are plain fields with no logic, so listeners are
 * only told of new values at the end of Update or Init.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds state only in its backing fields; the base class supplies Res2Str and
    /// OnPropertyChanged, which both methods here call. Before the first Init or successful Update,
    /// every string property is null, not empty, because string fields default to null.
    /// </summary>
    class DV_ECPAN_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// The six analog input readings, written by Update from addresses 209 to 214 as the plain
        /// unsigned number with no unit, so a raw 512 shows as "512".
        /// </summary>
        private string currentAI1;
		/// <summary>
		/// Like every property in this class, the getter and setter only touch the backing field,
		/// so assigning from outside changes the value but raises no change notification until
		/// Update or Init calls OnPropertyChanged.
		/// </summary>
		public string CurrentAI1
        {
            get => currentAI1;
            set => currentAI1 = value;
        }
        private string currentAI2;
		public string CurrentAI2
        {
            get => currentAI2;
            set => currentAI2 = value;
        }
        private string currentAI3;
		public string CurrentAI3
        {
            get => currentAI3;
            set => currentAI3 = value;
        }
        private string currentAI4;
		public string CurrentAI4
        {
            get => currentAI4;
            set => currentAI4 = value;
        }
        private string currentAI5;
		public string CurrentAI5
        {
            get => currentAI5;
            set => currentAI5 = value;
        }
        private string currentAI6;
		public string CurrentAI6
        {
            get => currentAI6;
            set => currentAI6 = value;
        }
        /// <summary>
        /// The two analog output values, from addresses 215 and 216, shown with a percent sign and
        /// no scaling, so a raw 75 becomes "75%".
        /// </summary>
        private string currentAO1;
		public string CurrentAO1
        {
            get => currentAO1;
            set => currentAO1 = value;
        }
        private string currentAO2;
		public string CurrentAO2
        {
            get => currentAO2;
            set => currentAO2 = value;
        }
        /// <summary>
        /// Read from address 217 and shown as the number followed by the text for the "sec"
        /// resource key; StopDelay below uses the same format from address 218.
        /// </summary>
        private string poweReturn;
		public string PoweReturn
        {
            get => poweReturn;
            set => poweReturn = value;
        }
        private string stopDelay;
		public string StopDelay
        {
            get => stopDelay;
            set => stopDelay = value;
        }
        /// <summary>
        /// Set from address 220 in tenths: a raw 235 becomes 23.5 and is shown as "23.5℃" with one
        /// decimal.
        /// </summary>
        private string currentTemp;
		public string CurrentTemp
        {
            get => currentTemp;
            set => currentTemp = value;
        }
        /// <summary>
        /// Set from address 221 with the "step_2" resource text appended; the four group wind
        /// volume values use the same suffix.
        /// </summary>
        private string currentControlStep;
		public string CurrentControlStep
        {
            get => currentControlStep;
            set => currentControlStep = value;
        }
        /// <summary>
        /// The twenty-four fan speeds come from consecutive addresses 222 to 245, one per fan in
        /// order. They are read as signed 16-bit values and suffixed with "RPM".
        /// </summary>
        private string currentECPAN1;
		public string CurrentECPAN1
        {
            get => currentECPAN1;
            set => currentECPAN1 = value;
        }
        private string currentECPAN2;
		public string CurrentECPAN2
        {
            get => currentECPAN2;
            set => currentECPAN2 = value;
        }
        private string currentECPAN3;
		public string CurrentECPAN3
        {
            get => currentECPAN3;
            set => currentECPAN3 = value;
        }
        private string currentECPAN4;
		public string CurrentECPAN4
        {
            get => currentECPAN4;
            set => currentECPAN4 = value;
        }
        private string currentECPAN5;
		public string CurrentECPAN5
        {
            get => currentECPAN5;
            set => currentECPAN5 = value;
        }
        private string currentECPAN6;
		public string CurrentECPAN6
        {
            get => currentECPAN6;
            set => currentECPAN6 = value;
        }
        private string currentECPAN7;
		public string CurrentECPAN7
        {
            get => currentECPAN7;
            set => currentECPAN7 = value;
        }
        private string currentECPAN8;
		public string CurrentECPAN8
        {
            get => currentECPAN8;
            set => currentECPAN8 = value;
        }
        private string currentECPAN9;
		public string CurrentECPAN9
        {
            get => currentECPAN9;
            set => currentECPAN9 = value;
        }
        private string currentECPAN10;
		public string CurrentECPAN10
        {
            get => currentECPAN10;
            set => currentECPAN10 = value;
        }
        private string currentECPAN11;
		public string CurrentECPAN11
        {
            get => currentECPAN11;
            set => currentECPAN11 = value;
        }
        private string currentECPAN12;
		public string CurrentECPAN12
        {
            get => currentECPAN12;
            set => currentECPAN12 = value;
        }
        private string currentECPAN13;
		public string CurrentECPAN13
        {
            get => currentECPAN13;
            set => currentECPAN13 = value;
        }
        private string currentECPAN14;
		public string CurrentECPAN14
        {
            get => currentECPAN14;
            set => currentECPAN14 = value;
        }
        private string currentECPAN15;
		public string CurrentECPAN15
        {
            get => currentECPAN15;
            set => currentECPAN15 = value;
        }
        private string currentECPAN16;
		public string CurrentECPAN16
        {
            get => currentECPAN16;
            set => currentECPAN16 = value;
        }
        private string currentECPAN17;
		public string CurrentECPAN17
        {
            get => currentECPAN17;
            set => currentECPAN17 = value;
        }
        private string currentECPAN18;
		public string CurrentECPAN18
        {
            get => currentECPAN18;
            set => currentECPAN18 = value;
        }
        private string currentECPAN19;
		public string CurrentECPAN19
        {
            get => currentECPAN19;
            set => currentECPAN19 = value;
        }
        private string currentECPAN20;
		public string CurrentECPAN20
        {
            get => currentECPAN20;
            set => currentECPAN20 = value;
        }
        private string currentECPAN21;
		public string CurrentECPAN21
        {
            get => currentECPAN21;
            set => currentECPAN21 = value;
        }
        private string currentECPAN22;
		public string CurrentECPAN22
        {
            get => currentECPAN22;
            set => currentECPAN22 = value;
        }
        private string currentECPAN23;
		public string CurrentECPAN23
        {
            get => currentECPAN23;
            set => currentECPAN23 = value;
        }
        private string currentECPAN24;
		public string CurrentECPAN24
        {
            get => currentECPAN24;
            set => currentECPAN24 = value;
        }
        /// <summary>
        /// The first six alarm flags come from separate bits of one word at address 256: bit 0 is
        /// PT1, bit 1 PT2, bit 2 NTC, bit 3 AI1, bit 4 AI2 and bit 5 INT_NTC.
        /// </summary>
        private bool alarmPT1;
		public bool AlarmPT1
        {
            get => alarmPT1;
            set => alarmPT1 = value;
        }
        private bool alarmPT2;
		public bool AlarmPT2
        {
            get => alarmPT2;
            set => alarmPT2 = value;
        }
        private bool alarmNTC;
		public bool AlarmNTC
        {
            get => alarmNTC;
            set => alarmNTC = value;
        }
        private bool alarmAI1;
		public bool AlarmAI1
        {
            get => alarmAI1;
            set => alarmAI1 = value;
        }
        private bool alarmAI2;
		public bool AlarmAI2
        {
            get => alarmAI2;
            set => alarmAI2 = value;
        }
        private bool alarmINT_NTC;
		public bool AlarmINT_NTC
        {
            get => alarmINT_NTC;
            set => alarmINT_NTC = value;
        }
        /// <summary>
        /// The twenty-four fan alarms span two words. Fans 1 to 16 use all sixteen bits of address
        /// 258, in order from bit 0, and fans 17 to 24 use bits 0 to 7 of address 259.
        /// </summary>
        private bool alarmECPAN1;
		public bool AlarmECPAN1
        {
            get => alarmECPAN1;
            set => alarmECPAN1 = value;
        }
        private bool alarmECPAN2;
		public bool AlarmECPAN2
        {
            get => alarmECPAN2;
            set => alarmECPAN2 = value;
        }
        private bool alarmECPAN3;
		public bool AlarmECPAN3
        {
            get => alarmECPAN3;
            set => alarmECPAN3 = value;
        }
        private bool alarmECPAN4;
		public bool AlarmECPAN4
        {
            get => alarmECPAN4;
            set => alarmECPAN4 = value;
        }
        private bool alarmECPAN5;
		public bool AlarmECPAN5
        {
            get => alarmECPAN5;
            set => alarmECPAN5 = value;
        }
        private bool alarmECPAN6;
		public bool AlarmECPAN6
        {
            get => alarmECPAN6;
            set => alarmECPAN6 = value;
        }
        private bool alarmECPAN7;
		public bool AlarmECPAN7
        {
            get => alarmECPAN7;
            set => alarmECPAN7 = value;
        }
        private bool alarmECPAN8;
		public bool AlarmECPAN8
        {
            get => alarmECPAN8;
            set => alarmECPAN8 = value;
        }
        private bool alarmECPAN9;
		public bool AlarmECPAN9
        {
            get => alarmECPAN9;
            set => alarmECPAN9 = value;
        }
        private bool alarmECPAN10;
		public bool AlarmECPAN10
        {
            get => alarmECPAN10;
            set => alarmECPAN10 = value;
        }
        private bool alarmECPAN11;
		public bool AlarmECPAN11
        {
            get => alarmECPAN11;
            set => alarmECPAN11 = value;
        }
        private bool alarmECPAN12;
		public bool AlarmECPAN12
        {
            get => alarmECPAN12;
            set => alarmECPAN12 = value;
        }
        private bool alarmECPAN13;
		public bool AlarmECPAN13
        {
            get => alarmECPAN13;
            set => alarmECPAN13 = value;
        }
        private bool alarmECPAN14;
		public bool AlarmECPAN14
        {
            get => alarmECPAN14;
            set => alarmECPAN14 = value;
        }
        private bool alarmECPAN15;
		public bool AlarmECPAN15
        {
            get => alarmECPAN15;
            set => alarmECPAN15 = value;
        }
        private bool alarmECPAN16;
		public bool AlarmECPAN16
        {
            get => alarmECPAN16;
            set => alarmECPAN16 = value;
        }
        private bool alarmECPAN17;
		public bool AlarmECPAN17
        {
            get => alarmECPAN17;
            set => alarmECPAN17 = value;
        }
        private bool alarmECPAN18;
		public bool AlarmECPAN18
        {
            get => alarmECPAN18;
            set => alarmECPAN18 = value;
        }
        private bool alarmECPAN19;
		public bool AlarmECPAN19
        {
            get => alarmECPAN19;
            set => alarmECPAN19 = value;
        }
        private bool alarmECPAN20;
		public bool AlarmECPAN20
        {
            get => alarmECPAN20;
            set => alarmECPAN20 = value;
        }
        private bool alarmECPAN21;
		public bool AlarmECPAN21
        {
            get => alarmECPAN21;
            set => alarmECPAN21 = value;
        }
        private bool alarmECPAN22;
		public bool AlarmECPAN22
        {
            get => alarmECPAN22;
            set => alarmECPAN22 = value;
        }
        private bool alarmECPAN23;
		public bool AlarmECPAN23
        {
            get => alarmECPAN23;
            set => alarmECPAN23 = value;
        }
        private bool alarmECPAN24;
		public bool AlarmECPAN24
        {
            get => alarmECPAN24;
            set => alarmECPAN24 = value;
        }
        /// <summary>
        /// Taken from bit 1 (mask 0x2) of address 260, not bit 0.
        /// </summary>
        private bool operationRun;
		public bool OperationRun
        {
            get => operationRun;
            set => operationRun = value;
        }
        /// <summary>
        /// Each group's run flag is bit 0 of its first address: 261 for A, 264 for B, 267 for C and
        /// 270 for D.
        /// </summary>
        private bool groupARun;
		public bool GroupARun
        {
            get => groupARun;
            set => groupARun = value;
        }
        private bool groupBRun;
		public bool GroupBRun
        {
            get => groupBRun;
            set => groupBRun = value;
        }
        private bool groupCRun;
		public bool GroupCRun
        {
            get => groupCRun;
            set => groupCRun = value;
        }
        private bool groupDRun;
		public bool GroupDRun
        {
            get => groupDRun;
            set => groupDRun = value;
        }
        /// <summary>
        /// Each group mode shows the "manual" resource text when its whole word is zero and the
        /// "auto" text for any other value.
        /// </summary>
        private string groupAmode;
		public string GroupAmode
        {
            get => groupAmode;
            set => groupAmode = value;
        }
        private string groupBmode;
		public string GroupBmode
        {
            get => groupBmode;
            set => groupBmode = value;
        }
        private string groupCmode;
		public string GroupCmode
        {
            get => groupCmode;
            set => groupCmode = value;
        }
        private string groupDmode;
		public string GroupDmode
        {
            get => groupDmode;
            set => groupDmode = value;
        }
        /// <summary>
        /// Each group wind volume is the unsigned word at its group's third address, followed by
        /// the "step_2" resource text.
        /// </summary>
        private string groupAwindvolume;
		public string GroupAwindvolume
        {
            get => groupAwindvolume;
            set => groupAwindvolume = value;
        }
        private string groupBwindvolume;
		public string GroupBwindvolume
        {
            get => groupBwindvolume;
            set => groupBwindvolume = value;
        }
        private string groupCwindvolume;
		public string GroupCwindvolume
        {
            get => groupCwindvolume;
            set => groupCwindvolume = value;
        }
        private string groupDwindvolume;
		public string GroupDwindvolume
        {
            get => groupDwindvolume;
            set => groupDwindvolume = value;
        }
        /// <summary>
        /// Set from address 273 as a signed value in tenths, so a negative reading yields a
        /// negative temperature text.
        /// </summary>
        private string tempSetting;
		public string TempSetting
        {
            get => tempSetting;
            set => tempSetting = value;
        }
        /// <summary>
        /// Same signed reader, scale and format as TempSetting, from address 274.
        /// </summary>
        private string tempDev;
		public string TempDev
        {
            get => tempDev;
            set => tempDev = value;
        }
        /// <summary>
        /// The signed value at address 275, unscaled, followed by the "times" resource text.
        /// </summary>
        private string equipmentNumber;
		public string EquipmentNumber
        {
            get => equipmentNumber;
            set => equipmentNumber = value;
        }
        /// <summary>
        /// Reads every value from the same buffer in one pass and overwrites all properties. The
        /// only input checks are for null and empty, so the buffer is expected to reach address 275
        /// through whatever mapping CalAddress applies.
        /// </summary>
        public void Update(byte[] data)
        {
			// A null or empty buffer returns at once: no property changes and no notification is
			// raised, so the view keeps showing the previous values.
			if(data == null) return;
			if(data.Length == 0) return;
			// ix is an int so it can hold either the unsigned or the signed 16-bit results. ui
			// holds the signed fan speeds, and ul and b hold unsigned words whose bits or values
			// are tested.
			int ix;
			short ui;
			ushort ul;
			ushort b;
			// Each read passes the whole buffer and an address number; turning that address into a
			// byte position is left to CalAddress.
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,209);
			CurrentAI1 = string.Format("{0}",ix);
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,210);
			CurrentAI2 = string.Format("{0}",ix);
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,211);
			CurrentAI3 = string.Format("{0}",ix);
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,212);
			CurrentAI4 = string.Format("{0}",ix);
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,213);
			CurrentAI5 = string.Format("{0}",ix);
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,214);
			CurrentAI6 = string.Format("{0}",ix);
			// The outputs differ from the inputs only by the percent suffix; the numeric value is
			// passed through unchanged.
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,215);
			CurrentAO1 = string.Format("{0}%",ix);
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,216);
			CurrentAO2 = string.Format("{0}%",ix);
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,217);
			PoweReturn = string.Format("{0}{1}",ix,Res2Str("sec"));
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,218);
			StopDelay = string.Format("{0}{1}",ix,Res2Str("sec"));
			// The reads step from 218 to 220 with 219 not read. The reading is multiplied by 0.1
			// as a double, and F1 rounds to one decimal, so 235 gives "23.5℃" and 1 gives "0.1℃".
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,220);
			CurrentTemp = string.Format("{0:F1}{1}",ix * 0.1,"℃");
			ix = Util.CalAddress.mGetConverterAddrToUInt16(data,221);
			CurrentControlStep = string.Format("{0}{1}",ix,Res2Str("step_2"));
			// Fan speeds switch to the signed reader and the short variable ui; if the reader
			// returns -20, the text is "-20RPM" rather than a large unsigned number.
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,222);
			CurrentECPAN1 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,223);
			CurrentECPAN2 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,224);
			CurrentECPAN3 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,225);
			CurrentECPAN4 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,226);
			CurrentECPAN5 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,227);
			CurrentECPAN6 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,228);
			CurrentECPAN7 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,229);
			CurrentECPAN8 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,230);
			CurrentECPAN9 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,231);
			CurrentECPAN10 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,232);
			CurrentECPAN11 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,233);
			CurrentECPAN12 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,234);
			CurrentECPAN13 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,235);
			CurrentECPAN14 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,236);
			CurrentECPAN15 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,237);
			CurrentECPAN16 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,238);
			CurrentECPAN17 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,239);
			CurrentECPAN18 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,240);
			CurrentECPAN19 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,241);
			CurrentECPAN20 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,242);
			CurrentECPAN21 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,243);
			CurrentECPAN22 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,244);
			CurrentECPAN23 = string.Format("{0}{1}",ui,"RPM");
			ui = Util.CalAddress.mGetConverterAddrToInt16(data,245);
			CurrentECPAN24 = string.Format("{0}{1}",ui,"RPM");

			// Each flag is true when its masked bit is nonzero. With a word of 0x0005, PT1 and NTC
			// are true and the other four are false; bits 6 to 15 of this word are not tested.
			ul = Util.CalAddress.mGetConverterAddrToUInt16(data,256);
			AlarmPT1 = (ul & 0x1) > 0;
			AlarmPT2 = (ul & 0x2) > 0;
			AlarmNTC = (ul & 0x4) > 0;
			AlarmAI1 = (ul & 0x8) > 0;
			AlarmAI2 = (ul & 0x10) > 0;
			AlarmINT_NTC = (ul & 0x20) > 0;
			// Address 257 is not read between the two alarm words. With 0x8001 here, fans 1 and 16
			// are in alarm and fans 2 to 15 are not.
			ul = Util.CalAddress.mGetConverterAddrToUInt16(data,258);
			AlarmECPAN1 = (ul & 0x1) > 0;
			AlarmECPAN2 = (ul & 0x2) > 0;
			AlarmECPAN3 = (ul & 0x4) > 0;
			AlarmECPAN4 = (ul & 0x8) > 0;
			AlarmECPAN5 = (ul & 0x10) > 0;
			AlarmECPAN6 = (ul & 0x20) > 0;
			AlarmECPAN7 = (ul & 0x40) > 0;
			AlarmECPAN8 = (ul & 0x80) > 0;
			AlarmECPAN9 = (ul & 0x100) > 0;
			AlarmECPAN10 = (ul & 0x200) > 0;
			AlarmECPAN11 = (ul & 0x400) > 0;
			AlarmECPAN12 = (ul & 0x800) > 0;
			AlarmECPAN13 = (ul & 0x1000) > 0;
			AlarmECPAN14 = (ul & 0x2000) > 0;
			AlarmECPAN15 = (ul & 0x4000) > 0;
			AlarmECPAN16 = (ul & 0x8000) > 0;
			// Only the low byte is tested: a value of 0x0180 sets fan 24 (mask 0x80) and bit 8 has
			// no effect.
			ul = Util.CalAddress.mGetConverterAddrToUInt16(data,259);
			AlarmECPAN17 = (ul & 0x1) > 0;
			AlarmECPAN18 = (ul & 0x2) > 0;
			AlarmECPAN19 = (ul & 0x4) > 0;
			AlarmECPAN20 = (ul & 0x8) > 0;
			AlarmECPAN21 = (ul & 0x10) > 0;
			AlarmECPAN22 = (ul & 0x20) > 0;
			AlarmECPAN23 = (ul & 0x40) > 0;
			AlarmECPAN24 = (ul & 0x80) > 0;
			// Only bit 1 is tested, so a word of 0x0001 leaves OperationRun false while 0x0003
			// sets it true.
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,260);
			OperationRun = (b & 0x2) > 0;
			// Group registers lie in blocks of three starting at 261: run state, then mode, then
			// wind volume. The run flags for all four groups are read first, then the modes, then
			// the wind volumes. Each read is independent, so this order does not change the
			// results.
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,261);
			GroupARun = (b & 0x1) > 0;
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,264);
			GroupBRun = (b & 0x1) > 0;
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,267);
			GroupCRun = (b & 0x1) > 0;
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,270);
			GroupDRun = (b & 0x1) > 0;
			// The mode word is compared as a whole, not by bit, so 1, 2 or any other nonzero value
			// shows the "auto" text.
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,262);
			if(b == 0 ) GroupAmode = Res2Str("manual");
			else GroupAmode = Res2Str("auto");
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,265);
			if(b == 0 ) GroupBmode = Res2Str("manual");
			else GroupBmode = Res2Str("auto");
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,268);
			if(b == 0 ) GroupCmode = Res2Str("manual");
			else GroupCmode = Res2Str("auto");
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,271);
			if(b == 0 ) GroupDmode = Res2Str("manual");
			else GroupDmode = Res2Str("auto");
			// Wind volume addresses are the third of each group block: 263, 266, 269 and 272,
			// shown unscaled.
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,263);
			GroupAwindvolume = string.Format("{0}{1}",b,Res2Str("step_2"));
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,266);
			GroupBwindvolume = string.Format("{0}{1}",b,Res2Str("step_2"));
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,269);
			GroupCwindvolume = string.Format("{0}{1}",b,Res2Str("step_2"));
			b = Util.CalAddress.mGetConverterAddrToUInt16(data,272);
			GroupDwindvolume = string.Format("{0}{1}",b,Res2Str("step_2"));
			// These three use the signed reader stored into the int ix; a signed reading of -15 at
			// 273 becomes -1.5 and shows as "-1.5℃".
			ix = Util.CalAddress.mGetConverterAddrToInt16(data,273);
			TempSetting = string.Format("{0:F1}{1}",ix * 0.1,"℃");
			ix = Util.CalAddress.mGetConverterAddrToInt16(data,274);
			TempDev = string.Format("{0:F1}{1}",ix * 0.1,"℃");
			// No scaling here: a reading of 42 shows as 42 followed by the "times" text.
			ix = Util.CalAddress.mGetConverterAddrToInt16(data,275);
			EquipmentNumber = string.Format("{0}{1}",ix,Res2Str("times"));

			// One notification with an empty property name is raised after all assignments, since
			// the setters above raise none. Listeners are told once, after every value from this
			// buffer has been written.
			OnPropertyChanged("");			
		}
        /// <summary>
        /// Resets the model to a blank state without needing a buffer. Text properties become empty
        /// strings rather than null, and flags become false.
        /// </summary>
        public void Init() 
		{
			CurrentAI1 = string.Empty;
			CurrentAI2 = string.Empty;
			CurrentAI3 = string.Empty;
			CurrentAI4 = string.Empty;
			CurrentAI5 = string.Empty;
			CurrentAI6 = string.Empty;
			CurrentAO1 = string.Empty;
			CurrentAO2 = string.Empty;
			PoweReturn = string.Empty;
			StopDelay = string.Empty;
			CurrentTemp = string.Empty;
			CurrentControlStep = string.Empty;
			CurrentECPAN1 = string.Empty;
			CurrentECPAN2 = string.Empty;
			CurrentECPAN3 = string.Empty;
			CurrentECPAN4 = string.Empty;
			CurrentECPAN5 = string.Empty;
			CurrentECPAN6 = string.Empty;
			CurrentECPAN7 = string.Empty;
			CurrentECPAN8 = string.Empty;
			CurrentECPAN9 = string.Empty;
			CurrentECPAN10 = string.Empty;
			CurrentECPAN11 = string.Empty;
			CurrentECPAN12 = string.Empty;
			CurrentECPAN13 = string.Empty;
			CurrentECPAN14 = string.Empty;
			CurrentECPAN15 = string.Empty;
			CurrentECPAN16 = string.Empty;
			CurrentECPAN17 = string.Empty;
			CurrentECPAN18 = string.Empty;
			CurrentECPAN19 = string.Empty;
			CurrentECPAN20 = string.Empty;
			CurrentECPAN21 = string.Empty;
			CurrentECPAN22 = string.Empty;
			CurrentECPAN23 = string.Empty;
			CurrentECPAN24 = string.Empty;
			AlarmPT1 = false;
			AlarmPT2 = false;
			AlarmNTC = false;
			AlarmAI1 = false;
			AlarmAI2 = false;
			AlarmINT_NTC = false;
			AlarmECPAN1 = false;
			AlarmECPAN2 = false;
			AlarmECPAN3 = false;
			AlarmECPAN4 = false;
			AlarmECPAN5 = false;
			AlarmECPAN6 = false;
			AlarmECPAN7 = false;
			AlarmECPAN8 = false;
			AlarmECPAN9 = false;
			AlarmECPAN10 = false;
			AlarmECPAN11 = false;
			AlarmECPAN12 = false;
			AlarmECPAN13 = false;
			AlarmECPAN14 = false;
			AlarmECPAN15 = false;
			AlarmECPAN16 = false;
			AlarmECPAN17 = false;
			AlarmECPAN18 = false;
			AlarmECPAN19 = false;
			AlarmECPAN20 = false;
			AlarmECPAN21 = false;
			AlarmECPAN22 = false;
			AlarmECPAN23 = false;
			AlarmECPAN24 = false;
			OperationRun = false;
			GroupARun = false;
			GroupBRun = false;
			GroupCRun = false;
			GroupDRun = false;
			GroupAmode = string.Empty;
			GroupBmode = string.Empty;
			GroupCmode = string.Empty;
			GroupDmode = string.Empty;
			GroupAwindvolume = string.Empty;
			GroupBwindvolume = string.Empty;
			GroupCwindvolume = string.Empty;
			GroupDwindvolume = string.Empty;
			TempSetting = string.Empty;
			TempDev = string.Empty;
			EquipmentNumber = string.Empty;


			// As in Update, a single notification follows the reset of every field, so listeners
			// are told once for the whole change.
			OnPropertyChanged("");
		}
    }
}
