/*
 * Maps the heat pump's register block into what its detail view binds: eight AI readings with
 * their use flags, and a weekly on/off schedule. The data lives in five private arrays, indexed 0
 * to 7 for the AIs and 0 (Sunday) to 6 (Saturday) for the days. The public properties are
 * getter-only views onto fixed slots of those arrays. Update fills the arrays from the frame and
 * Init zeroes them, and each ends with one change notice because the getters raise none.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the AH heat pump DDC470 V151. Update reads the eight AI temperatures
    /// the graph plots and their use flags as the handler logs them (0xDA to 0xE1 in signed
    /// tenths; bit 0 of 0x14C to 0x153), and the weekly schedule at the addresses the view writes
    /// (use flag 309, per-day use flags 311 to 317, start times 318 to 324 and end times 325 to
    /// 331, Sunday first, each a time-list index).
    /// </summary>
    public class DV_AHHitPumpDDC470DraritoV151Model : DetailViewModelBase
    {
        /// <summary>
        /// The loops in Update and Init and the fixed indices in the getters all assume exactly
        /// these counts, so changing a count means changing the getters as well.
        /// </summary>
        private const int AI_COUNT = 8;
        private const int DAY_COUNT = 7;

        /// <summary>
        /// Only Update and Init write this state. The arrays are allocated once and reused, so
        /// their contents change in place.
        /// </summary>
        private double[] _inputAi = new double[AI_COUNT];
        private bool[] _aiUse = new bool[AI_COUNT];
        private bool[] _scheduleUse = new bool[DAY_COUNT];
        private int[] _scheduleStart = new int[DAY_COUNT];
        private int[] _scheduleFinish = new int[DAY_COUNT];

        /// <summary>
        /// Getter-only, so bindings can read these but never write them; slot n-1 backs AI n.
        /// </summary>
        public double dInputAi1 { get { return _inputAi[0]; } }
        public bool dAIUse1 { get { return _aiUse[0]; } }
        public double dInputAi2 { get { return _inputAi[1]; } }
        public bool dAIUse2 { get { return _aiUse[1]; } }
        public double dInputAi3 { get { return _inputAi[2]; } }
        public bool dAIUse3 { get { return _aiUse[2]; } }
        public double dInputAi4 { get { return _inputAi[3]; } }
        public bool dAIUse4 { get { return _aiUse[3]; } }
        public double dInputAi5 { get { return _inputAi[4]; } }
        public bool dAIUse5 { get { return _aiUse[4]; } }
        public double dInputAi6 { get { return _inputAi[5]; } }
        public bool dAIUse6 { get { return _aiUse[5]; } }
        public double dInputAi7 { get { return _inputAi[6]; } }
        public bool dAIUse7 { get { return _aiUse[6]; } }
        public double dInputAi8 { get { return _inputAi[7]; } }
        public bool dAIUse8 { get { return _aiUse[7]; } }

        /// <summary>
        /// This is the only schedule value with a setter; the per-day values below are read from
        /// the arrays.
        /// </summary>
        public bool bUseSchedule { get; set; }
        public bool ScheduluseSun { get { return _scheduleUse[0]; } }
        public int Schedule_Start_Sunday { get { return _scheduleStart[0]; } }
        public int Schedule_Finish_Sunday { get { return _scheduleFinish[0]; } }
        public bool ScheduluseMon { get { return _scheduleUse[1]; } }
        public int Schedule_Start_Monday { get { return _scheduleStart[1]; } }
        public int Schedule_Finish_Monday { get { return _scheduleFinish[1]; } }
        public bool ScheduluseTue { get { return _scheduleUse[2]; } }
        public int Schedule_Start_Tuesday { get { return _scheduleStart[2]; } }
        public int Schedule_Finish_Tuesday { get { return _scheduleFinish[2]; } }
        public bool ScheduluseWed { get { return _scheduleUse[3]; } }
        public int Schedule_Start_Wednesday { get { return _scheduleStart[3]; } }
        public int Schedule_Finish_Wednesday { get { return _scheduleFinish[3]; } }
        public bool ScheduluseThu { get { return _scheduleUse[4]; } }
        public int Schedule_Start_Thursday { get { return _scheduleStart[4]; } }
        public int Schedule_Finish_Thursday { get { return _scheduleFinish[4]; } }
        public bool ScheduluseFri { get { return _scheduleUse[5]; } }
        public int Schedule_Start_Friday { get { return _scheduleStart[5]; } }
        public int Schedule_Finish_Friday { get { return _scheduleFinish[5]; } }
        public bool ScheduluseSat { get { return _scheduleUse[6]; } }
        public int Schedule_Start_Saturday { get { return _scheduleStart[6]; } }
        public int Schedule_Finish_Saturday { get { return _scheduleFinish[6]; } }

        public void Update(byte[] data)
        {
            // A missing or empty frame leaves the arrays and every property as they were, with no
            // notice.
            if (data == null) return;
            if (data.Length == 0) return;

            for (int i = 0; i < AI_COUNT; i++)
            {
                // The address is a base plus the index: AI1 reads 0xDA (218) and AI8 reads 0xE1
                // (225). The use flags read 0x14C (332) through 0x153 (339), bit 0 only.
                _inputAi[i] = CalAddress.mGetConverterAddrToInt16(data, 0xDA + i) * 0.1;
                _aiUse[i] = (CalAddress.mGetConverterAddrToUInt16(data, 0x14C + i) & 0x01) > 0;
            }

            // Any nonzero value counts as on, not only 1. Register 310, between this flag and the
            // day flags, is not read.
            bUseSchedule = CalAddress.mGetConverterAddrToInt16(data, 309) != 0;
            for (int i = 0; i < DAY_COUNT; i++)
            {
                // Each day reads three registers seven apart: Sunday (i = 0) uses 311, 318 and
                // 325, and Saturday (i = 6) uses 317, 324 and 331.
                _scheduleUse[i] = CalAddress.mGetConverterAddrToInt16(data, 311 + i) != 0;
                // Start and finish are kept as the raw integer index, with no scaling.
                _scheduleStart[i] = CalAddress.mGetConverterAddrToInt16(data, 318 + i);
                _scheduleFinish[i] = CalAddress.mGetConverterAddrToInt16(data, 325 + i);
            }

            // One notice for all the getter-backed values, since changing an array slot raises
            // nothing by itself.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Zeroes every array slot and the schedule flag, then notifies, leaving the view at its
        /// blank state.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < AI_COUNT; i++)
            {
                _inputAi[i] = 0;
                _aiUse[i] = false;
            }
            bUseSchedule = false;
            for (int i = 0; i < DAY_COUNT; i++)
            {
                _scheduleUse[i] = false;
                _scheduleStart[i] = 0;
                _scheduleFinish[i] = 0;
            }

            OnPropertyChanged("");
        }
    }
}
