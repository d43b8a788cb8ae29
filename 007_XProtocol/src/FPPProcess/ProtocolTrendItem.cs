/*
 * Describes one named trend value: a unit string, a 16-bit address, a Multiply factor and a
 * FontMeasure value, all stored as given with no logic applied to them here.
 */
namespace XProtocol.FPPProcess
{
    public class ProtocolTrendItem
    {
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Unit;

        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        private ushort _address;

        public ushort Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Multiply is only stored here and never applied within this class.
        /// </summary>
        private double _Multiply;

        public double Multiply
        {
            get { return _Multiply; }
            set { _Multiply = value; }
        }

        private double _FontMeasure;

        public double FontMeasure
        {
            get { return _FontMeasure; }
            set { _FontMeasure = value; }
        }

        /// <summary>
        /// Both strings start empty rather than null; Address and FontMeasure start at zero, while
        /// Multiply starts at 0.1, the only numeric field with a nonzero default.
        /// </summary>
        public ProtocolTrendItem()
        {
            this.Name = string.Empty;
            this.Unit = string.Empty;
            this.Address = 0x00;
            this.Multiply = 0.1;
            this.FontMeasure = 0.0;
        }
    }
}
