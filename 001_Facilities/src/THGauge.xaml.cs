namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the temperature/humidity sensor gauges of the
    /// TH sensor detail views. SetValue("Temperature" or "Humidity", value) moves the matching
    /// gauge; any other name is ignored, as in the other gauges.
    /// </summary>
    public partial class THGauge : BaseGauge
    {
        public THGauge()
        {
            InitializeComponent();

            GaugeUIName = "THGauge";
            VarDictionary.Add("Temperature", "Temperature");
            VarDictionary.Add("Humidity", "Humidity");
        }

        public override void SetValue(string gaugeName, double value)
        {
            switch (gaugeName)
            {
                case ("Temperature"):
                    TemperGauge.CurrentValue = value;
                    break;
                case ("Humidity"):
                    HumiGauge.CurrentValue = value;
                    break;
            }
        }
    }
}
