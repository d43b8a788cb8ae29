/*
 * Shows six UPS readings on separate dial controls and lets callers reach each dial through a
 * string key. The constructor fills VarDictionary with the six keys and their display labels.
 * Every setter then switches on the same keys to reach IPVoltGauge, OPVoltGauge, LoadLevelGauge,
 * IFFreqGauge, TemperGauge or BatteryGauge. Keys are matched exactly and case-sensitively,
 * including the spelling "IFFrequecy", so callers must pass them as registered here. A key that
 * matches no case falls through every switch and changes nothing, with no error raised.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// UPSGauge.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UPSGauge : BaseGauge
    {
        public UPSGauge()
        {           
            this.InitializeComponent();

            this.GaugeUIName = "온/습도계";
            // Each key added here must match a case label in the switches below, or ranges and
            // values sent for it are silently dropped.
            this.VarDictionary.Add("IPVoltage", "입력전압");
            this.VarDictionary.Add("OPVoltage", "출력전압");
            this.VarDictionary.Add("LoadLevel", "로드레벨");
            this.VarDictionary.Add("IFFrequecy", "중간주파수");
            this.VarDictionary.Add("Temperature", "온도계");
            this.VarDictionary.Add("Battery", "배터리");

        }

        /// <summary>
        /// Sets only the minimum of the chosen dial and leaves its maximum alone, so a value above
        /// the current maximum is written as given; only SetRange puts the two bounds in order.
        /// </summary>
        public override void SetLowerRange(string gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                case ("IPVoltage"):
                    IPVoltGauge.MinValue = value;
                    break;
                case ("OPVoltage"):
                    OPVoltGauge.MinValue = value;
                    break;
                case ("LoadLevel"):
                    LoadLevelGauge.MinValue = value;
                    break;
                case ("IFFrequecy"):
                    IFFreqGauge.MinValue = value;
                    break;
                case ("Temperature"):
                    TemperGauge.MinValue = value;
                    break;
                case ("Battery"):
                    BatteryGauge.MinValue = value;
                    break;

            }
        }
        /// <summary>
        /// Mirror of SetLowerRange for the maximum; the dial's minimum is left unchanged.
        /// </summary>
        public override void SetUpperRange(string gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                case ("IPVoltage"):
                    IPVoltGauge.MaxValue = value;
                    break;
                case ("OPVoltage"):
                    OPVoltGauge.MaxValue = value;
                    break;
                case ("LoadLevel"):
                    LoadLevelGauge.MaxValue = value;
                    break;
                case ("IFFrequecy"):
                    IFFreqGauge.MaxValue = value;
                    break;
                case ("Temperature"):
                    TemperGauge.MaxValue = value;
                    break;
                case ("Battery"):
                    BatteryGauge.MaxValue = value;
                    break;

            }
        }

        /// <summary>
        /// Takes the upper bound first and the lower bound second, puts them in order, then writes
        /// both to one dial. If the two are equal, the caller's values are discarded and the dial
        /// gets fixed per-key bounds instead; for example SetRange("Temperature", 25, 25) yields 0
        /// to 60.
        /// </summary>
        public override void SetRange(string gaugeInternalName, double upperRange, double lowerRange)
        {
            // Swaps reversed arguments: SetRange("LoadLevel", 0, 100) arrives with upper 0 and
            // lower 100, and leaves here with lower 0 and upper 100.
            if (lowerRange > upperRange)
            {
                double temp = lowerRange;
                lowerRange = upperRange;
                upperRange = temp;
            }

            switch (gaugeInternalName)
            {
                case ("IPVoltage"):
                    // An equal pair would give a zero-width scale, so it selects the fixed 110 to
                    // 350 bounds instead.
                    if (lowerRange != upperRange)
                    {
                        IPVoltGauge.MinValue = lowerRange;
                        IPVoltGauge.MaxValue = upperRange;
                    }
                    else
                    {
                        IPVoltGauge.MinValue = 110;
                        IPVoltGauge.MaxValue = 350;
                    }
                    break;
                case ("OPVoltage"):
                    if (lowerRange != upperRange)
                    {
                        OPVoltGauge.MinValue = lowerRange;
                        OPVoltGauge.MaxValue = upperRange;
                    }
                    else
                    {
                        OPVoltGauge.MinValue = 110;
                        OPVoltGauge.MaxValue = 350;
                    }
                    break;
                // Fallback bounds differ by key: both voltage dials use 110 to 350, LoadLevel and
                // Battery 0 to 120, IFFrequecy 30 to 90 and Temperature 0 to 60.
                case ("LoadLevel"):
                    if (lowerRange != upperRange)
                    {
                        LoadLevelGauge.MinValue = lowerRange;
                        LoadLevelGauge.MaxValue = upperRange;
                    }
                    else
                    {
                        LoadLevelGauge.MinValue = 0;
                        LoadLevelGauge.MaxValue = 120;
                    }
                    break;
                case ("IFFrequecy"):
                    if (lowerRange != upperRange)
                    {
                        IFFreqGauge.MinValue = lowerRange;
                        IFFreqGauge.MaxValue = upperRange;
                    }
                    else
                    {
                        IFFreqGauge.MinValue = 30;
                        IFFreqGauge.MaxValue = 90;
                    }
                    break;
                case ("Temperature"):
                    if (lowerRange != upperRange)
                    {
                        TemperGauge.MinValue = lowerRange;
                        TemperGauge.MaxValue = upperRange;
                    }
                    else
                    {
                        TemperGauge.MinValue = 0;
                        TemperGauge.MaxValue = 60;
                    }
                    break;
                case ("Battery"):
                    if (lowerRange != upperRange)
                    {
                        BatteryGauge.MinValue = lowerRange;
                        BatteryGauge.MaxValue = upperRange;
                    }
                    else
                    {
                        BatteryGauge.MinValue = 0;
                        BatteryGauge.MaxValue = 120;
                    }
                    break;

            }
        }
        /// <summary>
        /// Passes the reading straight to the dial's CurrentValue, with no check in this method
        /// against that dial's MinValue or MaxValue.
        /// </summary>
        public override void SetValue(string gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                case ("IPVoltage"):
                    IPVoltGauge.CurrentValue = value;
                    break;
                case ("OPVoltage"):
                    OPVoltGauge.CurrentValue = value;
                    break;
                case ("LoadLevel"):
                    LoadLevelGauge.CurrentValue = value;
                    break;
                case ("IFFrequecy"):
                    IFFreqGauge.CurrentValue = value;
                    break;
                case ("Temperature"):
                    TemperGauge.CurrentValue = value;
                    break;
                case ("Battery"):
                    BatteryGauge.CurrentValue = value;
                    break;

            }
        }
    }
}
