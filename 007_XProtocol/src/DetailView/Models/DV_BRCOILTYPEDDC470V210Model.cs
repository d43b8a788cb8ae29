/*
 * Extends the V.20.2 model with an output mode selection and two expansion valve pressures read
 * from addresses 373 to 375. It relies on the parent for every earlier field through the chained
 * base.Update and base.Init calls.
 */
using System;
using Util;

namespace XProtocol.DetailView.Models
{
    class DV_BRCOILTYPEDDC470V210Model : DV_BRCOILTYPEDDC470V202Model
    {
        #region private variable

        string _param_do7;
        string _os_expansion_valve_pressure;
        string _os_expansion_valve_dev;

        #endregion

        #region public variable
        public string Param_DO7
        {
            get { return _param_do7; }
            set { _param_do7 = value; }
        }
        public string OS_ExpansionValvePressure
        {
            get { return _os_expansion_valve_pressure; }
            set { _os_expansion_valve_pressure = value; }
        }
        public string OS_ExpansionValveDev
        {
            get { return _os_expansion_valve_dev; }
            set { _os_expansion_valve_dev = value; }
        }
        #endregion

        /// <summary>
        /// Coil Type DDC470(V.21.0) Modle
        /// </summary>
        public void Update(byte[] data)
        {
            ushort wTmp = 0;

            // RM 전돌/예비팽창탱크 절환 설정
            wTmp = CalAddress.mGetConverterAddrToUInt16(data, 373);
            // Only 0 selects the high-step-pressure text. Every other value, including unexpected
            // ones, is shown as the expansion-tank text.
            if (wTmp == 0) _param_do7 = Res2Str("high_step_pressure");
            else _param_do7 = Res2Str("expansion_tank");

            // 스팀 방식의 운전시 팽창밸브의 시작 설정 압력
            short nTmp = CalAddress.mGetConverterAddrToInt16(data, 374);
            // There is no unused marker here: the signed reading is always scaled by 0.1, so 25
            // shows as "2.5kgf/㎠".
            _os_expansion_valve_pressure = string.Format("{0:F1}kgf/㎠", nTmp * 0.1);

            // 스팀 방식의 운전시 팽창밸브의 최소 설정 압력
            nTmp = CalAddress.mGetConverterAddrToInt16(data, 375);
            _os_expansion_valve_dev = string.Format("{0:F1}kgf/㎠", nTmp * 0.1);

            base.Update(data);
        }

        public void Init()
        {
            _param_do7 = string.Empty;
            _os_expansion_valve_pressure = string.Empty;
            _os_expansion_valve_dev = string.Empty;

            // Clears this level's strings first and then resets the parent levels.
            base.Init();
        }
    }
}
