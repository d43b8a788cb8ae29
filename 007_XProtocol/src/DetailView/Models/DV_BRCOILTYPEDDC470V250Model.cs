/*
 * Decodes one status buffer into display text for a controller detail view, adding the defrost
 * contact type and the defrost time on top of what the base model shows. Update hands the buffer
 * to the base model first. It then rewrites the operating mode, the current step and its run time,
 * the run type and the second defrost start condition from fixed indices. It raises one
 * property-changed notification at the end. Init clears the two added fields and then calls the
 * base reset.
 */
using System;
namespace XProtocol.DetailView.Models
{
    class DV_BRCOILTYPEDDC470V250Model : DV_BRCOILTYPEDDC470V240Model
    {

        private string c_cp_defrost;
        public string CPDefrost
        {
            get
            {
                return c_cp_defrost;
            }
            set
            {
                c_cp_defrost = value;
            }
        }

        private string c_cp_timedefrost;
        public string CPTimeDefrost
        {
            get
            {
                return c_cp_timedefrost;
            }
            set
            {
               c_cp_timedefrost = value;
            }
        }


        /// <summary>
        /// Declared with new, so it hides the base Update rather than overriding it: a call made
        /// through a reference typed as the base model runs only the base decoding. A null or empty
        /// buffer returns before base.Update, so no field changes at all.
        /// </summary>
        public new void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // The base runs first, so the mode, step and run-type values assigned below are the
            // ones left once Update returns.
            base.Update(data);

            //현재 모드(5)
            UInt16 ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            short value;
            //2. 스탭운전주기 5.
            //0 일반운전, 1스텝운전, 2스텝운전후일반운전, 3만액운전
            string curmode;
            //0 사이클 1 압축기사이클 2 타임디프스트 3 디프스트 입력 ff 미확인
            if (ui16Value == 0)
            {
                curmode = Res2Str("normal");
                CurStep = "-";
                CurStepRunTime = "---:--";
                ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
                UsSetRunStep = ui16Value;
            }
            else if (ui16Value == 1)
            {
                curmode = Res2Str("step_2");
                ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
                // The step number from index 232 is both shown in CurStep and stored in
                // UsSetRunStep.
                CurStep = string.Format("{0}{1}", ui16Value, Res2Str("step_2"));
                UsSetRunStep = ui16Value;
                ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
                // Index 231 is split into minutes and seconds, with minutes padded to three
                // digits. For example, 125 gives 125 / 60 = 2 and 125 % 60 = 5, shown as "002:05".
                // Values of 1000 minutes or more show more than three minute digits.
                CurStepRunTime = string.Format("{0:D3}:{1:D2}", ui16Value / 60, ui16Value % 60);
            }
            else if (ui16Value == 2)
            {
                curmode = Res2Str("general_operation_after_step");
                CurStep = "-";
                CurStepRunTime = "---:--";
                ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
                UsSetRunStep = ui16Value;
            }
            else
            {
                // Any mode value of 3 or above, including 0xFFFF, lands here. Only mode 1 fills
                // CurStep and CurStepRunTime; the other modes reset them to dashes.
                curmode = Res2Str("flooded_expansion");
                CurStep = "-";
                CurStepRunTime = "---:--";
                ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
                UsSetRunStep = ui16Value;
            }
            CurMode = curmode;

            ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (ui16Value == 0)
                OSRunType = Res2Str("normal");
            else if (ui16Value == 1)
                OSRunType = Res2Str("step_2");
            else if (ui16Value == 2)
                OSRunType = Res2Str("general_operation_after_step");
            else OSRunType = Res2Str("flooded_expansion");

            // This index is read as a signed value. Anything outside 0 to 3 shows the literal text
            // "unknown", which is not passed through Res2Str.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            if (value == 0)
                DefrostStartCondition2 = Res2Str("cycle");
            else if (value == 1)
                DefrostStartCondition2 = Res2Str("comp_cycle");
            else if (value == 2)
                DefrostStartCondition2 = Res2Str("time_defrost");
            else if (value == 3)
                DefrostStartCondition2 = Res2Str("defrost_input");
            else DefrostStartCondition2 = "unknown";

            ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            // Only bit 9 (mask 0x0200) of index 304 is used. For example, 0x0200 gives "N.C", and
            // 0x01FF gives "N.O".
            CPDefrost = (ui16Value & 0x0200) == 0 ? "N.O" : "N.C";
            ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);

            // A zero means the feature is off. Otherwise the raw count is followed by the seconds
            // text; for example, 30 becomes "30" plus the Res2Str text for "sec".
            if (ui16Value == 0)
                CPTimeDefrost = Res2Str("unused");
            else CPTimeDefrost = string.Format("{0}{1}", ui16Value, Res2Str("sec"));

            OnPropertyChanged("");
        }


        /// <summary>
        /// This also hides the base method. The two added fields are cleared before base.Init runs.
        /// </summary>
        public new void Init()
        {
            CPDefrost = string.Empty;
            CPTimeDefrost = string.Empty;
            base.Init();
        }



    }
}
