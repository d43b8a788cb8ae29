/*
 * Holds the single shared instance and fills the two lists the class's other methods read. The
 * first is one Modbus read-holding-registers poll (function 0x03) covering 109 registers, from 200
 * to 308. The second is seven measurement items, whose list order fixes their trend slot and
 * report column.
 */
namespace XProtocol.ProcessProtocol
{
    using System;
    using System.Collections.Generic;

    public partial class PT_IAQ07_VOC_V10 : BaseProcessProtocolData, IProcessProtocolData
    {
	    /// <summary>
	    /// The field is volatile so that the lock-free null check in Instance sees a fully
	    /// constructed object.
	    /// </summary>
	    private static volatile PT_IAQ07_VOC_V10 _instance = null;
	    private static object syncRoot = new object();

        public static PT_IAQ07_VOC_V10 Instance()
        {
            if (_instance == null)
            {
                // The second null check inside the lock stops two threads that both passed the
                // first check from each building an instance.
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_IAQ07_VOC_V10();
                }
            }

            return _instance;
        }

        private PT_IAQ07_VOC_V10()
        {
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 0x03, StartAddress = 200, Quantity = 109 });

            // SettingAddress is only read when UseSettingValue is true, and it is false for all
            // seven items.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem { Address = 212, Name = "CO₂",                     Unit = "ppm",     Multiply = 1, SettingAddress = 200, UseSettingValue = false});
            _mi.Add(new MeasurementItem { Address = 213, Name = "VOC",                      Unit = "level",       Multiply = 1, SettingAddress = 200, UseSettingValue = false});
            _mi.Add(new MeasurementItem { Address = 215, Name = Res2Str("humi"),      Unit = "%",       Multiply = 1, SettingAddress = 200, UseSettingValue = false});
            _mi.Add(new MeasurementItem { Address = 216, Name = Res2Str("temper"),     Unit = "℃",     Multiply = 1, SettingAddress = 200, UseSettingValue = false});
            _mi.Add(new MeasurementItem { Address = 217, Name = "PM1.0",                   Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false});
            _mi.Add(new MeasurementItem { Address = 218, Name = "PM2.5",                   Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false});
            _mi.Add(new MeasurementItem { Address = 219, Name = "PM10",                    Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false});
        }

    }

}
