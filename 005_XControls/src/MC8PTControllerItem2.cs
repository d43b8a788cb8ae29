using System;

namespace XControls
{
    /// <summary>
    /// Item of an eight-sensor board, the same eight readings as MC8PTControllerItem under the
    /// name the later board versions create.
    /// </summary>
    public class MC8PTControllerItem2 : MC8PTControllerItem
    {
        public MC8PTControllerItem2(UInt16 converter_id, byte controller_id, string controllerName,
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
                  value7Name, value7Current, value8Name, value8Current,
                  bWarning, bConnected, bRunning)
        {
        }
    }
}
