using System;

namespace XControls
{
    /// <summary>
    /// Item of a board controlling eight units: four readings as in ControllerItem, and per unit
    /// (index 0 to 7 for units 1 to 8) the defrost, run and warning states and the temperature
    /// text. The protocol writes the arrays and then calls ModelUpdate so bound views refresh.
    /// The tile raises OnRunClickEvnet / OnDefrostClickEvnet with a
    /// CyvitixMultiControllerItemClickArgs naming the unit clicked.
    /// </summary>
    public class CyvitixMultiControllerItem : ControllerItem
    {
        public const int UNIT_COUNT = 8;

        /// <summary>The controller the item shows; handed on in the click arguments.</summary>
        public Common.Controller controller;

        public event Action<object, object> OnRunClickEvnet;
        public event Action<object, object> OnDefrostClickEvnet;

        public bool[] Defrost { get; private set; }
        public bool[] Run { get; private set; }
        public bool[] Warning { get; private set; }
        public string[] Temp { get; private set; }

        public CyvitixMultiControllerItem(UInt16 converter_id, byte controller_id, string controllerName,
            string value1Name, string value1Current,
            string value2Name, string value2Current,
            string value3Name, string value3Current,
            string value4Name, string value4Current,
            int nShowValueCount,
            bool bWarning, bool bConnected, bool bRunning)
            : base(converter_id, controller_id, controllerName, value1Name, value1Current,
                  value2Name, value2Current, value3Name, value3Current, value4Name, value4Current,
                  nShowValueCount, bWarning, bConnected, bRunning)
        {
            Defrost = new bool[UNIT_COUNT];
            Run = new bool[UNIT_COUNT];
            Warning = new bool[UNIT_COUNT];
            Temp = new string[UNIT_COUNT];
            for (int i = 0; i < UNIT_COUNT; i++)
                Temp[i] = string.Empty;
        }

        /// <summary>
        /// Announces that the per-unit arrays were rewritten.
        /// </summary>
        public void ModelUpdate()
        {
            OnPropertyChanged("Defrost");
            OnPropertyChanged("Run");
            OnPropertyChanged("Warning");
            OnPropertyChanged("Temp");
        }

        /// <summary>
        /// Called by the tile when the run button of a unit (1 to 8) is clicked.
        /// </summary>
        public void RunClick(UInt16 unitnum)
        {
            if (OnRunClickEvnet != null)
                OnRunClickEvnet(new CyvitixMultiControllerItemClickArgs(controller, unitnum), EventArgs.Empty);
        }

        /// <summary>
        /// Called by the tile when the defrost button of a unit (1 to 8) is clicked.
        /// </summary>
        public void DefrostClick(UInt16 unitnum)
        {
            if (OnDefrostClickEvnet != null)
                OnDefrostClickEvnet(new CyvitixMultiControllerItemClickArgs(controller, unitnum), EventArgs.Empty);
        }

        /// <summary>
        /// Clears the readings and the per-unit temperatures; the unit states are shown off.
        /// </summary>
        public override void InitDataForNoReply()
        {
            base.InitDataForNoReply();
            for (int i = 0; i < UNIT_COUNT; i++)
            {
                Defrost[i] = false;
                Run[i] = false;
                Warning[i] = false;
                Temp[i] = string.Empty;
            }
            ModelUpdate();
        }
    }

    /// <summary>
    /// Which unit of which controller a CyvitixMultiControllerItem click is for.
    /// </summary>
    public class CyvitixMultiControllerItemClickArgs : EventArgs
    {
        public Common.Controller controller;
        public UInt16 unitnum;

        public CyvitixMultiControllerItemClickArgs(Common.Controller controller, UInt16 unitnum)
        {
            this.controller = controller;
            this.unitnum = unitnum;
        }
    }
}
