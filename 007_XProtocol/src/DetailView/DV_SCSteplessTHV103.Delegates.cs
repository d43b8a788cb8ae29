/*
 * Declares private delegate signatures in this partial view class for setting a border's HVAC
 * state, showing or hiding a grid row, and passing graph values.
 */
namespace XProtocol.DetailView
{
    public partial class DV_SCSteplessTHV103 : DetailView.BaseDetailView, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Takes the Border to change and the HVAC state flag to apply.
        /// </summary>
        private delegate void SetHVACStateDelegate(System.Windows.Controls.Border bd, bool bHVACState);
        private delegate void ShowKeyValueDelegate(System.Windows.Controls.RowDefinition rdef, bool bShow);

        /// <summary>
        /// Passes nine double values and a byte flag together in one call.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, 
                                                                    double value7, double value8, double value9, byte nShowGraph);
    }
}
