using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the ELTLGAIRCONV100 view (nothing defined it). The controller's handler polls in
    /// five steps and keeps them in one buffer: 0–3 the coil reply (header kept), 4–5 input
    /// register 2 (current temperature in tenths), 6–7 input register 99, 8–11 holding registers
    /// 0–1 (run mode, then the set temperature), 12–13 holding register 14 (fan speed). The
    /// values are read from the same offsets here.
    /// </summary>
    public class DV_ELTLGAIRCONV100Model : DetailViewModelBase
    {
        public bool Running { get; set; }
        public double dCurrentTemp { get; set; }
        public int iRunMode { get; set; }
        public int iSetWind { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length < 14) return;

            // Coil 0 is bit 0 of the first data byte after id, function and byte count.
            Running = (data[3] & 0x01) > 0;
            dCurrentTemp = CalAddress.mGetConverterByteToUInt16(data, 4) * 0.1;
            iRunMode = CalAddress.mGetConverterByteToUInt16(data, 8);
            iSetWind = CalAddress.mGetConverterByteToUInt16(data, 12);

            OnPropertyChanged(string.Empty);
        }

        public void Init()
        {
            Running = false;
            dCurrentTemp = 0;
            iRunMode = 0;
            iSetWind = 0;

            OnPropertyChanged(string.Empty);
        }
    }
}
