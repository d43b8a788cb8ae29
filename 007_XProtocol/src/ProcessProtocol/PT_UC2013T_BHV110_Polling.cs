/*
 * Reports no polling work: a count of -1, a null request for any id and index, and false from
 * CheckRecvData for every packet.
 */
using Common;
using XProtocol;
using Util;

namespace XProtocol.ProcessProtocol
{
    public partial class PT_UC2013T_BHV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
    }
}
