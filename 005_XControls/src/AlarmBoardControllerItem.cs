/*
 * Holds the on/off state of fifteen alarms for one controller, extending ControllerItem with one
 * flag per alarm. Each flag is exposed through a property whose setter stores the value and then
 * calls the base OnPropertyChanged with that property's name, so bound views refresh. The
 * constructors either set every flag to false or copy another item's flags, writing the fields
 * directly. InitDataForNoReply instead clears the flags through the setters after the base reset,
 * so every clear is announced.
 */
using System.Runtime.CompilerServices;

namespace XControls
{
    public class AlarmBoardControllerItem : ControllerItem
    {
        /// <summary>
        /// Backing fields for alarms 1 to 15; outside the constructors they are read and written
        /// only through the matching IsAlarmNOn properties.
        /// </summary>
        private bool _bAlarm1On;   
        private bool _bAlarm2On;
        private bool _bAlarm3On;
        private bool _bAlarm4On;
        private bool _bAlarm5On;
        private bool _bAlarm6On;
        private bool _bAlarm7On;
        private bool _bAlarm8On;
        private bool _bAlarm9On;
        private bool _bAlarm10On;
        private bool _bAlarm11On;
        private bool _bAlarm12On;
        private bool _bAlarm13On;
        private bool _bAlarm14On;
        private bool _bAlarm15On;
        /// <summary>
        /// The base parameterless constructor runs implicitly; the explicit false assignments
        /// repeat the default value of bool, so the item starts with every alarm off.
        /// </summary>
        public AlarmBoardControllerItem()
        {
            _bAlarm1On = false;
            _bAlarm2On = false;
            _bAlarm3On = false;
            _bAlarm4On = false;
            _bAlarm5On = false;
            _bAlarm6On = false;
            _bAlarm7On = false;
            _bAlarm8On = false;
            _bAlarm9On = false;
            _bAlarm10On = false;
            _bAlarm11On = false;
            _bAlarm12On = false;
            _bAlarm13On = false;
            _bAlarm14On = false;
            _bAlarm15On = false;
        }

        /// <summary>
        /// Passes the identifiers, name and connection flag to the base and fills the remaining
        /// base arguments with empty strings, zero and false; all alarms start off.
        /// </summary>
        public AlarmBoardControllerItem(ushort converter_id, byte controller_id, string controllerName, bool bConnected)
            : base(converter_id, controller_id, controllerName, "","","","","","","","",0,false,bConnected,false)
        {
            _bAlarm1On = false;
            _bAlarm2On = false;
            _bAlarm3On = false;
            _bAlarm4On = false;
            _bAlarm5On = false;
            _bAlarm6On = false;
            _bAlarm7On = false;
            _bAlarm8On = false;
            _bAlarm9On = false;
            _bAlarm10On = false;
            _bAlarm11On = false;
            _bAlarm12On = false;
            _bAlarm13On = false;
            _bAlarm14On = false;
            _bAlarm15On = false;
        }

        /// <summary>
        /// Copy constructor: the base copies the shared controller data, then each flag is read
        /// through the source's getter and stored straight into the field, so the new item raises
        /// no change notification.
        /// </summary>
        public AlarmBoardControllerItem(AlarmBoardControllerItem item)
            : base(item)
        {
            _bAlarm1On = item.IsAlarm1On;
            _bAlarm2On = item.IsAlarm2On;
            _bAlarm3On = item.IsAlarm3On;
            _bAlarm4On = item.IsAlarm4On;
            _bAlarm5On = item.IsAlarm5On;
            _bAlarm6On = item.IsAlarm6On;
            _bAlarm7On = item.IsAlarm7On;
            _bAlarm8On = item.IsAlarm8On;
            _bAlarm9On = item.IsAlarm9On;
            _bAlarm10On = item.IsAlarm10On;
            _bAlarm11On = item.IsAlarm11On;
            _bAlarm12On = item.IsAlarm12On;
            _bAlarm13On = item.IsAlarm13On;
            _bAlarm14On = item.IsAlarm14On;
            _bAlarm15On = item.IsAlarm15On;
        }

        public bool IsAlarm1On
        {
            get { return _bAlarm1On; }
            // The setter notifies even when the value is unchanged, and the string passed must
            // stay equal to the property name or bindings to IsAlarm1On will not refresh;
            // properties 2 to 15 follow the same pattern.
            set { _bAlarm1On = value;
            this.OnPropertyChanged("IsAlarm1On");
            }
        }

        public bool IsAlarm2On
        {
            get { return _bAlarm2On; }
            set { _bAlarm2On = value;
            this.OnPropertyChanged("IsAlarm2On");
            }
        }

        public bool IsAlarm3On
        {
            get { return _bAlarm3On; }
            set { _bAlarm3On = value;
            this.OnPropertyChanged("IsAlarm3On");
            }
        }

        public bool IsAlarm4On
        {
            get { return _bAlarm4On; }
            set { _bAlarm4On = value;
            this.OnPropertyChanged("IsAlarm4On");
            }
        }

        public bool IsAlarm5On
        {
            get { return _bAlarm5On; }
            set { _bAlarm5On = value;
            this.OnPropertyChanged("IsAlarm5On");
            }
        }

        public bool IsAlarm6On
        {
            get { return _bAlarm6On; }
            set { _bAlarm6On = value;
            this.OnPropertyChanged("IsAlarm6On");
            }
        }

        public bool IsAlarm7On
        {
            get { return _bAlarm7On; }
            set { _bAlarm7On = value;
            this.OnPropertyChanged("IsAlarm7On");
            }
        }

        public bool IsAlarm8On
        {
            get { return _bAlarm8On; }
            set { _bAlarm8On = value;
            this.OnPropertyChanged("IsAlarm8On");
            }
        }

        public bool IsAlarm9On
        {
            get { return _bAlarm9On; }
            set { _bAlarm9On = value;
            this.OnPropertyChanged("IsAlarm9On");
            }
        }

        public bool IsAlarm10On
        {
            get { return _bAlarm10On; }
            set { _bAlarm10On = value;
            this.OnPropertyChanged("IsAlarm10On");
            }
        }

        public bool IsAlarm11On
        {
            get { return _bAlarm11On; }
            set { _bAlarm11On = value;
            this.OnPropertyChanged("IsAlarm11On");
            }
        }

        public bool IsAlarm12On
        {
            get { return _bAlarm12On; }
            set { _bAlarm12On = value;
            this.OnPropertyChanged("IsAlarm12On");
            }
        }

        public bool IsAlarm13On
        {
            get { return _bAlarm13On; }
            set { _bAlarm13On = value;
            this.OnPropertyChanged("IsAlarm13On");
            }
        }

        public bool IsAlarm14On
        {
            get { return _bAlarm14On; }
            set { _bAlarm14On = value;
            this.OnPropertyChanged("IsAlarm14On");
            }
        }

        /// <summary>
        /// Last of the fifteen flags; adding another alarm needs a field, a property, and matching
        /// lines in all three constructors and in InitDataForNoReply.
        /// </summary>
        public bool IsAlarm15On
        {
            get { return _bAlarm15On; }
            set { _bAlarm15On = value;
            this.OnPropertyChanged("IsAlarm15On");
            }
        }

        /// <summary>
        /// The base reset runs first, then every alarm is switched off through its setter, so
        /// fifteen property-change notifications fire even for alarms that were already off.
        /// </summary>
        public override void InitDataForNoReply()
        {
            base.InitDataForNoReply();
            this.IsAlarm1On = false;
            this.IsAlarm2On = false;
            this.IsAlarm3On = false;
            this.IsAlarm4On = false;
            this.IsAlarm5On = false;
            this.IsAlarm6On = false;
            this.IsAlarm7On = false;
            this.IsAlarm8On = false;
            this.IsAlarm9On = false;
            this.IsAlarm10On = false;
            this.IsAlarm11On = false;
            this.IsAlarm12On = false;
            this.IsAlarm13On = false;
            this.IsAlarm14On = false;
            this.IsAlarm15On = false;
        }
    }
}
