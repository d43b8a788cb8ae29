/*
 * Adds a seventh reading and a border colour to the six values handled by ControllerItemSizeUp.
 * The constructor passes values 1 to 6 and the status flags to the base and stores value 7 itself.
 * The no-reply reset chains to the base reset and then blanks value 7 as well.
 */
using System;

namespace XControls
{
    /// <summary>
    /// Item with seven readings (1 to 6 as in ControllerItemSizeUp, plus 7) and the colour of the
    /// tile border.
    /// </summary>
    public class SolralinKimchiControllerItem : ControllerItemSizeUp
    {
        /// <summary>
        /// Held here because the base constructor only receives values 1 to 6.
        /// </summary>
        private string _value7Name, _value7Current;
        /// <summary>
        /// Not set by the constructor, so it starts false and value 7 stays hidden until
        /// IsShowValue7 is set. nShowValueCount goes only to the base and has no effect on this
        /// flag.
        /// </summary>
        private bool _bShowValue7;
        /// <summary>
        /// Stays null until IsBarderCollor is assigned.
        /// </summary>
        private string _borderColor;

        public SolralinKimchiControllerItem(UInt16 converter_id, byte controller_id, string controllerName,
            string value1Name, string value1Current,
            string value2Name, string value2Current,
            string value3Name, string value3Current,
            string value4Name, string value4Current,
            int nShowValueCount,
            string value5Name, string value5Current,
            string value6Name, string value6Current,
            string value7Name, string value7Current,
            bool bWarning, bool bConnected, bool bRunning)
            : base(converter_id, controller_id, controllerName, value1Name, value1Current,
                  value2Name, value2Current, value3Name, value3Current, value4Name, value4Current,
                  nShowValueCount, value5Name, value5Current, value6Name, value6Current,
                  bWarning, bConnected, bRunning)
        {
            // Assigned to the fields directly, so construction raises no change notification for
            // value 7.
            _value7Name = value7Name;
            _value7Current = value7Current;
        }

        public string Value7Name
        {
            get { return _value7Name; }
            set { _value7Name = value; OnPropertyChanged("Value7Name"); }
        }

        public string Value7Current
        {
            get { return _value7Current; }
            set { _value7Current = value; OnPropertyChanged("Value7Current"); }
        }

        public bool IsShowValue7
        {
            get { return _bShowValue7; }
            set { _bShowValue7 = value; OnPropertyChanged("IsShowValue7"); }
        }

        /// <summary>
        /// Border colour of the tile as text a brush converter reads, e.g. "#FF2A2A2A".
        /// </summary>
        public string IsBarderCollor
        {
            get { return _borderColor; }
            set { _borderColor = value; OnPropertyChanged("IsBarderCollor"); }
        }

        public override void InitDataForNoReply()
        {
            // The base reset runs first. Value 7 is then cleared through its property, so bound
            // views see it blank. Value7Name is kept.
            base.InitDataForNoReply();
            Value7Current = string.Empty;
        }
    }
}
