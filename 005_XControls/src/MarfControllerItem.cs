using System;

namespace XControls
{
    /// <summary>
    /// Item of six readings, laid out as ControllerItemSizeUp (readings 1 to 4 in the base, 5 and
    /// 6 added); the protocols that create it set the six show flags themselves.
    /// </summary>
    public class MarfControllerItem : ControllerItemSizeUp
    {
        public MarfControllerItem(UInt16 converter_id, byte controller_id, string controllerName,
            string value1Name, string value1Current,
            string value2Name, string value2Current,
            string value3Name, string value3Current,
            string value4Name, string value4Current,
            int nShowValueCount,
            string value5Name, string value5Current,
            string value6Name, string value6Current,
            bool bWarning, bool bConnected, bool bRunning)
            : base(converter_id, controller_id, controllerName, value1Name, value1Current,
                  value2Name, value2Current, value3Name, value3Current, value4Name, value4Current,
                  nShowValueCount, value5Name, value5Current, value6Name, value6Current,
                  bWarning, bConnected, bRunning)
        {
        }
    }
}
