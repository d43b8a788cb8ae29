/*
 * Decodes one polled DDC470 frame into the values a detail screen binds to: twelve output flags,
 * running-stage counts derived from those flags, four analog outputs, the humidify step text, the
 * dehumidify type and a weekly schedule. Each group sits in a fixed-size private array, and the
 * public properties only index into it, so Update fills the arrays directly and then raises one
 * change notification with an empty name instead of one per property. Update must read the output
 * flags before the stage counts, because Count reads _outputs. Init zeroes every array, resets the
 * text and enum, and also raises one notification.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the DDC470 HVAC V160 screen (nothing defined it; written from its view). Register
    /// use follows the view and its neighbours: the schedule in 362 and 271..291 and the
    /// humidify/dehumidify settings in 268 and 266 as the view's setup handlers write them; the
    /// output flags in 207/208 and the analog outputs in 215..218 laid out as in the DDC470
    /// pre-cooling model (DV_HVACDDC470PreCoolingMidARPre6After6V101Model).
    /// </summary>
    public class DV_HVACDDC470V160Model : DetailViewModelBase
    {
        /// <summary>
        /// Register 266: 1 is dehumidifying by cooling, 2 by heating, anything else no type.
        /// </summary>
        public enum DEHUMI_TYPE
        {
            UNUSED = 0,
            COOLING = 1,
            HEATING = 2
        }

        /// <summary>
        /// Index layout that Count depends on: 0 is SF, 1..4 are the compressors, 5..9 are RH1..RH5
        /// and 10..11 are HH1..HH2. Moving an entry changes which flags the stage counts add up.
        /// </summary>
        private bool[] _outputs = new bool[12];
        /// <summary>
        /// Raw signed values of registers 215..218, stored unscaled.
        /// </summary>
        private short[] _ao = new short[4];
        /// <summary>
        /// Derived in Update from _outputs as the cooling, heating and humidifying stage counts; a
        /// value set through a property lasts only until the next Update.
        /// </summary>
        private int[] _step = new int[3];
        /// <summary>
        /// Eight slots: 0..6 are the Sunday..Saturday day enables and 7 is the master enable, so
        /// day index i lines up with the register offset the schedule loop adds.
        /// </summary>
        private bool[] _scheduleUse = new bool[8];
        /// <summary>
        /// Sunday is index 0, matching _scheduleUse and the offset i that Update adds to the
        /// register numbers.
        /// </summary>
        private int[] _scheduleStart = new int[7];
        private int[] _scheduleFinish = new int[7];

        /// <summary>
        /// The setters write the backing array but raise no change notification; only Update and
        /// Init tell the view to refresh.
        /// </summary>
        public bool Output_SF { get { return _outputs[0]; } set { _outputs[0] = value; } }
        public bool Output_Comp1 { get { return _outputs[1]; } set { _outputs[1] = value; } }
        public bool Output_Comp2 { get { return _outputs[2]; } set { _outputs[2] = value; } }
        public bool Output_Comp3 { get { return _outputs[3]; } set { _outputs[3] = value; } }
        public bool Output_Comp4 { get { return _outputs[4]; } set { _outputs[4] = value; } }
        public bool Output_RH1 { get { return _outputs[5]; } set { _outputs[5] = value; } }
        public bool Output_RH2 { get { return _outputs[6]; } set { _outputs[6] = value; } }
        public bool Output_RH3 { get { return _outputs[7]; } set { _outputs[7] = value; } }
        public bool Output_RH4 { get { return _outputs[8]; } set { _outputs[8] = value; } }
        public bool Output_RH5 { get { return _outputs[9]; } set { _outputs[9] = value; } }
        public bool Output_HH1 { get { return _outputs[10]; } set { _outputs[10] = value; } }
        public bool Output_HH2 { get { return _outputs[11]; } set { _outputs[11] = value; } }

        /// <summary>
        /// Analog outputs in percent, in the order the view shows them: cooling, heating,
        /// humidifying, dehumidifying.
        /// </summary>
        public short AO1 { get { return _ao[0]; } set { _ao[0] = value; } }
        public short AO2 { get { return _ao[1]; } set { _ao[1] = value; } }
        public short AO3 { get { return _ao[2]; } set { _ao[2] = value; } }
        public short AO4 { get { return _ao[3]; } set { _ao[3] = value; } }

        /// <summary>
        /// Number of cooling (compressor), heating (heater) and humidifying stages now running.
        /// </summary>
        public int Step_Cooling { get { return _step[0]; } set { _step[0] = value; } }
        public int Step_Heating { get { return _step[1]; } set { _step[1] = value; } }
        public int Step_Humi { get { return _step[2]; } set { _step[2] = value; } }

        /// <summary>
        /// Humidify step setting (register 268) as the setup list names it: unused, step1, step2,
        /// direct_prop or inverse_prop.
        /// </summary>
        public string OS_HumiStep { get; set; } = string.Empty;

        /// <summary>
        /// Holds UNUSED before the first Update, since UNUSED is the enum's zero value.
        /// </summary>
        public DEHUMI_TYPE OS_EN_DehumiType { get; set; }

        /// <summary>
        /// Maps to the master-enable slot 7, not to a weekday.
        /// </summary>
        public bool Schedule_Use { get { return _scheduleUse[7]; } set { _scheduleUse[7] = value; } }
        public bool Schedule_Use_Sunday { get { return _scheduleUse[0]; } set { _scheduleUse[0] = value; } }
        public bool Schedule_Use_Monday { get { return _scheduleUse[1]; } set { _scheduleUse[1] = value; } }
        public bool Schedule_Use_Tuesday { get { return _scheduleUse[2]; } set { _scheduleUse[2] = value; } }
        public bool Schedule_Use_Wednesday { get { return _scheduleUse[3]; } set { _scheduleUse[3] = value; } }
        public bool Schedule_Use_Thursday { get { return _scheduleUse[4]; } set { _scheduleUse[4] = value; } }
        public bool Schedule_Use_Friday { get { return _scheduleUse[5]; } set { _scheduleUse[5] = value; } }
        public bool Schedule_Use_Saturday { get { return _scheduleUse[6]; } set { _scheduleUse[6] = value; } }

        /// <summary>
        /// Start and finish times as the schedule window's combo-box indexes.
        /// </summary>
        public int Schedule_Start_Sunday { get { return _scheduleStart[0]; } set { _scheduleStart[0] = value; } }
        public int Schedule_Start_Monday { get { return _scheduleStart[1]; } set { _scheduleStart[1] = value; } }
        public int Schedule_Start_Tuesday { get { return _scheduleStart[2]; } set { _scheduleStart[2] = value; } }
        public int Schedule_Start_Wednesday { get { return _scheduleStart[3]; } set { _scheduleStart[3] = value; } }
        public int Schedule_Start_Thursday { get { return _scheduleStart[4]; } set { _scheduleStart[4] = value; } }
        public int Schedule_Start_Friday { get { return _scheduleStart[5]; } set { _scheduleStart[5] = value; } }
        public int Schedule_Start_Saturday { get { return _scheduleStart[6]; } set { _scheduleStart[6] = value; } }

        public int Schedule_Finish_Sunday { get { return _scheduleFinish[0]; } set { _scheduleFinish[0] = value; } }
        public int Schedule_Finish_Monday { get { return _scheduleFinish[1]; } set { _scheduleFinish[1] = value; } }
        public int Schedule_Finish_Tuesday { get { return _scheduleFinish[2]; } set { _scheduleFinish[2] = value; } }
        public int Schedule_Finish_Wednesday { get { return _scheduleFinish[3]; } set { _scheduleFinish[3] = value; } }
        public int Schedule_Finish_Thursday { get { return _scheduleFinish[4]; } set { _scheduleFinish[4] = value; } }
        public int Schedule_Finish_Friday { get { return _scheduleFinish[5]; } set { _scheduleFinish[5] = value; } }
        public int Schedule_Finish_Saturday { get { return _scheduleFinish[6]; } set { _scheduleFinish[6] = value; } }

        public void Update(byte[] data)
        {
            // A null or empty frame leaves every value as it was and raises no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            // Output flags: SF and the compressors in the low byte of 207, heaters and steam
            // humidifiers in the low byte of 208.
            int pos = CalAddress.mGetConverterAddressPos(207);
            // SF is bit 0 and Comp1..Comp4 are bits 2..5; bit 1 is not read. Example: low byte
            // 0x0D sets SF, Comp1 and Comp2 and clears Comp3 and Comp4, so Step_Cooling becomes 2.
            _outputs[0] = (data[pos + 1] & 0x01) > 0;
            _outputs[1] = (data[pos + 1] & 0x04) > 0;
            _outputs[2] = (data[pos + 1] & 0x08) > 0;
            _outputs[3] = (data[pos + 1] & 0x10) > 0;
            _outputs[4] = (data[pos + 1] & 0x20) > 0;

            pos = CalAddress.mGetConverterAddressPos(208);
            // RH1..RH5 are bits 0..4 and HH1..HH2 are bits 5..6. Example: low byte 0x63 sets RH1,
            // RH2, HH1 and HH2, which gives Step_Heating 2 and Step_Humi 2.
            _outputs[5] = (data[pos + 1] & 0x01) > 0;
            _outputs[6] = (data[pos + 1] & 0x02) > 0;
            _outputs[7] = (data[pos + 1] & 0x04) > 0;
            _outputs[8] = (data[pos + 1] & 0x08) > 0;
            _outputs[9] = (data[pos + 1] & 0x10) > 0;
            _outputs[10] = (data[pos + 1] & 0x20) > 0;
            _outputs[11] = (data[pos + 1] & 0x40) > 0;

            // Index ranges into _outputs: 1..4 for the compressors, 5..9 for the heaters and
            // 10..11 for the humidifiers; SF at index 0 is not counted.
            _step[0] = Count(1, 4);
            _step[1] = Count(5, 5);
            _step[2] = Count(10, 2);

            for (int i = 0; i < 4; i++)
            {
                // Register 215 + i feeds AO(i+1), so AO1 comes from 215 and AO4 from 218.
                _ao[i] = CalAddress.mGetConverterAddrToInt16(data, 215 + i);
            }

            // Codes 1..4 pick a step text; 0, negative codes and anything above 4 all show as
            // unused.
            switch (CalAddress.mGetConverterAddrToInt16(data, 268))
            {
                case 1: OS_HumiStep = Res2Str("step1"); break;
                case 2: OS_HumiStep = Res2Str("step2"); break;
                case 3: OS_HumiStep = Res2Str("direct_prop"); break;
                case 4: OS_HumiStep = Res2Str("inverse_prop"); break;
                default: OS_HumiStep = Res2Str("unused"); break;
            }

            // Only 1 and 2 are named; every other code, negative ones included, becomes UNUSED.
            switch (CalAddress.mGetConverterAddrToInt16(data, 266))
            {
                case 1: OS_EN_DehumiType = DEHUMI_TYPE.COOLING; break;
                case 2: OS_EN_DehumiType = DEHUMI_TYPE.HEATING; break;
                default: OS_EN_DehumiType = DEHUMI_TYPE.UNUSED; break;
            }

            // Schedule: 362 is the master enable; Sunday..Saturday start in 271..277, finish in
            // 278..284 and the day enables in 285..291.
            _scheduleUse[7] = CalAddress.mGetConverterAddrToInt16(data, 362) == 1;
            // Day i reads its start at 271 + i, its finish at 278 + i and its enable at 285 + i;
            // for Wednesday (i = 3) these are 274, 281 and 288. An enable is true only for exactly
            // 1, so 2 or -1 count as off.
            for (int i = 0; i < 7; i++)
            {
                _scheduleStart[i] = CalAddress.mGetConverterAddrToInt16(data, 271 + i);
                _scheduleFinish[i] = CalAddress.mGetConverterAddrToInt16(data, 278 + i);
                _scheduleUse[i] = CalAddress.mGetConverterAddrToInt16(data, 285 + i) == 1;
            }

            // One notification with an empty name covers the array-backed properties too, whose
            // setters never notify.
            OnPropertyChanged(string.Empty);
        }

        public void Init()
        {
            // Each loop runs to its array's Length, so a resized array is still fully cleared.
            for (int i = 0; i < _outputs.Length; i++) _outputs[i] = false;
            for (int i = 0; i < _ao.Length; i++) _ao[i] = 0;
            for (int i = 0; i < _step.Length; i++) _step[i] = 0;
            for (int i = 0; i < _scheduleUse.Length; i++) _scheduleUse[i] = false;
            for (int i = 0; i < _scheduleStart.Length; i++) _scheduleStart[i] = 0;
            for (int i = 0; i < _scheduleFinish.Length; i++) _scheduleFinish[i] = 0;
            // Set to empty rather than the unused text, so the view shows a blank until the first
            // Update.
            OS_HumiStep = string.Empty;
            OS_EN_DehumiType = DEHUMI_TYPE.UNUSED;

            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Counts the true flags in _outputs from index first through first + length - 1; for
        /// example, Count(10, 2) checks indexes 10 and 11. If first + length is above 12, the loop
        /// indexes past the array and throws IndexOutOfRangeException.
        /// </summary>
        private int Count(int first, int length)
        {
            int n = 0;
            for (int i = first; i < first + length; i++)
            {
                if (_outputs[i]) n++;
            }
            return n;
        }
    }
}
