/*
 * Holds the description of one setting: its ushort address, name, min and max, unit, scale, value
 * type, and a table from integer values to text descriptions. The constructor stores each argument
 * as given, with no range or null check, and starts the table empty. AddReplacement then fills the
 * table one value at a time.
 */
using System;
using System.Collections.Generic;

namespace XProtocol.ProcessProtocol
{ 
    public class SettingItem { 
        private ushort address;
        public ushort Address
        {
            get { return this.address; }
            set { address = value; }
        }
        private string item_name;
        public string ItemName
        {
            get { return this.item_name; }
            set { item_name = value; }
        }
        private double min;
        public double Min
        {
            get { return min; }
            set { min = value; }
        }
        private double max;
        public double Max
        {
            get { return max; }
            set { max = value; }
        }
        private string unit;
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        private double scale;
        public double Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        /// <summary>
        /// Members take the default values 0 to 6 in declaration order, so U32 is 4 and S32 is 5.
        /// </summary>
        public enum DATE_TYPE
        {
            S8,
            U8,
            S16,
            U16,
            U32,
            S32,
            F32,
        }
        /// <summary>
        /// Keyed by the raw integer value, so each value has at most one description.
        /// </summary>
        private Dictionary<int, string> replacements;
        public Dictionary<int, string> Replacements
        {
            get { return this.replacements; }
            set { replacements = value; }
        }
        private DATE_TYPE data_type;
        public DATE_TYPE DataType
        {
            get { return this.data_type; }
            set { data_type = value; }
        }
        public SettingItem(ushort address, string item_name, double min, double max, string unit, double scale, DATE_TYPE data_type)
        {
            // Created here so AddReplacement can be called straight after construction.
            this.replacements = new Dictionary<int, string>(); 
            this.Address = address;
            this.ItemName = item_name;
            this.Min = min;
            this.Max = max;
            this.Unit = unit;
            this.Scale = scale;
            this.DataType = data_type;
        }
        /// <summary>
        /// 添加枚举类型的值和描述
        /// </summary>
        /// <param name="value">枚举类型的值</param>
        /// <param name="replacement">枚举值的描述</param>
        public void AddReplacement(int value, string replacement)
        {
            // Uses whichever dictionary Replacements holds at call time, so a dictionary assigned
            // through the setter receives the additions. Adding the same value twice throws and
            // keeps the first description.
            if (this.Replacements.ContainsKey(value))throw new Exception("The value has already been added.");  
            this.Replacements.Add(value, replacement);
        }

    }
}
