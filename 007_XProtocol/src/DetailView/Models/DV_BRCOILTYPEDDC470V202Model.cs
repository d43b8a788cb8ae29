/*
 * Decodes four low-pressure warning enable bits and four pressure lower limits from a controller
 * data buffer into display properties, then hands the same buffer to the parent model so its
 * fields are filled too. Update reads only its own addresses before calling base.Update. Init
 * clears its strings before calling base.Init, so one call on this type refreshes or resets the
 * whole chain below it. Both methods are declared without override, so they hide the parent's
 * Update and Init. They run only when the call is made through a reference of this type, or from a
 * subclass whose base call resolves here.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    public class DV_BRCOILTYPEDDC470V202Model : DV_BRCOILTYPEDDC470V20Model
    {
        #region private variable

        /// <summary>
        /// Enable flags filled from bits 0 to 3 of address 246. Init does not reset them, so they
        /// keep their last decoded values.
        /// </summary>
        private bool warnlowsteplowpresslowlimit;
        private bool warnlowstephighpresslowlimit;
        private bool warnhighsteplowpresslowlimit;
        private bool warnhighstephighpresslowlimit;
        /// <summary>
        /// Display strings for the four limits: either the text for "unused" or the raw reading
        /// scaled by 0.1 with the kgf/㎠ unit.
        /// </summary>
        private string lowsteplowpresslowlimit;
        private string lowstephighpresslowlimit;
        private string highsteplowpresslowlimit;
        private string highstephighpresslowlimit;

        #endregion

        #region public variable

        public bool WarnLowStepLowPressLowLimit
        {
            get { return warnlowsteplowpresslowlimit; }
            set { warnlowsteplowpresslowlimit = value; }
        }

        public bool WarnLowStepHighPressLowLimit
        {
            get { return warnlowstephighpresslowlimit; }
            set { warnlowstephighpresslowlimit = value; }
        }

        public bool WarnHighStepLowPressLowLimit
        {
            get { return warnhighsteplowpresslowlimit; }
            set { warnhighsteplowpresslowlimit = value; }
        }
        public bool WarnHighStepHighPressLowLimit
        {
            get { return warnhighstephighpresslowlimit; }
            set { warnhighstephighpresslowlimit = value; }
        }
        public string LowStepLowPressLowLimit
        {
            get { return lowsteplowpresslowlimit; }
            set { lowsteplowpresslowlimit = value; }
        }
        public string LowStepHighPressLowLimit
        {
            get { return lowstephighpresslowlimit; }
            set { lowstephighpresslowlimit = value; }
        }
        public string HighStepLowPressLowLimit
        {
            get { return highsteplowpresslowlimit; }
            set { highsteplowpresslowlimit = value; }
        }
        public string HighStepHighPressLowLimit
        {
            get { return highstephighpresslowlimit; }
            set { highstephighpresslowlimit = value; }
        }

        #endregion

        /// <summary>
        /// Coil Type DDC470(V.20.2) Modle
        /// </summary>
        public void Update(byte[] data)
        {
            ushort wTmp = 0;

            // 경고 활성화
            wTmp = CalAddress.mGetConverterAddrToUInt16(data, 246);
            // Each flag tests one bit. For wTmp = 0x05, bits 0 and 2 are set, so the low-step
            // low-press and high-step low-press flags turn true and the other two false.
            warnlowsteplowpresslowlimit = ((wTmp & 0x01) > 0);
            warnlowstephighpresslowlimit = ((wTmp & 0x02) > 0);
            warnhighsteplowpresslowlimit = ((wTmp & 0x04) > 0);
            warnhighstephighpresslowlimit = ((wTmp & 0x08) > 0);

            // 과압력 저하 감지 한계 저압 Low
            short nTmp = CalAddress.mGetConverterAddrToInt16(data, 369);
            // -11 marks the limit as unused. Any other reading is in tenths, so 35 becomes
            // "3.5kgf/㎠" and -5 becomes "-0.5kgf/㎠".
            if (nTmp == -11) lowsteplowpresslowlimit = Res2Str("unused"); else lowsteplowpresslowlimit = string.Format("{0:F1}{1}", nTmp * 0.1, "kgf/㎠");

            nTmp = CalAddress.mGetConverterAddrToInt16(data, 370);
            if (nTmp == -11) lowstephighpresslowlimit = Res2Str("unused"); else lowstephighpresslowlimit = string.Format("{0:F1}{1}", nTmp * 0.1, "kgf/㎠");

            nTmp = CalAddress.mGetConverterAddrToInt16(data, 371);
            if (nTmp == -11) highsteplowpresslowlimit = Res2Str("unused"); else highsteplowpresslowlimit = string.Format("{0:F1}{1}", nTmp * 0.1, "kgf/㎠");

            nTmp = CalAddress.mGetConverterAddrToInt16(data, 372);
            if (nTmp == -11) highstephighpresslowlimit = Res2Str("unused"); else highstephighpresslowlimit = string.Format("{0:F1}{1}", nTmp * 0.1, "kgf/㎠");

            base.Update(data);
        }

        public void Init()
        {
            lowsteplowpresslowlimit = string.Empty;
            lowstephighpresslowlimit = string.Empty;
            highsteplowpresslowlimit = string.Empty;
            highstephighpresslowlimit = string.Empty;

            base.Init();
        }
    }
}
