// The register addresses and bit masks this view names.
// The numbers are those its siblings DV_BRCOILTYPEDDC470V231 and V240 write as literals: the run
// and defrost word 243 with power bit 0x0001 and manual defrost 0x0020 / 0x2000, operation type 261,
// run step 316, the fifteen step pairs from 317 (temperature) and 318 (run time) as the V20 model
// reads them, the defrost schedule 383 to 394 as the V230 model reads them, and register 274,
// passed to the schedule chart with every step.
namespace XProtocol.DetailView
{
    public partial class DV_BRCOILTYPEDDC470V232
    {
        private enum DV_BRCOILTYPEDDC470V20Address : ushort
        {
            CENTER_SET_01 = 243,
            OPERATION_TYPE = 261,
            CONVERTER_ID_W = 274,
            RUN_STEP = 316,
            STEP_SET_01_TEMP = 317,
            STEP_SET_01_RUN_TIME = 318,
            STEP_SET_02_TEMP = 319,
            STEP_SET_02_RUN_TIME = 320,
            STEP_SET_03_TEMP = 321,
            STEP_SET_03_RUN_TIME = 322,
            STEP_SET_04_TEMP = 323,
            STEP_SET_04_RUN_TIME = 324,
            STEP_SET_05_TEMP = 325,
            STEP_SET_05_RUN_TIME = 326,
            STEP_SET_06_TEMP = 327,
            STEP_SET_06_RUN_TIME = 328,
            STEP_SET_07_TEMP = 329,
            STEP_SET_07_RUN_TIME = 330,
            STEP_SET_08_TEMP = 331,
            STEP_SET_08_RUN_TIME = 332,
            STEP_SET_09_TEMP = 333,
            STEP_SET_09_RUN_TIME = 334,
            STEP_SET_10_TEMP = 335,
            STEP_SET_10_RUN_TIME = 336,
            STEP_SET_11_TEMP = 337,
            STEP_SET_11_RUN_TIME = 338,
            STEP_SET_12_TEMP = 339,
            STEP_SET_12_RUN_TIME = 340,
            STEP_SET_13_TEMP = 341,
            STEP_SET_13_RUN_TIME = 342,
            STEP_SET_14_TEMP = 343,
            STEP_SET_14_RUN_TIME = 344,
            STEP_SET_15_TEMP = 345,
            STEP_SET_15_RUN_TIME = 346,
            DEFROST_SCHEDULE_STEP1_START = 383,
            DEFROST_SCHEDULE_STEP2_START = 384,
            DEFROST_SCHEDULE_STEP3_START = 385,
            DEFROST_SCHEDULE_STEP4_START = 386,
            DEFROST_SCHEDULE_STEP5_START = 387,
            DEFROST_SCHEDULE_STEP6_START = 388,
            DEFROST_SCHEDULE_STEP7_START = 389,
            DEFROST_SCHEDULE_STEP8_START = 390,
            DEFROST_SCHEDULE_STEP9_START = 391,
            DEFROST_SCHEDULE_STEP10_START = 392,
            DEFROST_SCHEDULE_STEP11_START = 393,
            DEFROST_SCHEDULE_STEP12_START = 394,
        }

        /// <summary>Bit masks of register 243.</summary>
        private enum DVO_BRCOILTYPEDDC470_V20 : ushort
        {
            POWER_ON = 0x0001,
            MANUAL_DEFROST_ON_USER_INPUT = 0x0020,
            ON_USER_INPUT = 0x2000,
        }
    }
}
