/*
 * Adds comparison-run flags, a high-step warning type, defrost timing, the operating mode and
 * pump-down pressure thresholds to the model chain by decoding addresses 240 and 376 to 381.
 * Update writes through the public properties, turning codes into resource text or scaled numbers,
 * and then lets the parent decode its own addresses from the same buffer. Init mirrors this by
 * clearing its properties before the parent's.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    class DV_BRCOILTYPEDDC470V222Model : DV_BRCOILTYPEDDC470V210Model
    {
        bool _CompLPLeakageLow;

        public bool CompLPLeakageLow
        {
            get => _CompLPLeakageLow;
            set => _CompLPLeakageLow = value;
        }
        bool _CompLPLeakageHigh;

        public bool CompLPLeakageHigh
        {
            get => _CompLPLeakageHigh;
            set => _CompLPLeakageHigh = value;
        }
        string _WarnCompHighType;

        public string WarnCompHighType
        {
            get => _WarnCompHighType;
            set => _WarnCompHighType = value;
        }
        string _DefrostAirBlowDelay;

        public string DefrostAirBlowDelay
        {
            get => _DefrostAirBlowDelay;
            set => _DefrostAirBlowDelay = value;
        }

        string _DeforstFinishTemp;

        public string DeforstFinishTemp
        {
            get => _DeforstFinishTemp;
            set => _DeforstFinishTemp = value;
        }

        string _OSCompLowRun;

        public string OSCompLowRun
        {
            get => _OSCompLowRun;
            set => _OSCompLowRun = value;
        }

        string _ParamLowPumpDownPressureDev;

        public string ParamLowPumpDownPressureDev
        {
            get => _ParamLowPumpDownPressureDev;
            set => _ParamLowPumpDownPressureDev = value;
        }

        string _ParamHighPumpDownPressureDev;

        public string ParamHighPumpDownPressureDev
        {
            get => _ParamHighPumpDownPressureDev;
            set => _ParamHighPumpDownPressureDev = value;
        }

        public void Update(byte[] data)
        {
            ushort wTmp = 0;

            // 압력 비교 운전
            wTmp = CalAddress.mGetConverterAddrToUInt16(data, 240);
            //{안함, 저압, 고압, 모두}
            CompLPLeakageLow = ((wTmp & 0x01) > 0);
            // Shift binds tighter than &, so this tests bit 1. The codes 0 to 3 map to neither,
            // low only, high only and both; for example, 3 sets both flags.
            CompLPLeakageHigh = ((wTmp >> 1 & 0x01) > 0);


            wTmp = CalAddress.mGetConverterAddrToUInt16(data, 376);
            switch (wTmp)
            {
                case 0: WarnCompHighType = Res2Str("high_step_stop"); break;
                case 1: WarnCompHighType = Res2Str("low_high_step_stop"); break;
                // Codes other than 0 and 1 fall through to a literal "unknown" that does not go
                // through Res2Str.
                default: WarnCompHighType = "unknown"; break;
            }

            //제상풍 송풍 지연 시간 설정
            wTmp = CalAddress.mGetConverterAddrToUInt16(data, 377);
            // 0 means unused. Otherwise the count is joined to the minute text, so 5 yields "5"
            // followed by whatever Res2Str returns for "minute".
            DefrostAirBlowDelay = wTmp == 0 ? Res2Str("unused") : string.Format("{0}{1}", wTmp, Res2Str("minute"));

            // 운전방식
            wTmp = CalAddress.mGetConverterAddrToUInt16(data, 378);
            switch (wTmp)
            {
                case 0: OSCompLowRun = Res2Str("indi_op"); break; //개별운전
                case 1: OSCompLowRun = Res2Str("high_step_triggered"); break; //고압촉발방식
                default: OSCompLowRun = "unknown"; break;
            }

            // 제상 종료 온도 
            short nTmp = CalAddress.mGetConverterAddrToInt16(data, 379);
            // -501 is the unused marker. Other readings are tenths of a degree, so 80 gives "8.0℃"
            // and -50 gives "-5.0℃".
            DeforstFinishTemp = nTmp == -501 ? Res2Str("unused") : string.Format("{0:F1}℃", nTmp * 0.1);

            //펌프다운 압력 감지 기준 설정  LOW
            nTmp = CalAddress.mGetConverterAddrToInt16(data, 380);
            // Both pump-down thresholds are always scaled by 0.1, with no unused case.
            ParamLowPumpDownPressureDev = string.Format("{0:F1}kgf/㎠", nTmp * 0.1);

            //펌프다운 압력 감지 기준 설정 HIGH
            nTmp = CalAddress.mGetConverterAddrToInt16(data, 381);
            ParamHighPumpDownPressureDev = string.Format("{0:F1}kgf/㎠", nTmp * 0.1);

            base.Update(data);
        }

        public void Init()
        {
            // Restores both flags to false and every string to empty before the parent reset.
            CompLPLeakageLow = false;
            CompLPLeakageHigh = false;
            WarnCompHighType = string.Empty;

            DefrostAirBlowDelay = string.Empty;

            DeforstFinishTemp = string.Empty;

            OSCompLowRun = string.Empty;

            ParamLowPumpDownPressureDev = string.Empty;

            ParamHighPumpDownPressureDev = string.Empty;

            base.Init();
        }
    }
}
