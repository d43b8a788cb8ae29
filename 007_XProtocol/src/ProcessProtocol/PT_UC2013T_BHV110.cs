using System.Windows.Controls;
using System.Windows;
using System.Drawing.Drawing2D;
using XControls;
using Common;
using XProtocol;
using Util;

using OfficeOpenXml;


using OfficeOpenXml.Drawing.Chart;
using Facilities;

namespace XProtocol.ProcessProtocol
{
    public partial class PT_UC2013T_BHV110 : BaseProcessProtocolData, IProcessProtocolData
    {

    }
}
