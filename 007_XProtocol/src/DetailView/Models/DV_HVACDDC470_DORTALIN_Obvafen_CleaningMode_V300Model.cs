/*
 * Turns a raw device data buffer into display strings for a cleaning-mode settings block, building
 * on the inherited operating-mode model. Update reads fixed addresses into an eight-slot string
 * array and an alarm string, then runs the base Update. After that, it assigns SettingOS_DO18 and
 * Setting_OpMode itself, so these values replace anything the base decode put there. Init empties
 * the array before the base Init runs.
 */
using System.Runtime.CompilerServices;
using Util;

namespace XProtocol.DetailView.Models
{
    internal class DV_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300Model : DV_HVACDDC470_OPMode_V230Model
    {
        /// <summary>
        /// Slot order is run type, hours, minutes, temperature, humidity, then cooling, heating and
        /// dehumidification deviations; each property reads and writes one fixed slot.
        /// </summary>
        private string[] _cleaning_mode = new string[8];
        private string _setAlarm_cleaning;


        public string CleaningMode_RunType
        {
            get { return this._cleaning_mode[0]; }
            set { this._cleaning_mode[0] = value; }
        }

        public string CleaningMode_RunTimeHour
        {
            get { return this._cleaning_mode[1]; }
            set { this._cleaning_mode[1] = value; }
        }

        public string CleaningMode_RunTimeMin
        {
            get { return this._cleaning_mode[2]; }
            set { this._cleaning_mode[2] = value; }
        }

        public string CleaningMode_SettingTemp
        {
            get { return this._cleaning_mode[3]; }
            set { this._cleaning_mode[3] = value; }
        }

        public string CleaningMode_SettingHumi
        {
            get { return this._cleaning_mode[4]; }
            set { this._cleaning_mode[4] = value; }
        }

        public string CleaningMode_CoolingDev
        {
            get { return this._cleaning_mode[5]; }
            set { this._cleaning_mode[5] = value; }
        }

        public string CleaningMode_HeatingDev
        {
            get { return this._cleaning_mode[6]; }
            set { this._cleaning_mode[6] = value; }
        }

        public string CleaningMode_DehumiDev
        {
            get { return this._cleaning_mode[7]; }
            set { this._cleaning_mode[7] = value; }
        }

        public string SettingAlarm_Cleaning
        {
            get { return this._setAlarm_cleaning; }
            set { this._setAlarm_cleaning = value; }
        }

        

        /// <summary>
        /// Each field is read with CalAddress.mGetConverterAddrToInt16 at a fixed address in data
        /// and formatted straight into its slot.
        /// </summary>
        public void Update(byte[] data)
		{

            int tmpData = CalAddress.mGetConverterAddrToInt16(data, 381);
            // Only codes 0 and 1 map to resource text; any other code stores the literal
            // "unknown", which is not localized.
            switch (tmpData)
			{
                case 0:
                    this._cleaning_mode[0] = Res2Str("monitor");
                    break;
                case 1:
                    this._cleaning_mode[0] = Res2Str("input_port");
                    break;
                default:
                    this._cleaning_mode[0] = "unknown";
                    break;
            }

            tmpData = CalAddress.mGetConverterAddrToInt16(data, 382);
            this._cleaning_mode[1] = $"{tmpData}{Res2Str("hour2")}";

            tmpData = CalAddress.mGetConverterAddrToInt16(data, 383);
            // Raw tenths are scaled to one decimal, so 235 becomes "23.5℃" and -50 becomes
            // "-5.0℃".
            this._cleaning_mode[3] = $"{tmpData * 0.1:F1}℃";

            tmpData = CalAddress.mGetConverterAddrToInt16(data, 384);
            this._cleaning_mode[4] = $"{tmpData * 0.1:F1}%";

            tmpData = CalAddress.mGetConverterAddrToInt16(data, 385);
            this._cleaning_mode[5] = $"{tmpData * 0.1:F1}℃";

            tmpData = CalAddress.mGetConverterAddrToInt16(data, 386);
            this._cleaning_mode[6] = $"{tmpData * 0.1:F1}℃";

            tmpData = CalAddress.mGetConverterAddrToInt16(data, 387);
            this._cleaning_mode[7] = $"{tmpData * 0.1:F1}%";

            // Minutes come from address 389 but are stored in slot 2, next to hours, so the
            // properties keep their grouping even though the addresses are out of order.
            tmpData = CalAddress.mGetConverterAddrToInt16(data, 389);
            this._cleaning_mode[2] = $"{tmpData}{Res2Str("minute2")}";

            tmpData = CalAddress.mGetConverterAddrToInt16(data, 308);
            // The value at 308 goes through SingleMatchedValue with the unused and seconds
            // resource labels, and its result becomes SettingAlarm_Cleaning.
            this._setAlarm_cleaning = this.SingleMatchedValue(tmpData, 0d, Res2Str("unused"), Res2Str("sec"), 0);

            // The base decode runs after the cleaning fields but before the two settings below, so
            // those assignments take precedence.
            base.Update(data);

            tmpData = CalAddress.mGetConverterAddrToInt16(data, 337);
            switch (tmpData)
            {
                case 0:
                    SettingOS_DO18 = Res2Str("wl");
                    break;
                case 1:
                    SettingOS_DO18 = Res2Str("dehumi");
                    break;
                case 2:
                    SettingOS_DO18 = Res2Str("damper");
                    break;
                default:
                    SettingOS_DO18 = "unknown";
                    break;
            }
            // A change event is raised only for these two settings; the cleaning-mode fields set
            // above raise none here.
            OnPropertyChanged(nameof(SettingOS_DO18));

            tmpData = CalAddress.mGetConverterAddrToInt16(data, 378);
            // Codes 0 to 5 cover the operating modes, with 5 meaning cleaning mode; any other code
            // gives "unknown".
            switch (tmpData)
            {
                case 0:
                    Setting_OpMode = Res2Str("air_blow_mode");
                    break;
                case 1:
                    Setting_OpMode = Res2Str("cooling_mode");
                    break;
                case 2:
                    Setting_OpMode = Res2Str("heating_mode");
                    break;
                case 3:
                    Setting_OpMode = Res2Str("constant_temp_mode");
                    break;
                case 4:
                    Setting_OpMode = Res2Str("user_mode");
                    break;
                case 5:
                    Setting_OpMode = Res2Str("cleaning_mode");
                    break;
                default:
                    Setting_OpMode = "unknown";
                    break;
            }
            OnPropertyChanged(nameof(Setting_OpMode));
        }

        /// <summary>
        /// Because this is declared with new, a call through a base-typed reference reaches only
        /// base.Init and leaves the array untouched.
        /// </summary>
        public new void Init()
        {
            for (int i = 0; i < _cleaning_mode.Length; i++)
            {
                this._cleaning_mode[i] = string.Empty;
            }

            base.Init();
        }
    }
}
