/*
 * Declares private byte-sized enums for control mode and screw model, plus delegate types that
 * pair a grid row or UI element with a flag.
 */
using Common;
using System.Windows;
using System.Windows.Controls;
using Util;

namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer34cyclesMultiCyvitixV103 : BaseDetailView
    {
        private enum CONTROL_TYPE : byte
        {
            NONE = 0,
            PRESSURE = 1,
            TEMPERATURE = 2,
            /// <summary>
            /// Value 3 is the bitwise OR of PRESSURE and TEMPERATURE.
            /// </summary>
            TEMP_PRESS = 3,
        }

        private enum SCREW_MODEL : byte
        {
            NONE = 0,
            HS64 = 1,
            HS74 = 2,
        }
        private delegate void ShowGridDelegate(RowDefinition control, bool b);
        private delegate void ShowUIDelegate(UIElement el, bool b);
    }
}
