/*
 * Lists the five trend items by display name and maps each list position to its data address; the
 * two methods must keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace XProtocol.ProcessProtocol
{
    public partial class PT_UC2013T_BHV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add("실내온도");
            items.Add("실내습도");
            items.Add("브라인온도");
            items.Add("품온온도");
            items.Add(Res2Str("discharge_temper"));

            return items.Count();
        }

        /// <summary>
        /// Indexes 0-4 give 250, 251, 252, 257 and 258; any other index returns 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 65535;

            if (index == 0)
                addr = 250;
            if (index == 1)
                addr = 251;
            else if (index == 2)
                addr = 252;
            else if (index == 3)
                addr = 257;
            else if (index == 4)
                addr = 258;

            return addr;
        }
    }
}
