/*
 * Reads one register snapshot into the properties the detail view binds to, in three independent
 * groups: per-fan states plus two whole-group summaries, the CP setup bits, and the schedule
 * table. Update decodes every value from the byte array through CalAddress and raises a single
 * change notification at the end, while Init puts every decoded property back to its neutral
 * value. The fan summaries are built from the six fan properties just written, so they must be
 * computed after those six assignments. FlickerMessage is not touched by either method; whoever
 * drives the blink owns that value.
 */
using Util;
using XControls;
using XProtocol.Utility;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the BFU 3-step control V1.0.0. Fan states come from the same
    /// registers and decoding as the handler (fans in use 249, run bits 224, alarms 244 as a CDAB
    /// double word, 3-bit speed fields packed across 207-209, decoded by
    /// Util_BFU3StepControlV100.GetBFUState). CP flags are the bits the view's CP setup writes
    /// (0x0132 BFU1-6, 0x0133 halon/remote stop); the schedule is enable 257 and, per step, start
    /// at 259 + (step-1)*15 + day and finish 7 further on (hour high byte, minute low byte), as
    /// the schedule window writes them. Nothing gives the schedule-stop state, so it stays at its
    /// default. FlickerMessage is the blink flag the view's timer flips.
    /// </summary>
    public class DV_BFU3StepControlV100Model : DetailViewModelBase
    {
        /// <summary>
        /// Not set by Update or Init, so a refresh of register data never disturbs the blink phase.
        /// </summary>
        public bool FlickerMessage { get; set; }

        /// <summary>
        /// Each fan state is the result of Util_BFU3StepControlV100.GetBFUState for that fan's
        /// number, so its meaning follows that helper rather than any decoding in this class.
        /// </summary>
        public FAN_STATE BFU1 { get; set; }
        public FAN_STATE BFU2 { get; set; }
        public FAN_STATE BFU3 { get; set; }
        public FAN_STATE BFU4 { get; set; }
        public FAN_STATE BFU5 { get; set; }
        public FAN_STATE BFU6 { get; set; }

        /// <summary>
        /// The speed every fan in use reports, or UNKNOWN when they differ.
        /// </summary>
        public FAN_STATE SpeedAllBFU { get; set; }

        /// <summary>
        /// RUN when every fan in use runs, STOP when none does, else UNKNOWN.
        /// </summary>
        public RUN_STATE RunAllBFU { get; set; }

        /// <summary>
        /// Bits 0-5 of register 0x0132, one bit per fan in order, so BFU1 is mask 0x01 and BFU6 is
        /// mask 0x20.
        /// </summary>
        public bool Setting_CP_BFU1 { get; set; }
        public bool Setting_CP_BFU2 { get; set; }
        public bool Setting_CP_BFU3 { get; set; }
        public bool Setting_CP_BFU4 { get; set; }
        public bool Setting_CP_BFU5 { get; set; }
        public bool Setting_CP_BFU6 { get; set; }
        /// <summary>
        /// Halon and remote stop share register 0x0133, at bits 0 and 1.
        /// </summary>
        public bool Setting_CP_Halon { get; set; }
        public bool Setting_CP_RemoteStop { get; set; }

        /// <summary>
        /// Neither Update nor Init reads a register for this flag; Init only clears it, so it
        /// changes only when something outside these methods sets it.
        /// </summary>
        public bool System_ScheduleStop { get; set; }
        /// <summary>
        /// True only when register 257 holds exactly 1; a value of 2 or any other nonzero number
        /// reads as false.
        /// </summary>
        public bool Setting_Schedule_Use { get; set; }
        /// <summary>
        /// Hours take the high byte and minutes the low byte of one register, so each hour or
        /// minute can range from 0 to 255 and no clamp to a clock range is applied here.
        /// </summary>
        public int Setting_Schedule1_StartHour_Sunday { get; set; }
        public int Setting_Schedule1_StartMin_Sunday { get; set; }
        public int Setting_Schedule1_StartHour_Monday { get; set; }
        public int Setting_Schedule1_StartMin_Monday { get; set; }
        public int Setting_Schedule1_StartHour_Tuesday { get; set; }
        public int Setting_Schedule1_StartMin_Tuesday { get; set; }
        public int Setting_Schedule1_StartHour_Wednesday { get; set; }
        public int Setting_Schedule1_StartMin_Wednesday { get; set; }
        public int Setting_Schedule1_StartHour_Thursday { get; set; }
        public int Setting_Schedule1_StartMin_Thursday { get; set; }
        public int Setting_Schedule1_StartHour_Friday { get; set; }
        public int Setting_Schedule1_StartMin_Friday { get; set; }
        public int Setting_Schedule1_StartHour_Saturday { get; set; }
        public int Setting_Schedule1_StartMin_Saturday { get; set; }
        /// <summary>
        /// Step 1 finish times sit at registers 266-272, seven after the matching start registers
        /// 259-265.
        /// </summary>
        public int Setting_Schedule1_FinishHour_Sunday { get; set; }
        public int Setting_Schedule1_FinishMin_Sunday { get; set; }
        public int Setting_Schedule1_FinishHour_Monday { get; set; }
        public int Setting_Schedule1_FinishMin_Monday { get; set; }
        public int Setting_Schedule1_FinishHour_Tuesday { get; set; }
        public int Setting_Schedule1_FinishMin_Tuesday { get; set; }
        public int Setting_Schedule1_FinishHour_Wednesday { get; set; }
        public int Setting_Schedule1_FinishMin_Wednesday { get; set; }
        public int Setting_Schedule1_FinishHour_Thursday { get; set; }
        public int Setting_Schedule1_FinishMin_Thursday { get; set; }
        public int Setting_Schedule1_FinishHour_Friday { get; set; }
        public int Setting_Schedule1_FinishMin_Friday { get; set; }
        public int Setting_Schedule1_FinishHour_Saturday { get; set; }
        public int Setting_Schedule1_FinishMin_Saturday { get; set; }
        /// <summary>
        /// Step 2 starts at register 274, fifteen after step 1's Sunday start, which leaves
        /// register 273 unread between the two steps.
        /// </summary>
        public int Setting_Schedule2_StartHour_Sunday { get; set; }
        public int Setting_Schedule2_StartMin_Sunday { get; set; }
        public int Setting_Schedule2_StartHour_Monday { get; set; }
        public int Setting_Schedule2_StartMin_Monday { get; set; }
        public int Setting_Schedule2_StartHour_Tuesday { get; set; }
        public int Setting_Schedule2_StartMin_Tuesday { get; set; }
        public int Setting_Schedule2_StartHour_Wednesday { get; set; }
        public int Setting_Schedule2_StartMin_Wednesday { get; set; }
        public int Setting_Schedule2_StartHour_Thursday { get; set; }
        public int Setting_Schedule2_StartMin_Thursday { get; set; }
        public int Setting_Schedule2_StartHour_Friday { get; set; }
        public int Setting_Schedule2_StartMin_Friday { get; set; }
        public int Setting_Schedule2_StartHour_Saturday { get; set; }
        public int Setting_Schedule2_StartMin_Saturday { get; set; }
        public int Setting_Schedule2_FinishHour_Sunday { get; set; }
        public int Setting_Schedule2_FinishMin_Sunday { get; set; }
        public int Setting_Schedule2_FinishHour_Monday { get; set; }
        public int Setting_Schedule2_FinishMin_Monday { get; set; }
        public int Setting_Schedule2_FinishHour_Tuesday { get; set; }
        public int Setting_Schedule2_FinishMin_Tuesday { get; set; }
        public int Setting_Schedule2_FinishHour_Wednesday { get; set; }
        public int Setting_Schedule2_FinishMin_Wednesday { get; set; }
        public int Setting_Schedule2_FinishHour_Thursday { get; set; }
        public int Setting_Schedule2_FinishMin_Thursday { get; set; }
        public int Setting_Schedule2_FinishHour_Friday { get; set; }
        public int Setting_Schedule2_FinishMin_Friday { get; set; }
        public int Setting_Schedule2_FinishHour_Saturday { get; set; }
        public int Setting_Schedule2_FinishMin_Saturday { get; set; }
        /// <summary>
        /// Step 3 uses registers 289-302, again leaving register 288 unread after step 2's last
        /// finish at 287.
        /// </summary>
        public int Setting_Schedule3_StartHour_Sunday { get; set; }
        public int Setting_Schedule3_StartMin_Sunday { get; set; }
        public int Setting_Schedule3_StartHour_Monday { get; set; }
        public int Setting_Schedule3_StartMin_Monday { get; set; }
        public int Setting_Schedule3_StartHour_Tuesday { get; set; }
        public int Setting_Schedule3_StartMin_Tuesday { get; set; }
        public int Setting_Schedule3_StartHour_Wednesday { get; set; }
        public int Setting_Schedule3_StartMin_Wednesday { get; set; }
        public int Setting_Schedule3_StartHour_Thursday { get; set; }
        public int Setting_Schedule3_StartMin_Thursday { get; set; }
        public int Setting_Schedule3_StartHour_Friday { get; set; }
        public int Setting_Schedule3_StartMin_Friday { get; set; }
        public int Setting_Schedule3_StartHour_Saturday { get; set; }
        public int Setting_Schedule3_StartMin_Saturday { get; set; }
        public int Setting_Schedule3_FinishHour_Sunday { get; set; }
        public int Setting_Schedule3_FinishMin_Sunday { get; set; }
        public int Setting_Schedule3_FinishHour_Monday { get; set; }
        public int Setting_Schedule3_FinishMin_Monday { get; set; }
        public int Setting_Schedule3_FinishHour_Tuesday { get; set; }
        public int Setting_Schedule3_FinishMin_Tuesday { get; set; }
        public int Setting_Schedule3_FinishHour_Wednesday { get; set; }
        public int Setting_Schedule3_FinishMin_Wednesday { get; set; }
        public int Setting_Schedule3_FinishHour_Thursday { get; set; }
        public int Setting_Schedule3_FinishMin_Thursday { get; set; }
        public int Setting_Schedule3_FinishHour_Friday { get; set; }
        public int Setting_Schedule3_FinishMin_Friday { get; set; }
        public int Setting_Schedule3_FinishHour_Saturday { get; set; }
        public int Setting_Schedule3_FinishMin_Saturday { get; set; }

        /// <summary>
        /// Decodes in a fixed order: fan states first, then summaries built from them, then CP
        /// bits, then the schedule, and notifies once at the end. Every read indexes the same
        /// snapshot, so the array must cover every register named below, up to 302.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty snapshot leaves every property as it was and raises no notification,
            // so the view keeps showing the last good values.
            if (data == null) return;
            if (data.Length == 0) return;

            // The count of fans in use; below it also caps how many fans the summaries consider.
            int operationState = CalAddress.mGetConverterAddrToUInt16(data, 249);
            // Run bits handed unchanged to GetBFUState for every fan; the helper picks out the bit
            // for the fan number it is given.
            ushort angle = CalAddress.mGetConverterAddrToUInt16(data, 224);
            // The speed fields are 3 bits each, packed back to back over 207-209, so two of them
            // straddle a register boundary and need bits from two words.
            ushort bfu1and2 = CalAddress.mGetConverterAddrToUInt16(data, 207);
            ushort bfu34and5 = CalAddress.mGetConverterAddrToUInt16(data, 208);
            ushort bfu456 = CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Alarm items are read as a CDAB double word, with a first argument of 200 and
            // register 244, and the same 32-bit value goes to each fan's state lookup.
            uint warningItem = CalAddress.mGetConverterAddrToUIntCDAB(data, 200, 244);

            BFU1 = Util_BFU3StepControlV100.GetBFUState(1, operationState, angle, warningItem, bfu1and2);
            // BFU2 uses bits 3-5 of register 207; for 207 = 0x0028 the shift by 3 gives 0x05,
            // masked to 5.
            BFU2 = Util_BFU3StepControlV100.GetBFUState(2, operationState, angle, warningItem, (bfu1and2 >> 3) & 0x0007);
            // BFU3 spans two registers: bits 6-7 of 207 become its low two bits and bit 0 of 208
            // becomes its top bit. With 207 = 0x00C0 and 208 = 0x0001, 0xC0 >> 6 = 3 and 1 << 2 =
            // 4, OR gives 7 and the mask keeps 7.
            BFU3 = Util_BFU3StepControlV100.GetBFUState(3, operationState, angle, warningItem, (((bfu34and5 << 2) | (bfu1and2 >> 6)) & 0x0007));
            // BFU4 is bits 1-3 of register 208 and BFU5 is bits 4-6, each shifted down and masked
            // to three bits.
            BFU4 = Util_BFU3StepControlV100.GetBFUState(4, operationState, angle, warningItem, (bfu34and5 >> 1) & 0x0007);
            BFU5 = Util_BFU3StepControlV100.GetBFUState(5, operationState, angle, warningItem, (bfu34and5 >> 4) & 0x0007);
            // BFU6 spans 208 and 209: bit 7 of 208 becomes bit 0, and bits 0-1 of 209 become bits
            // 1-2. With 208 = 0x0080 and 209 = 0x0002, 0x80 >> 7 = 1 and 2 << 1 = 4, giving 5
            // after the mask.
            BFU6 = Util_BFU3StepControlV100.GetBFUState(6, operationState, angle, warningItem, (((bfu456 << 1) | (bfu34and5 >> 7)) & 0x0007));

            // The array is built from the values just assigned, so the summaries always describe
            // this same refresh.
            FAN_STATE[] states = new FAN_STATE[] { BFU1, BFU2, BFU3, BFU4, BFU5, BFU6 };
            // Only the first fans, up to the in-use count, count toward the summaries; a count
            // above six is capped at six, so states beyond the array are never read.
            int used = operationState < states.Length ? operationState : states.Length;
            // With no fans in use the speed summary starts and stays UNKNOWN, because the loop
            // below never runs.
            FAN_STATE speed = used > 0 ? states[0] : FAN_STATE.UNKNOWN;
            int running = 0;
            for (int i = 0; i < used; i++)
            {
                // Any fan that differs from fan 1 turns the summary UNKNOWN, and it cannot turn
                // back, since later fans are then compared with UNKNOWN. For in-use states HIGH,
                // HIGH, LOW the result is UNKNOWN; for HIGH, HIGH, HIGH it is HIGH.
                if (states[i] != speed) speed = FAN_STATE.UNKNOWN;
                // Only HIGH, MEDIUM and LOW count as running; every other FAN_STATE value counts
                // as not running, whatever GetBFUState meant by it.
                if (states[i] == FAN_STATE.HIGH || states[i] == FAN_STATE.MEDIUM || states[i] == FAN_STATE.LOW) running++;
            }
            SpeedAllBFU = speed;
            // All in-use fans running gives RUN, none running gives STOP, and a mix gives UNKNOWN.
            // When no fan is in use, used and running are both 0, so the first test fails on used
            // > 0 and the result is STOP. With three in use and states HIGH, LOW, LOW, running is
            // 3 and the result is RUN even though the speed summary is UNKNOWN.
            if (used > 0 && running == used) RunAllBFU = RUN_STATE.RUN;
            else if (running == 0) RunAllBFU = RUN_STATE.STOP;
            else RunAllBFU = RUN_STATE.UNKNOWN;

            // The same local is reused for the CP words and then for each schedule word; every use
            // reads a fresh register first, so no earlier value carries over.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 0x0132);
            Setting_CP_BFU1 = (value & 0x01) > 0;
            Setting_CP_BFU2 = (value & 0x02) > 0;
            Setting_CP_BFU3 = (value & 0x04) > 0;
            Setting_CP_BFU4 = (value & 0x08) > 0;
            Setting_CP_BFU5 = (value & 0x10) > 0;
            Setting_CP_BFU6 = (value & 0x20) > 0;
            // Bits above bit 1 of 0x0133 are ignored.
            value = CalAddress.mGetConverterAddrToUInt16(data, 0x0133);
            Setting_CP_Halon = (value & 0x01) > 0;
            Setting_CP_RemoteStop = (value & 0x02) > 0;

            Setting_Schedule_Use = CalAddress.mGetConverterAddrToUInt16(data, 257) == 1;
            // Schedule registers run step by step and day by day from Sunday: start = 259 +
            // (step-1)*15 + day, with Sunday as day 0, and finish = start + 7. Step 2 Wednesday
            // start is 259 + 15 + 3 = 277, and its finish is 284.
            value = CalAddress.mGetConverterAddrToUInt16(data, 259);
            // A register value of 0x0817 gives hour 0x08 = 8 and minute 0x17 = 23; the high-byte
            // mask followed by the shift keeps the hour within 0-255.
            Setting_Schedule1_StartHour_Sunday = (value & 0xFF00) >> 8;
            Setting_Schedule1_StartMin_Sunday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 260);
            Setting_Schedule1_StartHour_Monday = (value & 0xFF00) >> 8;
            Setting_Schedule1_StartMin_Monday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 261);
            Setting_Schedule1_StartHour_Tuesday = (value & 0xFF00) >> 8;
            Setting_Schedule1_StartMin_Tuesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 262);
            Setting_Schedule1_StartHour_Wednesday = (value & 0xFF00) >> 8;
            Setting_Schedule1_StartMin_Wednesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 263);
            Setting_Schedule1_StartHour_Thursday = (value & 0xFF00) >> 8;
            Setting_Schedule1_StartMin_Thursday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 264);
            Setting_Schedule1_StartHour_Friday = (value & 0xFF00) >> 8;
            Setting_Schedule1_StartMin_Friday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 265);
            Setting_Schedule1_StartHour_Saturday = (value & 0xFF00) >> 8;
            Setting_Schedule1_StartMin_Saturday = value & 0x00FF;
            // First finish register of step 1; it follows the Saturday start at 265 directly, and
            // the step 1 finish days run to 272.
            value = CalAddress.mGetConverterAddrToUInt16(data, 266);
            Setting_Schedule1_FinishHour_Sunday = (value & 0xFF00) >> 8;
            Setting_Schedule1_FinishMin_Sunday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 267);
            Setting_Schedule1_FinishHour_Monday = (value & 0xFF00) >> 8;
            Setting_Schedule1_FinishMin_Monday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 268);
            Setting_Schedule1_FinishHour_Tuesday = (value & 0xFF00) >> 8;
            Setting_Schedule1_FinishMin_Tuesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 269);
            Setting_Schedule1_FinishHour_Wednesday = (value & 0xFF00) >> 8;
            Setting_Schedule1_FinishMin_Wednesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 270);
            Setting_Schedule1_FinishHour_Thursday = (value & 0xFF00) >> 8;
            Setting_Schedule1_FinishMin_Thursday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 271);
            Setting_Schedule1_FinishHour_Friday = (value & 0xFF00) >> 8;
            Setting_Schedule1_FinishMin_Friday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 272);
            Setting_Schedule1_FinishHour_Saturday = (value & 0xFF00) >> 8;
            Setting_Schedule1_FinishMin_Saturday = value & 0x00FF;
            // Step 2 Sunday start: 259 + 1*15 + 0 = 274.
            value = CalAddress.mGetConverterAddrToUInt16(data, 274);
            Setting_Schedule2_StartHour_Sunday = (value & 0xFF00) >> 8;
            Setting_Schedule2_StartMin_Sunday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 275);
            Setting_Schedule2_StartHour_Monday = (value & 0xFF00) >> 8;
            Setting_Schedule2_StartMin_Monday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 276);
            Setting_Schedule2_StartHour_Tuesday = (value & 0xFF00) >> 8;
            Setting_Schedule2_StartMin_Tuesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 277);
            Setting_Schedule2_StartHour_Wednesday = (value & 0xFF00) >> 8;
            Setting_Schedule2_StartMin_Wednesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 278);
            Setting_Schedule2_StartHour_Thursday = (value & 0xFF00) >> 8;
            Setting_Schedule2_StartMin_Thursday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 279);
            Setting_Schedule2_StartHour_Friday = (value & 0xFF00) >> 8;
            Setting_Schedule2_StartMin_Friday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 280);
            Setting_Schedule2_StartHour_Saturday = (value & 0xFF00) >> 8;
            Setting_Schedule2_StartMin_Saturday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 281);
            Setting_Schedule2_FinishHour_Sunday = (value & 0xFF00) >> 8;
            Setting_Schedule2_FinishMin_Sunday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 282);
            Setting_Schedule2_FinishHour_Monday = (value & 0xFF00) >> 8;
            Setting_Schedule2_FinishMin_Monday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 283);
            Setting_Schedule2_FinishHour_Tuesday = (value & 0xFF00) >> 8;
            Setting_Schedule2_FinishMin_Tuesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 284);
            Setting_Schedule2_FinishHour_Wednesday = (value & 0xFF00) >> 8;
            Setting_Schedule2_FinishMin_Wednesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 285);
            Setting_Schedule2_FinishHour_Thursday = (value & 0xFF00) >> 8;
            Setting_Schedule2_FinishMin_Thursday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 286);
            Setting_Schedule2_FinishHour_Friday = (value & 0xFF00) >> 8;
            Setting_Schedule2_FinishMin_Friday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 287);
            Setting_Schedule2_FinishHour_Saturday = (value & 0xFF00) >> 8;
            Setting_Schedule2_FinishMin_Saturday = value & 0x00FF;
            // Step 3 Sunday start: 259 + 2*15 + 0 = 289, and its Saturday finish works out to 289
            // + 6 + 7 = 302, the highest register this method reads.
            value = CalAddress.mGetConverterAddrToUInt16(data, 289);
            Setting_Schedule3_StartHour_Sunday = (value & 0xFF00) >> 8;
            Setting_Schedule3_StartMin_Sunday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 290);
            Setting_Schedule3_StartHour_Monday = (value & 0xFF00) >> 8;
            Setting_Schedule3_StartMin_Monday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 291);
            Setting_Schedule3_StartHour_Tuesday = (value & 0xFF00) >> 8;
            Setting_Schedule3_StartMin_Tuesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 292);
            Setting_Schedule3_StartHour_Wednesday = (value & 0xFF00) >> 8;
            Setting_Schedule3_StartMin_Wednesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 293);
            Setting_Schedule3_StartHour_Thursday = (value & 0xFF00) >> 8;
            Setting_Schedule3_StartMin_Thursday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 294);
            Setting_Schedule3_StartHour_Friday = (value & 0xFF00) >> 8;
            Setting_Schedule3_StartMin_Friday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 295);
            Setting_Schedule3_StartHour_Saturday = (value & 0xFF00) >> 8;
            Setting_Schedule3_StartMin_Saturday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 296);
            Setting_Schedule3_FinishHour_Sunday = (value & 0xFF00) >> 8;
            Setting_Schedule3_FinishMin_Sunday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 297);
            Setting_Schedule3_FinishHour_Monday = (value & 0xFF00) >> 8;
            Setting_Schedule3_FinishMin_Monday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 298);
            Setting_Schedule3_FinishHour_Tuesday = (value & 0xFF00) >> 8;
            Setting_Schedule3_FinishMin_Tuesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 299);
            Setting_Schedule3_FinishHour_Wednesday = (value & 0xFF00) >> 8;
            Setting_Schedule3_FinishMin_Wednesday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 300);
            Setting_Schedule3_FinishHour_Thursday = (value & 0xFF00) >> 8;
            Setting_Schedule3_FinishMin_Thursday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 301);
            Setting_Schedule3_FinishHour_Friday = (value & 0xFF00) >> 8;
            Setting_Schedule3_FinishMin_Friday = value & 0x00FF;
            value = CalAddress.mGetConverterAddrToUInt16(data, 302);
            Setting_Schedule3_FinishHour_Saturday = (value & 0xFF00) >> 8;
            Setting_Schedule3_FinishMin_Saturday = value & 0x00FF;

            // The properties are plain auto-properties that raise nothing themselves, so this
            // single call after the last assignment is the only way the view learns of the new
            // values, and it comes only after every group is written.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Returns every decoded property to its neutral value (UNKNOWN for fan and run states,
        /// false for flags, 0 for times) without needing a snapshot, so the view can be cleared
        /// before the first Update or when data stops.
        /// </summary>
        public void Init()
        {
            BFU1 = FAN_STATE.UNKNOWN;
            BFU2 = FAN_STATE.UNKNOWN;
            BFU3 = FAN_STATE.UNKNOWN;
            BFU4 = FAN_STATE.UNKNOWN;
            BFU5 = FAN_STATE.UNKNOWN;
            BFU6 = FAN_STATE.UNKNOWN;
            // The summaries reset to UNKNOWN here, whereas Update with no fans in use gives
            // RunAllBFU = STOP, so a cleared view and an idle system look different.
            SpeedAllBFU = FAN_STATE.UNKNOWN;
            RunAllBFU = RUN_STATE.UNKNOWN;

            Setting_CP_BFU1 = false;
            Setting_CP_BFU2 = false;
            Setting_CP_BFU3 = false;
            Setting_CP_BFU4 = false;
            Setting_CP_BFU5 = false;
            Setting_CP_BFU6 = false;
            Setting_CP_Halon = false;
            Setting_CP_RemoteStop = false;

            // Init is the only place in this class that writes this flag.
            System_ScheduleStop = false;
            Setting_Schedule_Use = false;
            Setting_Schedule1_StartHour_Sunday = 0;
            Setting_Schedule1_StartMin_Sunday = 0;
            Setting_Schedule1_StartHour_Monday = 0;
            Setting_Schedule1_StartMin_Monday = 0;
            Setting_Schedule1_StartHour_Tuesday = 0;
            Setting_Schedule1_StartMin_Tuesday = 0;
            Setting_Schedule1_StartHour_Wednesday = 0;
            Setting_Schedule1_StartMin_Wednesday = 0;
            Setting_Schedule1_StartHour_Thursday = 0;
            Setting_Schedule1_StartMin_Thursday = 0;
            Setting_Schedule1_StartHour_Friday = 0;
            Setting_Schedule1_StartMin_Friday = 0;
            Setting_Schedule1_StartHour_Saturday = 0;
            Setting_Schedule1_StartMin_Saturday = 0;
            Setting_Schedule1_FinishHour_Sunday = 0;
            Setting_Schedule1_FinishMin_Sunday = 0;
            Setting_Schedule1_FinishHour_Monday = 0;
            Setting_Schedule1_FinishMin_Monday = 0;
            Setting_Schedule1_FinishHour_Tuesday = 0;
            Setting_Schedule1_FinishMin_Tuesday = 0;
            Setting_Schedule1_FinishHour_Wednesday = 0;
            Setting_Schedule1_FinishMin_Wednesday = 0;
            Setting_Schedule1_FinishHour_Thursday = 0;
            Setting_Schedule1_FinishMin_Thursday = 0;
            Setting_Schedule1_FinishHour_Friday = 0;
            Setting_Schedule1_FinishMin_Friday = 0;
            Setting_Schedule1_FinishHour_Saturday = 0;
            Setting_Schedule1_FinishMin_Saturday = 0;
            Setting_Schedule2_StartHour_Sunday = 0;
            Setting_Schedule2_StartMin_Sunday = 0;
            Setting_Schedule2_StartHour_Monday = 0;
            Setting_Schedule2_StartMin_Monday = 0;
            Setting_Schedule2_StartHour_Tuesday = 0;
            Setting_Schedule2_StartMin_Tuesday = 0;
            Setting_Schedule2_StartHour_Wednesday = 0;
            Setting_Schedule2_StartMin_Wednesday = 0;
            Setting_Schedule2_StartHour_Thursday = 0;
            Setting_Schedule2_StartMin_Thursday = 0;
            Setting_Schedule2_StartHour_Friday = 0;
            Setting_Schedule2_StartMin_Friday = 0;
            Setting_Schedule2_StartHour_Saturday = 0;
            Setting_Schedule2_StartMin_Saturday = 0;
            Setting_Schedule2_FinishHour_Sunday = 0;
            Setting_Schedule2_FinishMin_Sunday = 0;
            Setting_Schedule2_FinishHour_Monday = 0;
            Setting_Schedule2_FinishMin_Monday = 0;
            Setting_Schedule2_FinishHour_Tuesday = 0;
            Setting_Schedule2_FinishMin_Tuesday = 0;
            Setting_Schedule2_FinishHour_Wednesday = 0;
            Setting_Schedule2_FinishMin_Wednesday = 0;
            Setting_Schedule2_FinishHour_Thursday = 0;
            Setting_Schedule2_FinishMin_Thursday = 0;
            Setting_Schedule2_FinishHour_Friday = 0;
            Setting_Schedule2_FinishMin_Friday = 0;
            Setting_Schedule2_FinishHour_Saturday = 0;
            Setting_Schedule2_FinishMin_Saturday = 0;
            Setting_Schedule3_StartHour_Sunday = 0;
            Setting_Schedule3_StartMin_Sunday = 0;
            Setting_Schedule3_StartHour_Monday = 0;
            Setting_Schedule3_StartMin_Monday = 0;
            Setting_Schedule3_StartHour_Tuesday = 0;
            Setting_Schedule3_StartMin_Tuesday = 0;
            Setting_Schedule3_StartHour_Wednesday = 0;
            Setting_Schedule3_StartMin_Wednesday = 0;
            Setting_Schedule3_StartHour_Thursday = 0;
            Setting_Schedule3_StartMin_Thursday = 0;
            Setting_Schedule3_StartHour_Friday = 0;
            Setting_Schedule3_StartMin_Friday = 0;
            Setting_Schedule3_StartHour_Saturday = 0;
            Setting_Schedule3_StartMin_Saturday = 0;
            Setting_Schedule3_FinishHour_Sunday = 0;
            Setting_Schedule3_FinishMin_Sunday = 0;
            Setting_Schedule3_FinishHour_Monday = 0;
            Setting_Schedule3_FinishMin_Monday = 0;
            Setting_Schedule3_FinishHour_Tuesday = 0;
            Setting_Schedule3_FinishMin_Tuesday = 0;
            Setting_Schedule3_FinishHour_Wednesday = 0;
            Setting_Schedule3_FinishMin_Wednesday = 0;
            Setting_Schedule3_FinishHour_Thursday = 0;
            Setting_Schedule3_FinishMin_Thursday = 0;
            Setting_Schedule3_FinishHour_Friday = 0;
            Setting_Schedule3_FinishMin_Friday = 0;
            Setting_Schedule3_FinishHour_Saturday = 0;
            Setting_Schedule3_FinishMin_Saturday = 0;

            // As in Update, nothing changes on screen until this notification is raised, after all
            // resets are done.
            OnPropertyChanged("");
        }
    }
}
