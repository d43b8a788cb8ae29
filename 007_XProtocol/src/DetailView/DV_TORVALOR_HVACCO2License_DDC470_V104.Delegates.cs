/*
 * Declares private delegate types for this partial class: one takes a Border and a bool, one a
 * RowDefinition and a bool, and one takes ten double values.
 */
using HVACControlLibrary;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
        public partial class DV_TORVALOR_HVACCO2License_DDC470_V104 : BaseDetailView
        {
                private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
                private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
                /// <summary>
                /// It shares its name with the delegate in DV_DPC3HL_20160317, but each is nested
                /// in its own class, and this one takes ten values.
                /// </summary>
                private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5,
                        double value6, double value7, double value8, double value9, double value10);
        }
}
