/*
 * Decodes a defrost start condition, a schedule step count and a twelve-entry defrost start-time
 * schedule from the controller buffer, then chains to the V.22.3 parent for every older field.
 * Each schedule entry is one 16-bit word at addresses 383 to 394, in step order, with the hour in
 * the high byte and the minute in the low byte. The twelve hour and minute pairs are kept as plain
 * ints rather than formatted strings. Update decodes all twelve words whatever the step count, and
 * Init zeroes every number and empties the condition text before resetting the parent.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    class DV_BRCOILTYPEDDC470V230Model : DV_BRCOILTYPEDDC470V223Model
    {
        /// <summary>
        /// Text for the start-condition code at address 275: 0, 1 and 2 map to resource keys, and
        /// anything else maps to the literal "unknown".
        /// </summary>
        string _DefrostStartCondition2;

        public string DefrostStartCondition2
        {
            get => _DefrostStartCondition2;
            set => _DefrostStartCondition2 = value;
        }
        /// <summary>
        /// Raw signed value from address 382, stored without scaling or range checks. Update does
        /// not use it to limit how many schedule entries are read.
        /// </summary>
        int _DefrostScheduleStep;

        public int DefrostScheduleStep
        {
            get => _DefrostScheduleStep;
            set => _DefrostScheduleStep = value;
        }

        /// <summary>
        /// Step 1 start time: the high byte (hour) and low byte (minute) of address 383.
        /// </summary>
        int _DefrostSchedule_Step1Start_Hour;

        public int DefrostSchedule_Step1Start_Hour
        {
            get => _DefrostSchedule_Step1Start_Hour;
            set => _DefrostSchedule_Step1Start_Hour = value;
        }
        int _DefrostSchedule_Step1Start_Min;

        public int DefrostSchedule_Step1Start_Min
        {
            get => _DefrostSchedule_Step1Start_Min;
            set => _DefrostSchedule_Step1Start_Min = value;
        }
        /// <summary>
        /// Step 2 start time, with hour and minute taken from the high and low bytes of address
        /// 384.
        /// </summary>
        int _DefrostSchedule_Step2Start_Hour;

        public int DefrostSchedule_Step2Start_Hour
        {
            get => _DefrostSchedule_Step2Start_Hour;
            set => _DefrostSchedule_Step2Start_Hour = value;
        }
        int _DefrostSchedule_Step2Start_Min;

        public int DefrostSchedule_Step2Start_Min
        {
            get => _DefrostSchedule_Step2Start_Min;
            set => _DefrostSchedule_Step2Start_Min = value;
        }

        /// <summary>
        /// Step 3 start time, with hour and minute taken from the high and low bytes of address
        /// 385.
        /// </summary>
        int _DefrostSchedule_Step3Start_Hour;

        public int DefrostSchedule_Step3Start_Hour
        {
            get => _DefrostSchedule_Step3Start_Hour;
            set => _DefrostSchedule_Step3Start_Hour = value;
        }
        int _DefrostSchedule_Step3Start_Min;

        public int DefrostSchedule_Step3Start_Min
        {
            get => _DefrostSchedule_Step3Start_Min;
            set => _DefrostSchedule_Step3Start_Min = value;
        }
        /// <summary>
        /// Step 4 start time, with hour and minute taken from the high and low bytes of address
        /// 386.
        /// </summary>
        int _DefrostSchedule_Step4Start_Hour;

        public int DefrostSchedule_Step4Start_Hour
        {
            get => _DefrostSchedule_Step4Start_Hour;
            set => _DefrostSchedule_Step4Start_Hour = value;
        }
        int _DefrostSchedule_Step4Start_Min;

        public int DefrostSchedule_Step4Start_Min
        {
            get => _DefrostSchedule_Step4Start_Min;
            set => _DefrostSchedule_Step4Start_Min = value;
        }
        /// <summary>
        /// Step 5 start time, with hour and minute taken from the high and low bytes of address
        /// 387.
        /// </summary>
        int _DefrostSchedule_Step5Start_Hour;

        public int DefrostSchedule_Step5Start_Hour
        {
            get => _DefrostSchedule_Step5Start_Hour;
            set => _DefrostSchedule_Step5Start_Hour = value;
        }
        int _DefrostSchedule_Step5Start_Min;

        public int DefrostSchedule_Step5Start_Min
        {
            get => _DefrostSchedule_Step5Start_Min;
            set => _DefrostSchedule_Step5Start_Min = value;
        }
        /// <summary>
        /// Step 6 start time, with hour and minute taken from the high and low bytes of address
        /// 388.
        /// </summary>
        int _DefrostSchedule_Step6Start_Hour;

        public int DefrostSchedule_Step6Start_Hour
        {
            get => _DefrostSchedule_Step6Start_Hour;
            set => _DefrostSchedule_Step6Start_Hour = value;
        }
        int _DefrostSchedule_Step6Start_Min;

        public int DefrostSchedule_Step6Start_Min
        {
            get => _DefrostSchedule_Step6Start_Min;
            set => _DefrostSchedule_Step6Start_Min = value;
        }
        /// <summary>
        /// Step 7 start time, with hour and minute taken from the high and low bytes of address
        /// 389.
        /// </summary>
        int _DefrostSchedule_Step7Start_Hour;

        public int DefrostSchedule_Step7Start_Hour
        {
            get => _DefrostSchedule_Step7Start_Hour;
            set => _DefrostSchedule_Step7Start_Hour = value;
        }
        int _DefrostSchedule_Step7Start_Min;

        public int DefrostSchedule_Step7Start_Min
        {
            get => _DefrostSchedule_Step7Start_Min;
            set => _DefrostSchedule_Step7Start_Min = value;
        }
        /// <summary>
        /// Step 8 start time, with hour and minute taken from the high and low bytes of address
        /// 390.
        /// </summary>
        int _DefrostSchedule_Step8Start_Hour;

        public int DefrostSchedule_Step8Start_Hour
        {
            get => _DefrostSchedule_Step8Start_Hour;
            set => _DefrostSchedule_Step8Start_Hour = value;
        }
        int _DefrostSchedule_Step8Start_Min;

        public int DefrostSchedule_Step8Start_Min
        {
            get => _DefrostSchedule_Step8Start_Min;
            set => _DefrostSchedule_Step8Start_Min = value;
        }
        /// <summary>
        /// Step 9 start time, with hour and minute taken from the high and low bytes of address
        /// 391.
        /// </summary>
        int _DefrostSchedule_Step9Start_Hour;

        public int DefrostSchedule_Step9Start_Hour
        {
            get => _DefrostSchedule_Step9Start_Hour;
            set => _DefrostSchedule_Step9Start_Hour = value;
        }
        int _DefrostSchedule_Step9Start_Min;

        public int DefrostSchedule_Step9Start_Min
        {
            get => _DefrostSchedule_Step9Start_Min;
            set => _DefrostSchedule_Step9Start_Min = value;
        }
        /// <summary>
        /// Step 10 start time, with hour and minute taken from the high and low bytes of address
        /// 392.
        /// </summary>
        int _DefrostSchedule_Step10Start_Hour;

        public int DefrostSchedule_Step10Start_Hour
        {
            get => _DefrostSchedule_Step10Start_Hour;
            set => _DefrostSchedule_Step10Start_Hour = value;
        }
        int _DefrostSchedule_Step10Start_Min;

        public int DefrostSchedule_Step10Start_Min
        {
            get => _DefrostSchedule_Step10Start_Min;
            set => _DefrostSchedule_Step10Start_Min = value;
        }
        /// <summary>
        /// Step 11 start time, with hour and minute taken from the high and low bytes of address
        /// 393.
        /// </summary>
        int _DefrostSchedule_Step11Start_Hour;

        public int DefrostSchedule_Step11Start_Hour
        {
            get => _DefrostSchedule_Step11Start_Hour;
            set => _DefrostSchedule_Step11Start_Hour = value;
        }
        int _DefrostSchedule_Step11Start_Min;

        public int DefrostSchedule_Step11Start_Min
        {
            get => _DefrostSchedule_Step11Start_Min;
            set => _DefrostSchedule_Step11Start_Min = value;
        }
        /// <summary>
        /// Step 12 start time, with hour and minute taken from the high and low bytes of address
        /// 394.
        /// </summary>
        int _DefrostSchedule_Step12Start_Hour;

        public int DefrostSchedule_Step12Start_Hour
        {
            get => _DefrostSchedule_Step12Start_Hour;
            set => _DefrostSchedule_Step12Start_Hour = value;
        }
        int _DefrostSchedule_Step12Start_Min;

        public int DefrostSchedule_Step12Start_Min
        {
            get => _DefrostSchedule_Step12Start_Min;
            set => _DefrostSchedule_Step12Start_Min = value;
        }

        public void Update(byte[] data)
        {
            // One int holds both the signed reads and the unsigned schedule words, so each UInt16
            // read keeps its full 0 to 65535 range before masking.
            int nTmp = 0;

            nTmp = CalAddress.mGetConverterAddrToInt16(data, 275);
            // The chain tests the code in order, so negative codes and values above 2 both end in
            // "unknown".
            if (nTmp == 0) DefrostStartCondition2 = Res2Str("cycle");
            else if (nTmp == 1) DefrostStartCondition2 = Res2Str("comp_cycle");
            else if (nTmp == 2) DefrostStartCondition2 = Res2Str("time_defrost");
            else DefrostStartCondition2 = "unknown";

            DefrostScheduleStep = CalAddress.mGetConverterAddrToInt16(data, 382);

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 383);
            // The low byte is the minute and the high byte the hour: 0x0A1E gives minute 0x1E = 30
            // and hour 0x0A = 10, which is a 10:30 start. Each byte is copied as-is, so either
            // part can be 0 to 255.
            DefrostSchedule_Step1Start_Min = (nTmp & 0x00FF);
            // The mask clears the minute byte before the shift, leaving the upper 8 bits as a
            // plain number.
            DefrostSchedule_Step1Start_Hour = (nTmp & 0xFF00)>>8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 384);
            DefrostSchedule_Step2Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step2Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 385);
            DefrostSchedule_Step3Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step3Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 386);
            DefrostSchedule_Step4Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step4Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 387);
            DefrostSchedule_Step5Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step5Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 388);
            DefrostSchedule_Step6Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step6Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 389);
            DefrostSchedule_Step7Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step7Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 390);
            DefrostSchedule_Step8Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step8Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 391);
            DefrostSchedule_Step9Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step9Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 392);
            DefrostSchedule_Step10Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step10Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 393);
            DefrostSchedule_Step11Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step11Start_Hour = (nTmp & 0xFF00) >> 8;

            nTmp = CalAddress.mGetConverterAddrToUInt16(data, 394);
            DefrostSchedule_Step12Start_Min = (nTmp & 0x00FF);
            DefrostSchedule_Step12Start_Hour = (nTmp & 0xFF00) >> 8;

            // Parent addresses are decoded after this class's own, and each level writes only its
            // own properties.
            base.Update(data);
        }
        public void Init()
        {
            // Zero is the reset value for every hour, minute and the step count, so a reset entry
            // looks the same as a decoded 00:00 start.
            DefrostStartCondition2 = string.Empty;
            DefrostScheduleStep = 0;
            DefrostSchedule_Step1Start_Hour = 0;
            DefrostSchedule_Step1Start_Min = 0;
            DefrostSchedule_Step2Start_Hour = 0;
            DefrostSchedule_Step2Start_Min = 0;
            DefrostSchedule_Step3Start_Hour = 0;
            DefrostSchedule_Step3Start_Min = 0;
            DefrostSchedule_Step4Start_Hour = 0;
            DefrostSchedule_Step4Start_Min = 0;
            DefrostSchedule_Step5Start_Hour = 0;
            DefrostSchedule_Step5Start_Min = 0;
            DefrostSchedule_Step6Start_Hour = 0;
            DefrostSchedule_Step6Start_Min = 0;
            DefrostSchedule_Step7Start_Hour = 0;
            DefrostSchedule_Step7Start_Min = 0;
            DefrostSchedule_Step8Start_Hour = 0;
            DefrostSchedule_Step8Start_Min = 0;
            DefrostSchedule_Step9Start_Hour = 0;
            DefrostSchedule_Step9Start_Min = 0;
            DefrostSchedule_Step10Start_Hour = 0;
            DefrostSchedule_Step10Start_Min = 0;
            DefrostSchedule_Step11Start_Hour = 0;
            DefrostSchedule_Step11Start_Min = 0;
            DefrostSchedule_Step12Start_Hour = 0;
            DefrostSchedule_Step12Start_Min = 0;

            base.Init();
        }
    }
}
