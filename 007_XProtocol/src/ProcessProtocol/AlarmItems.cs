/*
 * Defines one alarm entry (a bit index, an index and a name) and a collection that groups such
 * entries under a single ushort address. The collection stores entries in a dictionary keyed by
 * bit index, so each bit position within one address can hold at most one alarm.
 */
using System;
using System.Collections.Generic;

namespace XProtocol.ProcessProtocol
{
    public class AlarmItem
    {
        #region Proeprty

        private int m_Index;

        /// <summary>
        /// [0-35]
        /// </summary>
        /// <remarks>
        /// z-001       [0-7]
        /// z-002       [8-15](16)
        /// z-008       [16-23]
        /// z-009       [24-31](32)
        /// z-108       [32-35]
        /// </remarks>
        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        private int m_BitIndex;

        /// <summary>
        /// BitIndex[0-15]
        /// </summary>
        public int BitIndex
        {
            get { return m_BitIndex; }
            set { m_BitIndex = value; }
        }

        private String m_ItemName;

        public String ItemName
        {
            get { return m_ItemName; }
            set { m_ItemName = value; }
        }

        #endregion

        #region Method

        /// <summary>
        /// The parameters come bit index first and index second, matching the order AddItem takes
        /// and passes through.
        /// </summary>
        public AlarmItem(int bit_index, int index, String item_name)
        {
            Index = index;
            BitIndex = bit_index;
            ItemName = item_name;
        }
        #endregion
    }

    public class AlarmItems
    {
        #region Proeprty
        private ushort m_Address;

        public ushort Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }
        /// <summary>
        /// Keyed by bit index, not by Index, so two alarms with the same Index but different bits
        /// can coexist.
        /// </summary>
        private Dictionary<int, AlarmItem> m_Items;

        public Dictionary<int, AlarmItem> Items
        {
            get { return m_Items; }
            set { m_Items = value; }
        }
        #endregion

        #region Method
        public AlarmItems(ushort address)
        {
            Address = address;

            // The dictionary starts empty, so AddItem can check keys on the very first call.
            Items = new Dictionary<int, AlarmItem>();
        }

        // formats      (bit index: index - name)
        // 8: 1 (17) Z.002 空调侧供水总管电动蝶阀（1#空调三）报警
        public void AddItem(int bit_index, int index, String item_name)
        {
            // A repeated bit index throws instead of overwriting. For example, AddItem(8, 1, ...)
            // followed by AddItem(8, 5, ...) throws on the second call even though the Index
            // values differ.
            if (Items.ContainsKey(bit_index))
                throw new Exception("The index has already been added.");

            Items.Add(bit_index, new AlarmItem(bit_index, index, item_name));
        }
        #endregion
    }
}
