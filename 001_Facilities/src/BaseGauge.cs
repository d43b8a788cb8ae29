/*
 * Defines the common base the meter screens derive from: a display name, a key-to-description map
 * that subclasses fill, and empty virtual setters that callers can invoke by key on any gauge.
 */
using System.Collections.Generic;

namespace Facilities
{
    public class BaseGauge : System.Windows.Controls.UserControl
    {
        #region Member Variables
        private string gaugeUIName = string.Empty;
        private Dictionary<string, string> varDictionary = new Dictionary<string, string>();
        #endregion

        #region Properties
        public string GaugeUIName
        {
            get { return this.gaugeUIName; }
            set { this.gaugeUIName = value; }
        }

        /// <summary>
        /// The property has no setter, but the returned dictionary is mutable, and subclasses add
        /// their keys to it in their constructors.
        /// </summary>
        public Dictionary<string, string> VarDictionary
        {
            get { return this.varDictionary; }
        }
        #endregion

        #region Virtual Methods
        public virtual void SetLowerRange(string gaugeName, double value)
        {
        }

        public virtual void SetUpperRange(string gaugeName, double value)
        {
        }

        public virtual void SetRange(string gaugeName, double upperRange, double lowerRange)
        {
        }

        public virtual void SetValue(string gaugeName, double value)
        {
        }

        /// <summary>
        /// Neither shown gauge overrides SetUnit, so for them this call does nothing.
        /// </summary>
        public virtual void SetUnit(string gaugeName, string unit)
        {
        }
        #endregion
    }
}
