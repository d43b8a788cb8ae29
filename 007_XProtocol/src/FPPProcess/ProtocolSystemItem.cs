/*
 * A plain record for a named system entry with a 16-bit address, a bit number and an index; it has
 * the same fields as the output item but is a separate type.
 */
namespace XProtocol.FPPProcess
{
    public class ProtocolSystemItem
    {
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private ushort _address;

        public ushort Address
        {
            get { return _address; }
            set { _address = value; }
        }

        private int _bit;

        public int Bit
        {
            get { return _bit; }
            set { _bit = value; }
        }

        /// <summary>
        /// Nothing here keeps Index unique across items.
        /// </summary>
        private int _Index;

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        /// <summary>
        /// These defaults leave Name non-null and zero the address, bit and index.
        /// </summary>
        public ProtocolSystemItem()
        {
            this.Name = string.Empty;
            this.Address = 0x00;
            this.Bit = 0x00;
            this.Index = 0;
        }
    }
}
