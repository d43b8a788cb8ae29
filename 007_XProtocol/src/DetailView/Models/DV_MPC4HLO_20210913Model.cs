/*
 * Holds one decoded snapshot of a controller's status and settings for a detail view. Update takes
 * a raw data block and reads the pressure unit and scale through a shared utility. It then pulls
 * 16-bit words out by index with CalAddress: status bits become booleans, scaled pressure readings
 * become numbers and formatted strings, and setting words become display text. Init puts every
 * displayed value back to false, NaN or an empty string. Both methods write through plain setters
 * that raise no notifications, then raise a single change notification at the end, so a bound view
 * refreshes once per call.
 */
using Util;
using XProtocol.Utility;

namespace XProtocol.DetailView.Models
{
	/// <summary>
	/// 產品型號Model
	/// </summary>
	internal class DV_MPC4HLO_20210913Model : DetailViewModelBase
	{
		/// <summary>
		/// Status flags decoded from two bit-field words in Update; each is true when its bit is
		/// set.
		/// </summary>
		private bool _Output_OilAlarm;
		private bool _Output_HPAlarm;
		private bool _Output_HPFan1;
		private bool _Output_HPFan2;
		private bool _Output_HPFan3;
		private bool _Output_LPAlarm;
		private bool _Alarm_LPSensor;
		private bool _Alarm_HPSensor;
		private bool _Alarm_OPSensor;

		/// <summary>
		/// Readings in engineering units: pressures are raw signed words times Pressure_Scale,
		/// temperatures are raw words times 0.1. Init sets them to NaN so a cleared value stays
		/// distinct from a real zero.
		/// </summary>
		private double _LP;
		private double _HP;
		private double _OP;
		private double _LPRefrigerantGasTemp;
		private double _HPRefrigerantGasTemp;

		//顯示用
		private string _LPString;
		private string _HPString;
		private string _OPString;

		/// <summary>
		/// Settings kept as finished display text. Pressure settings carry the scaled value and the
		/// unit, and delay settings carry a whole number followed by the localized seconds suffix.
		/// </summary>
		private string _Setting_PressureUnit;
		private string _Setting_RefrigerantGas;
		private string _Setting_RefrigerantGasTempUnit;
		private string _Setting_HPAlarmRecoveryMode;
		private string _Setting_LPAlarmPressure;
		private string _Setting_LPAlarmPressureDev;
		private string _Setting_LPAlarmDelay;
		private string _Setting_LPAlarmOffDelay;
		private string _Setting_HPAlarmPressure;
		private string _Setting_HPAlarmPressureDev;
		private string _Setting_HPAlarmDelay;
		private string _Setting_OP_LP_DP;
		private string _Setting_OPPSignalCheckTimer;
		private string _Setting_HPFan1StartPressure;
		private string _Setting_HPFan1StartPressureDev;
		private string _Setting_HPFan2StartPressure;
		private string _Setting_HPFan2StartPressureDev;
		private string _Setting_HPFan3StartPressure;
		private string _Setting_HPFan3StartPressureDev;

		/// <summary>
		/// Scale multiplies raw pressure words. DecimalNumbers is derived from it in Update and
		/// sets how many decimals the pressure strings show. Init does not reset these two, so they
		/// keep the last Update's values.
		/// </summary>
		private double _Pressure_Scale = 0;
		private int _Pressure_DecimalNumbers = 0;

		/// <summary>
		/// 油位過低訊號
		/// </summary>
		public bool Output_OilAlarm
		{
			get { return _Output_OilAlarm; }
			set { _Output_OilAlarm = value; }
		}

		/// <summary>
		/// 油位過高訊號
		/// </summary>
		public bool Output_HPAlarm
		{
			get { return _Output_HPAlarm; }
			set { _Output_HPAlarm = value; }
		}

		/// <summary>
		/// 冷凝器風扇1控制,內建故障復歸功能
		/// </summary>
		public bool Output_HPFan1
		{
			get { return _Output_HPFan1; }
			set { _Output_HPFan1 = value; }
		}

		/// <summary>
		/// 冷凝器風扇2控制
		/// </summary>
		public bool Output_HPFan2
		{
			get { return _Output_HPFan2; }
			set { _Output_HPFan2 = value; }
		}

		/// <summary>
		/// 冷凝器風扇3控制
		/// </summary>
		public bool Output_HPFan3
		{
			get { return _Output_HPFan3; }
			set { _Output_HPFan3 = value; }
		}

		/// <summary>
		/// 回氣壓過低訊號
		/// </summary>
		public bool Output_LPAlarm
		{
			get { return _Output_LPAlarm; }
			set { _Output_LPAlarm = value; }
		}

		/// <summary>
		/// 低壓部壓力感測器訊號
		/// </summary>
		public bool Alarm_LPSensor
		{
			get { return _Alarm_LPSensor; }
			set { _Alarm_LPSensor = value; }
		}

		/// <summary>
		/// 高壓部壓力感測器訊號
		/// </summary>
		public bool Alarm_HPSensor
		{
			get { return _Alarm_HPSensor; }
			set { _Alarm_HPSensor = value; }
		}

		/// <summary>
		/// 油壓壓力感測器訊號
		/// </summary>
		public bool Alarm_OPSensor
		{
			get { return _Alarm_OPSensor; }
			set { _Alarm_OPSensor = value; }
		}

		/// <summary>
		/// 回氣壓
		/// </summary>
		public double LP
		{
			get { return _LP; }
			set { _LP = value; }
		}

		/// <summary>
		/// 吐出壓
		/// </summary>
		public double HP
		{
			get { return _HP; }
			set { _HP = value; }
		}

		/// <summary>
		/// 油壓
		/// </summary>
		public double OP
		{
			get { return _OP; }
			set { _OP = value; }
		}

		/// <summary>
		/// 低壓部冷媒溫度
		/// </summary>
		public double LPRefrigerantGasTemp
		{
			get { return _LPRefrigerantGasTemp; }
			set { _LPRefrigerantGasTemp = value; }
		}

		/// <summary>
		/// 高壓部冷媒溫度
		/// </summary>
		public double HPRefrigerantGasTemp
		{
			get { return _HPRefrigerantGasTemp; }
			set { _HPRefrigerantGasTemp = value; }
		}
		/// <summary>
		/// 回氣壓 (文字)
		/// </summary>
		public string LPString
		{
			get { return _LPString; }
			set { _LPString = value; }
		}

		/// <summary>
		/// 吐出壓 (文字)
		/// </summary>
		public string HPString
		{
			get { return _HPString; }
			set { _HPString = value; }
		}

		public string OPString
		{
			get { return _OPString; }
			set { _OPString = value; }
		}

		public string Setting_PressureUnit
		{
			get { return _Setting_PressureUnit; }
			set { _Setting_PressureUnit = value; }
		}

		public string Setting_RefrigerantGas
		{
			get { return _Setting_RefrigerantGas; }
			set { _Setting_RefrigerantGas = value; }
		}

		public string Setting_RefrigerantGasTempUnit
		{
			get { return _Setting_RefrigerantGasTempUnit; }
			set { _Setting_RefrigerantGasTempUnit = value; }
		}

		public string Setting_HPAlarmRecoveryMode
		{
			get { return _Setting_HPAlarmRecoveryMode; }
			set { _Setting_HPAlarmRecoveryMode = value; }
		}

		public string Setting_LPAlarmPressure
		{
			get { return _Setting_LPAlarmPressure; }
			set { _Setting_LPAlarmPressure = value; }
		}

		public string Setting_LPAlarmPressureDev
		{
			get { return _Setting_LPAlarmPressureDev; }
			set { _Setting_LPAlarmPressureDev = value; }
		}

		public string Setting_LPAlarmDelay
		{
			get { return _Setting_LPAlarmDelay; }
			set { _Setting_LPAlarmDelay = value; }
		}

		public string Setting_LPAlarmOffDelay
		{
			get { return _Setting_LPAlarmOffDelay; }
			set { _Setting_LPAlarmOffDelay = value; }
		}

		public string Setting_HPAlarmPressure
		{
			get { return _Setting_HPAlarmPressure; }
			set { _Setting_HPAlarmPressure = value; }
		}

		public string Setting_HPAlarmPressureDev
		{
			get { return _Setting_HPAlarmPressureDev; }
			set { _Setting_HPAlarmPressureDev = value; }
		}

		public string Setting_HPAlarmDelay
		{
			get { return _Setting_HPAlarmDelay; }
			set { _Setting_HPAlarmDelay = value; }
		}

		public string Setting_OP_LP_DP
		{
			get { return _Setting_OP_LP_DP; }
			set { _Setting_OP_LP_DP = value; }
		}

		public string Setting_OPPSignalCheckTimer
		{
			get { return _Setting_OPPSignalCheckTimer; }
			set { _Setting_OPPSignalCheckTimer = value; }
		}

		public string Setting_HPFan1StartPressure
		{
			get { return _Setting_HPFan1StartPressure; }
			set { _Setting_HPFan1StartPressure = value; }
		}

		public string Setting_HPFan1StartPressureDev
		{
			get { return _Setting_HPFan1StartPressureDev; }
			set { _Setting_HPFan1StartPressureDev = value; }
		}

		public string Setting_HPFan2StartPressure
		{
			get { return _Setting_HPFan2StartPressure; }
			set { _Setting_HPFan2StartPressure = value; }
		}

		public string Setting_HPFan2StartPressureDev
		{
			get { return _Setting_HPFan2StartPressureDev; }
			set { _Setting_HPFan2StartPressureDev = value; }
		}

		public string Setting_HPFan3StartPressure
		{
			get { return _Setting_HPFan3StartPressure; }
			set { _Setting_HPFan3StartPressure = value; }
		}

		public string Setting_HPFan3StartPressureDev
		{
			get { return _Setting_HPFan3StartPressureDev; }
			set { _Setting_HPFan3StartPressureDev = value; }
		}

		public double Pressure_Scale
		{
			get { return _Pressure_Scale; }
			set { _Pressure_Scale = value; }
		}

		public int Pressure_DecimalNumbers
		{
			get { return _Pressure_DecimalNumbers; }
			set { _Pressure_DecimalNumbers = value; }
		}


		/// <summary>
		/// Builds a composite format item, not a formatted value. Index 0, decimal format ":F1" and
		/// the unit text give "{0:F1}" followed by the unit, which the caller then passes to
		/// string.Format with the number. The doubled braces in the template emit literal braces.
		/// </summary>
		private string GetPressureFormatString(int idx_value, string decimal_format, string unit)
		{
			return string.Format("{{{0}{1}}}{2}", idx_value, decimal_format, unit);
		}

		/// <summary>
		/// 更新使用者介面資料
		/// </summary>
		/// <param name="data"></param>
		public void Update(byte[] data)
		{
			// A null or empty block returns before any property changes, so the previous snapshot
			// and its display text stay as they were and no notification is raised.
			if (data == null) return;
			if (data.Length == 0) return;

			int value = 0;
			double result = 1;
			string decimal_format = string.Empty;

			// The unit must be read first, because the same call supplies the scale through its
			// out parameter, and every pressure value and string below depends on both.
			Setting_PressureUnit = XProtocol.Utility.Util_MPC4HLO_20170412.GetPressureUnit(data, out result);

			Pressure_Scale = result;
			Pressure_DecimalNumbers = 0;
			// Counts decimals by multiplying the scale by 10 until it reaches 1. A scale of 0.1
			// becomes 1 after one step, giving one decimal and ":F1"; a scale of 1 or more gives
			// zero decimals and ":F0".
			while (result < 1)
			{
				this.Pressure_DecimalNumbers += 1;
				result = result * 10;
			}
			decimal_format = string.Format(":F{0}", Pressure_DecimalNumbers);

			// Output bit word: bits 0 and 1 are the oil and HP alarms, and bits 2 to 4 are the
			// fans in reverse order (bit 2 is fan 3, bit 4 is fan 1). Bit 5 is the LP alarm, and
			// higher bits are ignored.
			value = CalAddress.mGetConverterAddrToUInt16(data, 3, 0);
			Output_OilAlarm = ((value >> 0) & 1) > 0;
			Output_HPAlarm = ((value >> 1) & 1) > 0;
			Output_HPFan3 = ((value >> 2) & 1) > 0;
			Output_HPFan2 = ((value >> 3) & 1) > 0;
			Output_HPFan1 = ((value >> 4) & 1) > 0;
			Output_LPAlarm = ((value >> 5) & 1) > 0;

			// Sensor fault word: only bits 0 to 2 are used, one per pressure sensor.
			value = CalAddress.mGetConverterAddrToUInt16(data, 4, 0);
			Alarm_LPSensor = ((value >> 0) & 1) > 0;
			Alarm_HPSensor = ((value >> 1) & 1) > 0;
			Alarm_OPSensor = ((value >> 2) & 1) > 0;

			// Pressures are read as signed 16-bit words so negative readings survive. For example,
			// a raw 123 with scale 0.1 gives LP 12.3 and LPString "12.3" followed by the unit.
			value = CalAddress.mGetConverterAddrToInt16(data, 5, 0);
			LP = value * Pressure_Scale;
			LPString = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), LP);

			value = CalAddress.mGetConverterAddrToInt16(data, 6, 0);
			HP = value * Pressure_Scale;
			HPString = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), HP);

			value = CalAddress.mGetConverterAddrToInt16(data, 7, 0);
			OP = value * Pressure_Scale;
			OPString = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), OP);

			// Temperatures use a fixed tenth scale regardless of the pressure scale: raw 253
			// becomes 25.3, and raw -50 becomes -5.0. Their unit comes from the setting word
			// decoded further down.
			value = CalAddress.mGetConverterAddrToInt16(data, 9, 0);
			LPRefrigerantGasTemp = value * (double)0.1;

			value = CalAddress.mGetConverterAddrToInt16(data, 10, 0);
			HPRefrigerantGasTemp = value * (double)0.1;


			Setting_RefrigerantGas = XProtocol.Utility.Util_MPC4HLO_20170412.GetRefrigerantGas(data);

			// Temperature unit code: 0 is Celsius, 1 is Fahrenheit, and any other value leaves the
			// unit empty.
			value = CalAddress.mGetConverterAddrToInt16(data, 23, 0);
			switch (value)
			{
				case (0): Setting_RefrigerantGasTempUnit = ("℃"); break;
				case (1): Setting_RefrigerantGasTempUnit = ("℉"); break;
				default: Setting_RefrigerantGasTempUnit = string.Empty; break;
			}

			// Recovery mode code 0 or 1 maps to a localized text through Res2Str. Any other value
			// shows the literal "unknown", which is not passed through Res2Str.
			value = CalAddress.mGetConverterAddrToInt16(data, 24, 0);
			switch (value)
			{
				case (00): Setting_HPAlarmRecoveryMode = Res2Str("manual"); break;
				case (01): Setting_HPAlarmRecoveryMode = Res2Str("auto"); break;
				default: Setting_HPAlarmRecoveryMode = "unknown"; break;
			}

			// Pressure settings follow the same path as the live readings: signed word times
			// Pressure_Scale, formatted with the shared decimal format and unit.
			value = CalAddress.mGetConverterAddrToInt16(data, 27, 0);
			Setting_LPAlarmPressure = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			value = CalAddress.mGetConverterAddrToInt16(data, 28, 0);
			Setting_LPAlarmPressureDev = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			// Delay and timer settings are shown as the raw integer with no scaling, followed by
			// the localized seconds suffix; for example, raw 5 becomes 5 plus that suffix.
			value = CalAddress.mGetConverterAddrToInt16(data, 29, 0);
			Setting_LPAlarmDelay = string.Format("{0}{1}", value, Res2Str("sec"));

			value = CalAddress.mGetConverterAddrToInt16(data, 30, 0);
			Setting_LPAlarmOffDelay = string.Format("{0}{1}", value, Res2Str("sec"));

			value = CalAddress.mGetConverterAddrToInt16(data, 31, 0);
			Setting_HPAlarmPressure = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			value = CalAddress.mGetConverterAddrToInt16(data, 32, 0);
			Setting_HPAlarmPressureDev = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			value = CalAddress.mGetConverterAddrToInt16(data, 33, 0);
			Setting_HPAlarmDelay = string.Format("{0}{1}", value, Res2Str("sec"));

			value = CalAddress.mGetConverterAddrToInt16(data, 35, 0);
			Setting_OP_LP_DP = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			value = CalAddress.mGetConverterAddrToInt16(data, 37, 0);
			Setting_OPPSignalCheckTimer = string.Format("{0}{1}", value, Res2Str("sec"));

			// Each fan has a start pressure and a deviation word, read in pairs at neighboring
			// indexes.
			value = CalAddress.mGetConverterAddrToInt16(data, 39, 0);
			Setting_HPFan1StartPressure = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			value = CalAddress.mGetConverterAddrToInt16(data, 40, 0);
			Setting_HPFan1StartPressureDev = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			value = CalAddress.mGetConverterAddrToInt16(data, 43, 0);
			Setting_HPFan2StartPressure = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			value = CalAddress.mGetConverterAddrToInt16(data, 44, 0);
			Setting_HPFan2StartPressureDev = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			value = CalAddress.mGetConverterAddrToInt16(data, 47, 0);
			Setting_HPFan3StartPressure = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);

			value = CalAddress.mGetConverterAddrToInt16(data, 48, 0);
			Setting_HPFan3StartPressureDev = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), value * Pressure_Scale);


			// One notification with an empty property name follows all writes, since the setters
			// raise none themselves.
			OnPropertyChanged(string.Empty);
		}

		/// <summary>
		/// 初始化使用者介面資料
		/// </summary>
		public void Init()
		{
			// Input 輸入訊號
			Output_OilAlarm = false; //*M00 油量低訊號的輸出訊號
			Output_HPAlarm = false; //*M01 油量高訊號的輸出訊號
			Output_HPFan1 = false; //*M04 冷凝器風扇1控制 內建故障復歸功能
			Output_HPFan2 = false; //*M03 冷凝器風扇2控制
			Output_HPFan3 = false; //*M02 冷凝器風扇3控制
			Output_LPAlarm = false; //*M05 回氣壓過低訊號
			Alarm_LPSensor = false; //M10 低壓部壓力感測器的失控訊號
			Alarm_HPSensor = false; //M11 高壓部壓力感測器的失控訊號
			Alarm_OPSensor = false; //M12 油壓壓力感測器的失控訊號
			LP = double.NaN; //回氣壓
			HP = double.NaN; //吐出壓
			OP = double.NaN; //油壓
			LPRefrigerantGasTemp = double.NaN; //低壓部冷媒溫度
			HPRefrigerantGasTemp = double.NaN; //高壓部冷媒溫度
			LPString = string.Empty;
			HPString = string.Empty;
			OPString = string.Empty;

			// Setting 參數設定
			Setting_PressureUnit = string.Empty;
			Setting_RefrigerantGas = string.Empty;
			Setting_RefrigerantGasTempUnit = string.Empty;
			Setting_HPAlarmRecoveryMode = string.Empty;
			Setting_LPAlarmPressure = string.Empty; //回氣壓過低警報感知壓力
			Setting_LPAlarmPressureDev = string.Empty; //回氣壓過低警報復歸之壓力差
			Setting_LPAlarmDelay = string.Empty; //回氣壓過低警報接點動作時間
			Setting_LPAlarmOffDelay = string.Empty;
			Setting_HPAlarmPressure = string.Empty;
			Setting_HPAlarmPressureDev = string.Empty;
			Setting_HPAlarmDelay = string.Empty;
			Setting_OP_LP_DP = string.Empty;
			Setting_OPPSignalCheckTimer = string.Empty;
			Setting_HPFan1StartPressure = string.Empty;
			Setting_HPFan1StartPressureDev = string.Empty;
			Setting_HPFan2StartPressure = string.Empty;
			Setting_HPFan2StartPressureDev = string.Empty;
			Setting_HPFan3StartPressure = string.Empty;
			Setting_HPFan3StartPressureDev = string.Empty;

			// Raised once after the reset, matching Update, so the view clears in a single
			// refresh.
			OnPropertyChanged(string.Empty);
		}
	}
}
