/*
 * Extends the six-reading item with a seventh and an eighth reading, each with a name, a current
 * text and a show flag. The constructor hands readings 1 to 6 and the show count to the base and
 * keeps 7 and 8 here. Every setter notifies under its own property name, and the no-reply reset
 * clears the current texts of 7 and 8 after the base clears its own.
 */
using System;

namespace XControls
{
    /// <summary>
    /// Item of an eight-sensor board: readings 1 to 6 as in ControllerItemSizeUp, plus readings 7
    /// and 8.
    /// </summary>
    public class MC8PTControllerItem : ControllerItemSizeUp
    {
        /// <summary>
        /// The name and current text for readings 7 and 8 are set from the constructor and later
        /// through the properties.
        /// </summary>
        private string _value7Name, _value7Current, _value8Name, _value8Current;
        /// <summary>
        /// The constructor never sets these, so readings 7 and 8 stay hidden until the caller sets
        /// IsShowValue7 or IsShowValue8.
        /// </summary>
        private bool _bShowValue7, _bShowValue8;

        /// <summary>
        /// nShowValueCount goes to the base; the show flags of readings 5 to 8 start false and are
        /// set by the caller.
        /// </summary>
        public MC8PTControllerItem(UInt16 converter_id, byte controller_id, string controllerName,
            string value1Name, string value1Current,
            string value2Name, string value2Current,
            string value3Name, string value3Current,
            string value4Name, string value4Current,
            int nShowValueCount,
            string value5Name, string value5Current,
            string value6Name, string value6Current,
            string value7Name, string value7Current,
            string value8Name, string value8Current,
            bool bWarning, bool bConnected, bool bRunning)
            : base(converter_id, controller_id, controllerName, value1Name, value1Current,
                  value2Name, value2Current, value3Name, value3Current, value4Name, value4Current,
                  nShowValueCount, value5Name, value5Current, value6Name, value6Current,
                  bWarning, bConnected, bRunning)
        {
            // Null arguments are stored as null, because these fields have no initialisers.
            _value7Name = value7Name;
            _value7Current = value7Current;
            _value8Name = value8Name;
            _value8Current = value8Current;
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

        public string Value8Name
        {
            get { return _value8Name; }
            set { _value8Name = value; OnPropertyChanged("Value8Name"); }
        }

        public string Value8Current
        {
            get { return _value8Current; }
            set { _value8Current = value; OnPropertyChanged("Value8Current"); }
        }

        public bool IsShowValue7
        {
            get { return _bShowValue7; }
            set { _bShowValue7 = value; OnPropertyChanged("IsShowValue7"); }
        }

        public bool IsShowValue8
        {
            get { return _bShowValue8; }
            set { _bShowValue8 = value; OnPropertyChanged("IsShowValue8"); }
        }

        /// <summary>
        /// Clears the current readings, 1 to 8, and keeps names and show flags.
        /// </summary>
        public override void InitDataForNoReply()
        {
            // The base reset comes first. Here only the two current texts become empty, and the
            // names and show flags are left as they were.
            base.InitDataForNoReply();
            Value7Current = string.Empty;
            Value8Current = string.Empty;
        }
    }
}
