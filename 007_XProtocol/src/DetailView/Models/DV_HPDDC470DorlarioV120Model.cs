/*
 * Decodes defrost settings for a detail view from a raw byte array, on top of everything the
 * parent model already decodes. Update reads a schedule count, nine packed start-time words and a
 * mode code at fixed addresses 369 to 379 through CalAddress, then hands the same array to the
 * parent's Update. Init zeroes or empties these fields and then calls the parent's Init. Both
 * methods hide the parent's methods with new rather than overriding them, so a caller holding a
 * parent-typed reference reaches only the parent's versions.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    class DV_HPDDC470DorlarioV120Model : DV_HPDDC470DorlarioV108Model
    {
        /// <summary>
        /// 제상 운전
        /// 0:미사용 1:주기방식 2:정해진시간방식
        /// </summary>
        public string Setting_DefrostRun { get; set; }

        /// <summary>
        /// 제상 스케줄링 개수
        /// </summary>
        public int DefrostSchedule_Numbers { get; set; }

        /// <summary>
        /// 제상 운전 스케줄링1시간
        /// </summary>
        public int DefrostScheduleStartHour1 { get; set; }
        /// <summary>
        /// Each hour property pairs with the minute property of the same number, and both come from
        /// one packed word in Update.
        /// </summary>
        public int DefrostScheduleStartHour2 { get; set; }
        public int DefrostScheduleStartHour3 { get; set; }
        public int DefrostScheduleStartHour4 { get; set; }
        public int DefrostScheduleStartHour5 { get; set; }
        public int DefrostScheduleStartHour6 { get; set; }
        public int DefrostScheduleStartHour7 { get; set; }
        public int DefrostScheduleStartHour8 { get; set; }
        public int DefrostScheduleStartHour9 { get; set; }
        public int DefrostScheduleStartMin1 { get; set; }
        public int DefrostScheduleStartMin2 { get; set; }
        public int DefrostScheduleStartMin3 { get; set; }
        public int DefrostScheduleStartMin4 { get; set; }
        public int DefrostScheduleStartMin5 { get; set; }
        public int DefrostScheduleStartMin6 { get; set; }
        public int DefrostScheduleStartMin7 { get; set; }
        public int DefrostScheduleStartMin8 { get; set; }
        public int DefrostScheduleStartMin9 { get; set; }
        #region [Interface Method]
        /// <summary>
        /// 모델 정보 Update
        /// </summary>
        /// <param name="data">상세화면 Data</param>
        public new void Update(byte[] data)
        {
            // A null or empty array returns before base.Update runs, so the parent's fields also
            // keep their earlier values.
            if (data == null) return;
            if (data.Length == 0) return;

            // This count is read as a signed value, while the slot words are read as unsigned
            // ones. All nine slots are decoded whatever the count says.
            DefrostSchedule_Numbers = CalAddress.mGetConverterAddrToInt16(data, 369);

            // The high byte holds the hour and the low byte holds the minute. For example, word
            // 0x0A1E gives hour 10 and minute 30.
            int tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 370);
            DefrostScheduleStartHour1 = (tmp1 & 0xFF00) >> 8;
            DefrostScheduleStartMin1 = (tmp1 & 0x00FF);

            int tmp2 = CalAddress.mGetConverterAddrToUInt16(data, 371);
            DefrostScheduleStartHour2 = (tmp2 & 0xFF00) >> 8;
            DefrostScheduleStartMin2 = (tmp2 & 0x00FF);

            int tmp3 = CalAddress.mGetConverterAddrToUInt16(data, 372);
            DefrostScheduleStartHour3 = (tmp3 & 0xFF00) >> 8;
            DefrostScheduleStartMin3 = (tmp3 & 0x00FF);

            int tmp4 = CalAddress.mGetConverterAddrToUInt16(data, 373);
            DefrostScheduleStartHour4 = (tmp4 & 0xFF00) >> 8;
            DefrostScheduleStartMin4 = (tmp4 & 0x00FF);

            int tmp5 = CalAddress.mGetConverterAddrToUInt16(data, 374);
            DefrostScheduleStartHour5 = (tmp5 & 0xFF00) >> 8;
            DefrostScheduleStartMin5 = (tmp5 & 0x00FF);

            int tmp6 = CalAddress.mGetConverterAddrToUInt16(data, 375);
            DefrostScheduleStartHour6 = (tmp6 & 0xFF00) >> 8;
            DefrostScheduleStartMin6 = (tmp6 & 0x00FF);

            int tmp7 = CalAddress.mGetConverterAddrToUInt16(data, 376);
            DefrostScheduleStartHour7 = (tmp7 & 0xFF00) >> 8;
            DefrostScheduleStartMin7 = (tmp7 & 0x00FF);

            int tmp8 = CalAddress.mGetConverterAddrToUInt16(data, 377);
            DefrostScheduleStartHour8 = (tmp8 & 0xFF00) >> 8;
            DefrostScheduleStartMin8 = (tmp8 & 0x00FF);

            int tmp9 = CalAddress.mGetConverterAddrToUInt16(data, 378);
            DefrostScheduleStartHour9 = (tmp9 & 0xFF00) >> 8;
            DefrostScheduleStartMin9 = (tmp9 & 0x00FF);

            // The mode code sits at address 379, just after the nine slot words at 370 to 378.
            int tmp = CalAddress.mGetConverterAddrToUInt16(data, 379);
            switch (tmp)
            {
                case 0: Setting_DefrostRun = Res2Str("unused"); break;
                case 1: Setting_DefrostRun = Res2Str("cycle"); break;
                case 2: Setting_DefrostRun = Res2Str("schedule"); break;
                // An unrecognized code stores the literal "unknown" without a Res2Str lookup.
                default: Setting_DefrostRun = "unknown"; break;
            }

            // The parent decodes its own fields from the same array only after this class's fields
            // are set.
            base.Update(data);
        }
        /// <summary>
        /// 모델 정보 Initialize
        /// </summary>
        public new void Init()
        {
            // Resets to the state a model has before any data arrives, so that stale schedule
            // values don't show before the next Update.
            DefrostSchedule_Numbers = 0;

            DefrostScheduleStartHour1 = 0;
            DefrostScheduleStartHour2 = 0;
            DefrostScheduleStartHour3 = 0;
            DefrostScheduleStartHour4 = 0;
            DefrostScheduleStartHour5 = 0;
            DefrostScheduleStartHour6 = 0;
            DefrostScheduleStartHour7 = 0;
            DefrostScheduleStartHour8 = 0;
            DefrostScheduleStartHour9 = 0;
            DefrostScheduleStartMin1 = 0;
            DefrostScheduleStartMin2 = 0;
            DefrostScheduleStartMin3 = 0;
            DefrostScheduleStartMin4 = 0;
            DefrostScheduleStartMin5 = 0;
            DefrostScheduleStartMin6 = 0;
            DefrostScheduleStartMin7 = 0;
            DefrostScheduleStartMin8 = 0;
            DefrostScheduleStartMin9 = 0;

            Setting_DefrostRun = string.Empty;

            // The parent's fields are reset last, mirroring the order used in Update.
            base.Init();
        }
        #endregion [Interface Method]
    }
}
