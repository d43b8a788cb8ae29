using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the SC stepless temperature-only V100 view (nothing defined it). The view sets the
    /// same registers as the TH V222 view (defrost start times 344-363, air-blow alarm time 300,
    /// air-blow defrost delay 364), which the TH V222 model reads. It also sets the pump-down
    /// time at register 411, where -1 means LP and 0 unused (the view's matched values).
    /// </summary>
    public class DV_SCStepless_TEMPONLY_V100Model : DV_SCStepless_TH_V222Model
    {
        public string PumpDown_Time { get; set; }

        public new void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            short value = CalAddress.mGetConverterAddrToInt16(data, 411);
            if (value == -1) PumpDown_Time = "LP";
            else if (value == 0) PumpDown_Time = Res2Str("unused");
            else PumpDown_Time = string.Format("{0}{1}", value, Res2Str("sec"));

            base.Update(data);
        }

        public new void Init()
        {
            PumpDown_Time = string.Empty;

            base.Init();
        }
    }
}
