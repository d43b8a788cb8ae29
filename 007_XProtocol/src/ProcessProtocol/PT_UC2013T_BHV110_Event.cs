/*
 * Builds the readable log line for a setting change, choosing the wording from the register
 * address that was written and the new value.
 */
using System.Drawing.Design;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;

namespace XProtocol.ProcessProtocol
{
    public partial class PT_UC2013T_BHV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Addresses in the first group print the raw value with its unit; for example, value 5 and
        /// unit ℃ give "name {changed} : 5℃", where {changed} is the resource text. The other
        /// groups map special values to words. An address not listed, or address 213 with a value
        /// other than 0 or 1, returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strMsg = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 206:
                case 207:
                case 208:
                case 209:
                case 210:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 222:
                case 231:
                case 232:
                case 233:
                case 234:
                case 235:
                case 236:
                case 237:
                case 238:
                case 242:
                case 243:
                    strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:
                case 211:
                case 212:
                    // For these three addresses a zero value is shown as the unused text instead
                    // of a number.
                    if (value == 0)
                        strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 213:
                    // Only 0 and 1 have fixed texts here; any other value leaves strMsg empty.
                    if (value == 0)
                        strMsg = "제상방식 변경 : 자연";
                    else if (value == 1)
                        strMsg = "제상방식 변경 : 핫가스";
                    break;
                case 214:
                    // Zero selects the manual text and any other value the auto text; this case
                    // uses a fixed change word instead of the resource text.
                    strMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 215:
                    // Zero is shown as LP, and any other value as a number with its unit.
                    if (value == 0)
                        strMsg = string.Format("{0} 변경 : LP", itemName);
                    else
                        strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 240:
                case 241:
                    // Any nonzero value counts as used.
                    if (value == 0)
                        strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return strMsg;
        }
    }
}
