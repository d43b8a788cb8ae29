/*
 * Holds the layout items of one panel in three ordered lists that the floor-plan handlers walk, as
 * UpdateFPP_Trend reads each trend item's register and scales it by Multiply. The constructor
 * creates all three lists empty and the setters are private, so items are only appended through
 * the Add methods, which keep insertion order and never check for a repeated address.
 */
using System.Collections.Generic;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// The floor-plan layout of one panel key, read from
    /// protocol_xxx_fpp.xml. TSO stands for its three lists: Trend values shown as numbers, System
    /// state lamps and Output lamps, each tied to a register address (and a bit for the lamps).
    /// </summary>
    public class ProtocolTSO
    {
        private List<ProtocolTrendItem> _TrendList;

        public List<ProtocolTrendItem> TrendList
        {
            get { return _TrendList; }
            private set { _TrendList = value; }
        }

        private List<ProtocolSystemItem> _SystemList;

        public List<ProtocolSystemItem> SystemList
        {
            get { return _SystemList; }
            private set { _SystemList = value; }
        }

        private List<ProtocolOutputItem> _OutputList;

        public List<ProtocolOutputItem> OutputList
        {
            get { return _OutputList; }
            private set { _OutputList = value; }
        }

        /// <summary>
        /// Creating every list here lets handlers loop over them without null checks, even when a
        /// layout has no items of a kind.
        /// </summary>
        public ProtocolTSO()
        {
            this.TrendList = new List<ProtocolTrendItem>();
            this.SystemList = new List<ProtocolSystemItem>();
            this.OutputList = new List<ProtocolOutputItem>();
        }

        /// <summary>
        /// Leaves FontMeasure at its default, which the other overload sets. Multiply scales the
        /// raw register, so 0.1 turns a reading of 235 into 23.5.
        /// </summary>
        public void AddTrendItem(string name, ushort address, string unit, double multiply)
        {
            ProtocolTrendItem item = new ProtocolTrendItem();
            item.Name = name;
            item.Address = address;
            item.Unit = unit;
            item.Multiply = multiply;
            this.TrendList.Add(item);
        }

        public void AddTrendItem(string name, ushort address, string unit, double multiply, double fontMeasure)
        {
            ProtocolTrendItem item = new ProtocolTrendItem();
            item.Name = name;
            item.Address = address;
            item.Unit = unit;
            item.Multiply = multiply;
            item.FontMeasure = fontMeasure;
            this.TrendList.Add(item);
        }

        /// <summary>
        /// Bit picks the lamp's bit within the register at Address; system and output items stay in
        /// separate lists even when they share an address.
        /// </summary>
        public void AddSystemItem(string name, ushort address, int bit, int index)
        {
            ProtocolSystemItem item = new ProtocolSystemItem();
            item.Name = name;
            item.Address = address;
            item.Bit = bit;
            item.Index = index;
            this.SystemList.Add(item);
        }

        public void AddOutputItem(string name, ushort address, int bit, int index)
        {
            ProtocolOutputItem item = new ProtocolOutputItem();
            item.Name = name;
            item.Address = address;
            item.Bit = bit;
            item.Index = index;
            this.OutputList.Add(item);
        }
    }
}
