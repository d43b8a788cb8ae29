/*
 * Defines the EMULATOR symbol, which affects only this source file, and declares three private
 * delegate types whose signatures pair a WPF element with a bool or carry ten double values.
 */
#define EMULATOR
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using System.IO.Ports;
using System.Net.Sockets;
using HVACControlLibrary;
using Common;
using Facilities;
using XLanguage;
using XProtocol;
using Util;
using XControls;
using Microsoft.Win32;




using System.Windows.Controls.Primitives;

using System.Net.NetworkInformation;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_TORVALOR_HVACCO2License_DDC470_V110.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_TORVALOR_HVACCO2License_DDC470_V110 : BaseDetailView
	{
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Fixes exactly ten double parameters in positional order, so any method bound to this
        /// delegate must accept all ten.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5,
                                                        double value6, double value7, double value8, double value9, double value10);
    }
}
