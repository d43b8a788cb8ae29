/*
 * Decodes a raw register buffer into six sensor readings for a detail view. Each reading is kept
 * both as a display string and as a double, in two parallel arrays that share the same index.
 * Update fills both arrays from fixed register addresses and then raises one change notification.
 * Init clears both arrays and notifies the same way.
 */
using System;
using System.Linq;
using XLanguage;
namespace XProtocol.DetailView.Models
{
    public class DV_PARTICLELABCOR203_Model : DetailViewModelBase
    {
        /// <summary>
        /// Backing store for the bound strings; index i here is the same reading as index i in
        /// _dataDouble.
        /// </summary>
        string[] _data = new string[6];
        #region Binding property
        public string Data_ParticleCount03 { get { return _data[0]; } set { _data[0] = value; } }
        public string Data_ParticleCount05 { get { return _data[1]; } set { _data[1] = value; } }
        public string Data_TempSensor1 { get { return _data[2]; } set { _data[2] = value; } }
        public string Data_HumiSensor2 { get { return _data[3]; } set { _data[3] = value; } }
        public string Data_DataSensor3 { get { return _data[4]; } set { _data[4] = value; } }
        public string Data_DataSensor4 { get { return _data[5]; } set { _data[5] = value; } }
        #endregion
        #region Native data
        double[] _dataDouble = new double[6];
        public double dData_ParticleCount03 { get { return _dataDouble[0]; } set { _dataDouble[0] = value; } }
        public double dData_ParticleCount05 { get { return _dataDouble[1]; } set { _dataDouble[1] = value; } }
        public double dData_TempSensor1 { get { return _dataDouble[2]; } set { _dataDouble[2] = value; } }
        public double dData_HumiSensor2 { get { return _dataDouble[3]; } set { _dataDouble[3] = value; } }
        public double dData_DataSensor3 { get { return _dataDouble[4]; } set { _dataDouble[4] = value; } }
        public double dData_DataSensor4 { get { return _dataDouble[5]; } set { _dataDouble[5] = value; } }
        #endregion
        public void Update(byte[] data)
        {
            // A null or empty buffer keeps the previous values and raises no notification.
            if(data == null) return;
            if (data.Length == 0) return;
            int dt = 0;
            
            // The last argument is a register address relative to start address 0: the two counts
            // are at addresses 2 and 4, and the four floats at 6, 8, 10 and 12.
            dt = Util.CalAddress.mGetConverterAddrToInt32(data, 0, 2);
            dData_ParticleCount03 = dt; Data_ParticleCount03 = string.Format("{0}", dt);
            dt = Util.CalAddress.mGetConverterAddrToInt32(data, 0, 4);
            dData_ParticleCount05 = dt; Data_ParticleCount05 = string.Format("{0}", dt);

            float df = 0;

            df = Util.CalAddress.mGetConverterAddrToFloatABCD(data, 0,   6);
            // Only temperature and humidity get a unit suffix; sensors 3 and 4 are formatted as
            // bare numbers.
            dData_TempSensor1 = df; Data_TempSensor1 = string.Format("{0}{1}", df, "℃");
            df = Util.CalAddress.mGetConverterAddrToFloatABCD(data, 0,  8);
            dData_HumiSensor2 = df; Data_HumiSensor2 = string.Format("{0}{1}", df, "%");
            df = Util.CalAddress.mGetConverterAddrToFloatABCD(data, 0, 10);
            dData_DataSensor3 = df; Data_DataSensor3 = string.Format("{0}", df);
            df = Util.CalAddress.mGetConverterAddrToFloatABCD(data, 0, 12);
            dData_DataSensor4 = df; Data_DataSensor4 = string.Format("{0}", df);


            // An empty property name tells bindings that every property changed, so one call
            // refreshes all six values.
            OnPropertyChanged("");
         }
      
        public void Init()
        {
            for (int i = 0; i < _data.Length; i++)
            {
                _data[i] = string.Empty;
            }
            for (int i = 0; i < _dataDouble.Length; i++)
            {
                _dataDouble[i] = 0;
            }
            OnPropertyChanged("");
        }
        public float mGetConverterAddrToFloat(byte[] src, int start_addr, int address)
        {
            // Each register is two bytes wide, so address 6 with start 0 gives byte offset 12. The
            // source must hold offset plus 4 bytes, or BlockCopy throws.
            int addr = (address - start_addr) * 2;
            byte[] buf = new byte[4];
            Buffer.BlockCopy(src, addr, buf, 0, 4);
            // Reversing makes the first source byte the most significant one when BitConverter
            // runs on a little-endian machine.
            Array.Reverse(buf);
            return BitConverter.ToSingle(buf, 0);
        }
    }
}
