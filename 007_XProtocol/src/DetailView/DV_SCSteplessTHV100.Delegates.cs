/*
 * Declares private delegate types for this part of the detail view, each fixing a method signature
 * the class can bind and invoke.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using XProtocol;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCSteplessTHV100.xaml 的交互逻辑
    /// </summary>
    public partial class DV_SCSteplessTHV100 : BaseDetailView, IComponentConnector
    {
        /// <summary>
        /// Takes a border and a flag for HVAC state.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void ShowKeyValueDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Passes nine double values and one byte in one call.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, byte nShowGraph);
    }
}
