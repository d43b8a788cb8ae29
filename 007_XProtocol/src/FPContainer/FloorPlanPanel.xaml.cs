/*
 * Defines the abstract base for floor-plan panels, which show a titled controller view with up to
 * 16 output states, 4 system states and a table of named readings keyed by a ushort address.
 * Subclasses draw the view and implement the abstract state and layout methods, while this class
 * keeps the shared data and raises change notifications. The constructor points the panel's
 * DataContext at itself, so bindings in the panel's markup can read Title, Status and the readings
 * directly. Callers register readings with AddValue, then push new text through UpdateValue and
 * the other setters, and Clear resets everything to the "-" placeholder.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel;
using Common;
using System.Windows.Threading;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// Notifies through INotifyPropertyChanged, so Title and Status raise change events only when
    /// the stored value actually differs.
    /// </summary>
    public abstract class FloorPlanPanel : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Signature for OnAlign, which passes the panel itself as the first argument rather than a
        /// plain object sender.
        /// </summary>
        public delegate void AlignEventHandler(FloorPlanPanel panel, PanelAlignEventArgs e);

        // 標題文字
        private string _Title;
        #region property : Title
        public string Title
        {
            get { return _Title; }
            set
            {
                // Skipping equal assignments avoids raising PropertyChanged, and so avoids
                // re-rendering bindings, when the same title is set again.
                if (_Title != value)
                {
                    _Title = value;
                    OnPropertyChanged("Title");
                }
            }
        }
        #endregion property : Title


        // 狀態: 0 ~ 00:power off, 01:power ON 02: invalid
        public enum PanelStatus
        {
            STOPPED = 0,
            RUNNING = 1,
            WARNING = 2
        }

        /// <summary>
        /// Stored as a raw byte rather than as PanelStatus, so any value can be held, including the
        /// 99 set by the constructor.
        /// </summary>
        private byte _Status;
        #region property : Status
        public byte Status
        {
            get { return _Status; }
            set
            {
                if (_Status != value)
                {
                    _Status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        #endregion ////

        /// <summary>
        /// Abstract members every concrete panel must supply; Clear calls SetOutputState for
        /// indexes 1 to 16 and SetSystemState for 1 to 4, so implementations must accept those full
        /// ranges.
        /// </summary>
        public abstract void InitUI();
        public abstract double GetRootWidth();
        public abstract double GetRootHeight();
        // index : 1 ~ 4
        public abstract void SetSystemItem(int index, string name);
        public abstract void SetSystemState(int index, bool bOn);
        public abstract bool GetSystemState(int index);
        public abstract void SetOutputItem(int index, string name);
        /// <summary>
        /// Implemented by subclasses; this class never calls it itself.
        /// </summary>
        public abstract void LayoutUpdate();
        // index: 1 ~ 16
        public abstract void SetOutputState(int index, bool bOn);
        public abstract bool GetOutputState(int index);
        /// <summary>
        /// These origin values are plain auto-properties with no change notification, so bindings
        /// will not see later assignments.
        /// </summary>
        public double OriginLeft { get; set; }  // 用於改變共同資料的origin
        public double OriginTop { get; set; } // 用於改變共同資料的origin
        /// <summary>
        /// These events are raised only through the protected CallOn helpers below, which
        /// subclasses invoke from their own input handlers.
        /// </summary>
        public event EventHandler OnDelete;
        public event EventHandler OnSetSizeLikeThis;
        public event AlignEventHandler OnAlign;
        public event EventHandler OnDoubleClick;

        /// <summary>
        /// Each helper checks for subscribers first, because invoking an event with no handlers
        /// would throw a NullReferenceException.
        /// </summary>
        protected void CallOnDelete(Object sender, EventArgs e)
        {
            if (OnDelete != null)
                OnDelete(sender, e);
        }

        protected void CallOnSetSizeLikeThis(Object sender, EventArgs e)
        {
            if (OnSetSizeLikeThis != null)
                OnSetSizeLikeThis(sender, e);
        }

        protected void CallOnAlign(FloorPlanPanel panel, PanelAlignEventArgs e)
        {
            if (OnAlign != null)
                OnAlign(panel, e);
        }

        protected void CallOnDoubleClick(Object sender, EventArgs e)
        {
            if (OnDoubleClick != null)
                OnDoubleClick(sender, e);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate into a local means an unsubscribe on another thread between the
        /// null check and the call cannot leave a null delegate to invoke.
        /// </summary>
        protected void OnPropertyChanged(string info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// X座標
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Y座標
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// 轉換器ID
        /// </summary>
        public ushort ConverterID { get; set; }

        /// <summary>
        /// 控制器本體ID
        /// </summary>
        public byte ControllerID { get; set; }

        /// <summary>
        /// 控制器面板key，用來算Address的 parameter
        /// </summary>
        public string PanelKey { get; set; }

        /// <summary>
        /// One reading shown on the panel; every setter raises PropertyChanged even when the new
        /// value equals the old one, unlike Title and Status.
        /// </summary>
        public class TrendItem : INotifyPropertyChanged
        {
            #region property: Name
            private string _name;
            public string Name
            {
                get { return _name; }
                set
                {
                    // No equality check here, so assigning "-" to an item that already shows "-"
                    // still notifies bound views.
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
            #endregion property: Name


            #region property: Value
            private string _value;
            public string Value
            {
                get { return _value; }
                set
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
            #endregion property: Value


            #region property: Unit
            private string _unit;
            public string Unit
            {
                get { return _unit; }
                set
                {
                    _unit = value;
                    OnPropertyChanged("Unit");
                }
            }
            #endregion property: Unit


            #region property: Enabled
            private bool _enabled;
            public bool Enabled
            {
                get { return _enabled; }
                set
                {
                    _enabled = value;
                    OnPropertyChanged("Enabled");
                }
            }
            #endregion property: Enabled


            #region property: FontMeasure
            private double _fontMeasure;
            public double FontMeasure
            {
                get { return _fontMeasure; }
                set
                {
                    _fontMeasure = value;
                    OnPropertyChanged("FontMeasure");
                }
            }
            #endregion property: FontMeasure


            #region event/call back func: PropertyChanged
            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(string info)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(info));
                }
            }
            #endregion event/call back func: PropertyChanged
        }

        /// <summary>
        /// Maps each reading's address to its display item; keys are unique, so a second AddValue
        /// with the same address fails.
        /// </summary>
        protected Dictionary<ushort, TrendItem> ValueList = null;

        /// <summary>
        /// Language resources are merged before anything else, so Res2Str lookups work as soon as
        /// the panel exists.
        /// </summary>
        public FloorPlanPanel()
        {
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());

            _Title = string.Empty;
            // Written to the field to skip notification; because 99 differs from 0, the first
            // Clear still raises a Status change.
            this._Status = 99; // unknow

            // Binding to itself lets markup paths such as Title or Status resolve against this
            // panel without extra wiring.
            this.DataContext = this;

            ValueList = new Dictionary<ushort, TrendItem>();
        }

        /// <summary>
        /// Looks the key up in this control's own resource dictionary and its merged dictionaries,
        /// which include the language dictionary added in the constructor; a resource that is not a
        /// string makes the cast throw InvalidCastException.
        /// </summary>
        protected string Res2Str(string key)
        {
            return (string)this.Resources[key];
        }

        #region method func: Clear
        /// <summary>
        /// Clear All
        /// </summary>
        public void Clear()
        {
            // Fixed loop bounds match the documented index ranges: 16 outputs and 4 system items.
            for (int i = 1; i <= 16; i++)
                SetOutputState(i, false);
            for (int i = 1; i <= 4; i++)
                SetSystemState(i, false);

            // Only the displayed value is reset; names, units, enabled flags and font sizes stay,
            // so the panel still shows every registered reading with a "-" value.
            foreach (var pair in ValueList)
            {
                pair.Value.Value = "-";
            }

            // Resets to 0, the STOPPED value of PanelStatus; coming from 99 or 1 this raises a
            // Status change.
            Status = 0;
        }
        #endregion method func: Clear

        //
        // 數值定義: Address => ItemName, Value, Unit
        #region method func: AddValue
        public void AddValue(ushort address, string itemName, string valueUnit)
        {
            // Uses Dictionary.Add, so registering the same address twice throws ArgumentException;
            // new items start enabled, show "-" and use FloorPlanPanelItem.FONT_DEFAULT_MEASURE.
            ValueList.Add(address, new TrendItem { Name = itemName, Value = "-", Unit = valueUnit, Enabled = true, FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE });
        }
        #endregion method func: AddValue

        #region method func: AddValue
        /// <summary>
        /// Same as the overload above, but the caller chooses the font measure for this one
        /// reading.
        /// </summary>
        public void AddValue(ushort address, string itemName, string valueUnit, double fontMeasure)
        {
            ValueList.Add(address, new TrendItem { Name = itemName, Value = "-", Unit = valueUnit, Enabled = true, FontMeasure = fontMeasure });
        }
        #endregion method func: AddValue

        #region method func: UpdateValue
        /// <summary>
        /// Updatevalue
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        public void UpdateValue(ushort address, string value)
        {
            // Updates for addresses never registered through AddValue are silently ignored rather
            // than added.
            if (ValueList.ContainsKey(address))
            {
                ValueList[address].Value = value;
            }
        }
        #endregion method func: UpdateValue

        #region method func: SetValueEnable
        /// <summary>
        /// SetValueEnable
        /// </summary>
        /// <param name="address"></param>
        /// <param name="bEnable"></param>
        public void SetValueEnable(ushort address, bool bEnable)
        {
            // As with the other setters, an unknown address changes nothing.
            if (ValueList.ContainsKey(address))
            {
                ValueList[address].Enabled = bEnable;
            }
        }
        #endregion method func: SetValueEnable

        #region method func: UpdateValue
        /// <summary>
        /// Updatevalue
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <param name="itemName"></param>
        public void UpdateValue(ushort address, string value, string itemName)
        {
            // Sets value and name together; the item raises two separate PropertyChanged events,
            // first Value and then Name.
            if (ValueList.ContainsKey(address))
            {
                ValueList[address].Value = value;
                ValueList[address].Name = itemName;
            }
        }
        #endregion method func: UpdateValue

        #region method func: SetValueName
        /// <summary>
        /// SetValueName
        /// </summary>
        /// <param name="address"></param>
        /// <param name="itemName"></param>
        public void SetValueName(ushort address, string itemName)
        {
            if (ValueList.ContainsKey(address))
            {
                ValueList[address].Name = itemName;
            }
        }
        #endregion method func: SetValueName

        #region method func: SetupValueUnit
        /// <summary>
        /// SetupValueUnit
        /// </summary>
        /// <param name="address"></param>
        /// <param name="unit"></param>
        public void SetupValueUnit(ushort address, string unit)
        {
            if (ValueList.ContainsKey(address))
            {
                ValueList[address].Unit = unit;
            }
        }
        #endregion method func: SetupValueUnit

        /// <summary>
        /// Stores the name in one of sixteen protected fields for subclasses to read; an index
        /// outside 1 to 16, such as 0 or 17, matches no case and is ignored, and no change
        /// notification is raised.
        /// </summary>
        public void SetOutputName(int index, string name)
        {
            switch (index)
            {
                case 1:
                    _output1Name = name;
                    break;
                case 2:
                    _output2Name = name;
                    break;
                case 3:
                    _output3Name = name;
                    break;
                case 4:
                    _output4Name = name;
                    break;
                case 5:
                    _output5Name = name;
                    break;
                case 6:
                    _output6Name = name;
                    break;
                case 7:
                    _output7Name = name;
                    break;
                case 8:
                    _output8Name = name;
                    break;
                case 9:
                    _output9Name = name;
                    break;
                case 10:
                    _output10Name = name;
                    break;
                case 11:
                    _output11Name = name;
                    break;
                case 12:
                    _output12Name = name;
                    break;
                case 13:
                    _output13Name = name;
                    break;
                case 14:
                    _output14Name = name;
                    break;
                case 15:
                    _output15Name = name;
                    break;
                case 16:
                    _output16Name = name;
                    break;
            }
        }

        #region protected string value : _output1Name ~_output16Name
        /// <summary>
        /// Backing storage for SetOutputName; each field stays null until its index is set.
        /// </summary>
        protected string _output1Name;
        protected string _output2Name;
        protected string _output3Name;
        protected string _output4Name;
        protected string _output5Name;
        protected string _output6Name;
        protected string _output7Name;
        protected string _output8Name;
        protected string _output9Name;
        protected string _output10Name;
        protected string _output11Name;
        protected string _output12Name;
        protected string _output13Name;
        protected string _output14Name;
        protected string _output15Name;
        protected string _output16Name;
        #endregion ////
    }
}
