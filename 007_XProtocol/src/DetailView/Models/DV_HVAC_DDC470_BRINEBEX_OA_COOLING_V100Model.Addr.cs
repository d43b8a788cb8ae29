// The register addresses the view
// DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100 names for its setting buttons. Each button edits the
// value the model shows under the same name, and the numbers are the registers the model's Update
// reads for that value (Set_LowerTemp 246, Param_ReturnPower 253, CP_* 267, SetAlarm_* 269 to 290,
// Use_* 291 and 296 to 299, Cal_* 292 and 300 to 307, AOCal_* 326 to 329, run word 245).
namespace XProtocol.DetailView.Models
{
    internal partial class DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model
    {
        public enum ADDR : ushort
        {
            CONTROL_STATUS = 245,
            WINTER_BASIS_TEMP = 246,
            SUMMER_BASIS_TEMP = 247,
            WINTER_BASIS_OUTSIDE_VOLUME = 248,
            SUMMER_BASIS_OUTSIDE_VOLUME = 249,
            AC_FACILITY_CTRL_MODE = 250,
            AC_FACILITY_WANT_POWER = 251,
            RETURN_OFF_TEMP = 253,
            COMPRESSOR_OFF_TIME = 254,
            DAMPER_OPEN_TIME = 255,
            OUTSIDE_MIN_TEMP = 256,
            OUTSIDE_MAX_TEMP = 257,
            DO_OUTPUT_STATUS = 267,
            FAN1_DETECT_TIME = 269,
            FAN2_DETECT_TIME = 270,
            HARON_DETECT_TIME = 275,
            REMO_DETECT_TIME = 276,
            MIN_TEMP = 287,
            MAX_TEMP = 288,
            MIN_HUMIDITY = 289,
            MAX_HUMIDITY = 290,
            SENSOR_SETUP_OA = 291,
            OA_SENSOR_CAL = 292,
            SENSOR_SETUP1 = 296,
            SENSOR_SETUP2 = 297,
            SENSOR_SETUP3 = 298,
            SENSOR_SETUP4 = 299,
            TEMP_SENSOR_CAL1 = 300,
            HUMI_SENSOR_CAL1 = 301,
            TEMP_SENSOR_CAL2 = 302,
            HUMI_SENSOR_CAL2 = 303,
            TEMP_SENSOR_CAL3 = 304,
            HUMI_SENSOR_CAL3 = 305,
            TEMP_SENSOR_CAL4 = 306,
            HUMI_SENSOR_CAL4 = 307,
            AO_VALUE_MODIFY1 = 326,
            AO_VALUE_MODIFY2 = 327,
            AO_VALUE_MODIFY3 = 328,
            AO_VALUE_MODIFY4 = 329,
        }
    }
}
