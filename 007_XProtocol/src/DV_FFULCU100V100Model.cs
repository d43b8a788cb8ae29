/*
 * Holds one device's detail-view state and fills it from a raw byte buffer. Update reads fixed
 * register addresses through CalAddress, turning them into a current reading, a speed, a run flag,
 * five alarm flags and six display-ready setting strings. It then raises a single property-changed
 * notification. Init resets the same fields and also notifies. The property setters only store
 * values and raise no notification, so bound views refresh only after Update or Init.
 */
using System.Windows;
using Util;
using XLanguage;

namespace XProtocol
{
    namespace DetailView
    {
        namespace Models
        {
            public class DV_FFULCU100V100Model : DetailViewModelBase
            {
                /// <summary>
                /// NONE is used when no speed bit is set, and by Init.
                /// </summary>
                public enum SPEED
                {
                    NONE,
                    LOW,
                    MID,
                    HIGH
                }
                SPEED _speed;
                double _current;

                public SPEED Speed
                {
                    get
                    {
                        return _speed;
                    }
                    set
                    {
                        _speed = value;
                    }
                }
                public double Current
                {
                    get
                    {
                        return _current;
                    }
                    set
                    {
                        _current = value;
                    }
                }

                /// <summary>
                /// A one-element array keeps the run flag in the same indexed style as the alarm
                /// and setting fields.
                /// </summary>
                bool[] _system = new bool[1];
                public bool System_Run
                {
                    get
                    {
                        return _system[0];
                    }
                    set
                    {
                        _system[0] = value;
                    }
                }
                /// <summary>
                /// Each index matches the bit Update reads: index 0 comes from bit 0x01, up to
                /// index 4 from bit 0x10.
                /// </summary>
                bool[] _alarm = new bool[5];
                public bool Alarm_CurrentSensor
                {
                    get { return _alarm[0]; }
                    set { _alarm[0] = value; }
                }
                public bool Alarm_CurrentSensorReference
                {
                    get { return _alarm[1]; }
                    set { _alarm[1] = value; }
                }
                public bool Alarm_Overheat
                {
                    get { return _alarm[2]; }
                    set { _alarm[2] = value; }
                }
                public bool Alarm_Overcurrent
                {
                    get { return _alarm[3]; }
                    set { _alarm[3] = value; }
                }
                public bool Alarm_LowCurrent
                {
                    get { return _alarm[4]; }
                    set { _alarm[4] = value; }
                }
                /// <summary>
                /// Index order matches the register order in Update, from 0xD6 to 0xDB, each
                /// holding formatted text rather than a raw number.
                /// </summary>
                string[] _settings = new string[6];
                public string Setting_Overcurent
                {
                    get { return _settings[0]; }
                    set { _settings[0] = value; }
                }
                public string Setting_LowCurrent
                {
                    get { return _settings[1]; }
                    set { _settings[1] = value; }
                }
                public string Setting_FanSpeed
                {
                    get { return _settings[2]; }
                    set { _settings[2] = value; }
                }
                public string Setting_StartAlarmDelay
                {
                    get { return _settings[3]; }
                    set { _settings[3] = value; }
                }
                public string Setting_AlarmDelay
                {
                    get { return _settings[4]; }
                    set { _settings[4] = value; }
                }
                public string Setting_OutageRecovery
                {
                    get { return _settings[5]; }
                    set { _settings[5] = value; }
                }

                /// <summary>
                /// A null or empty buffer leaves every field unchanged and raises no notification.
                /// Any other buffer overwrites all fields.
                /// </summary>
                public void Update(byte[] data)
                {
                    if (data == null)
                        return;
                    if (data.Length == 0)
                        return;

                    short x = CalAddress.mGetConverterAddrToInt16(data, 0xC8);
                    // The raw signed value is scaled by 0.1, so 123 becomes 12.3 and a negative
                    // raw value stays negative.
                    _current = x * 0.1;

                    int nPos = CalAddress.mGetConverterAddressPos(0xCA);
                    // Bits are tested in the order 0x01, 0x02, 0x04, and the first set bit wins.
                    // For example, 0x03 gives MID and 0x06 gives LOW.
                    if ((data[nPos + 1] & 0x01) > 0) _speed = SPEED.MID;
                    else if ((data[nPos + 1] & 0x02) > 0) _speed = SPEED.LOW;
                    else if ((data[nPos + 1] & 0x04) > 0) _speed = SPEED.HIGH;
                    else _speed = SPEED.NONE;

                    nPos = CalAddress.mGetConverterAddressPos(0xD3);
                    // Like the speed and alarm reads, this tests the byte after the position
                    // CalAddress returns.
                    _system[0] = (data[nPos + 1] & 0x01) > 0;

                    nPos = CalAddress.mGetConverterAddressPos(0xD4);
                    _alarm[0] = (data[nPos + 1] & 0x01) > 0;
                    _alarm[1] = (data[nPos + 1] & 0x02) > 0;
                    _alarm[2] = (data[nPos + 1] & 0x04) > 0;
                    _alarm[3] = (data[nPos + 1] & 0x08) > 0;
                    _alarm[4] = (data[nPos + 1] & 0x10) > 0;

                    x = CalAddress.mGetConverterAddrToInt16(data, 0xD6);
                    // F1 keeps one decimal place, so a raw 25 shows as "2.5A".
                    _settings[0] = string.Format("{0:F1}A", x * 0.1);
                    x = CalAddress.mGetConverterAddrToInt16(data, 0xD7);
                    _settings[1] = string.Format("{0:F1}A", x * 0.1);
                    x = CalAddress.mGetConverterAddrToInt16(data, 0xD8);
                    // Raw values 0 to 3 map to fixed English labels. Any other value, including a
                    // negative one, shows as "unknown".
                    if (x == 0) _settings[2] = "OFF";
                    else if (x == 1) _settings[2] = "LOW";
                    else if (x == 2) _settings[2] = "MID";
                    else if (x == 3) _settings[2] = "HIGH";
                    else _settings[2] = "unknown";
                    x = CalAddress.mGetConverterAddrToInt16(data, 0xD9);
                    // Zero shows the "unused" text from Res2Str. Otherwise the number is followed
                    // by the "sec" text, so 5 gives "5" plus that text.
                    if (x == 0) _settings[3] = Res2Str("unused");
                    else _settings[3] = string.Format("{0}{1}", x, Res2Str("sec"));
                    x = CalAddress.mGetConverterAddrToInt16(data, 0xDA);
                    // Unlike the start and recovery delays, zero gets no special text here and is
                    // shown as a number of seconds.
                    _settings[4] = string.Format("{0}{1}", x, Res2Str("sec"));
                    x = CalAddress.mGetConverterAddrToInt16(data, 0xDB);
                    if(x == 0) _settings[5] = Res2Str("unused");
                    else _settings[5] = string.Format("{0}{1}", x, Res2Str("sec"));

                    // One call with an empty name, the usual signal that all properties changed,
                    // stands in for one call per property.
                    OnPropertyChanged("");
                }
                public void Init()
                {
                    _speed = SPEED.NONE;
                    // Init sets Current to -999 and clears every setting to an empty string, so
                    // views show those values until the next Update.
                    _current = -999;
                    for (int i = 0; i < _system.Length; i++)
                    {
                        _system[i] = false;
                    }
                    for (int i = 0; i < _settings.Length; i++)
                    {
                        _settings[i] = string.Empty;
                    }
                    for (int i = 0; i < _alarm.Length; i++)
                    {
                        _alarm[i] = false;
                    }

                    OnPropertyChanged("");
                }
            }

        }
    }
}
