/*
 * Builds a date-and-rate data source for the realtime graph, and shows a contact point as N.C. or
 * N.O. from one masked bit of a byte array.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_HVACCO2VentCtrl_DDC470_V150.xaml
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V150 : BaseDetailView
    {
        #region Signal Realtime Graph Methods
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> src = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through dateAxis so each Date lines up with that axis's scale.
            src.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            src.SetYMapping(ci => ci.Rate);
            return src;
        }
        #endregion
        #region TS Methods
        private void SetContactPoint(byte[] src, int index, byte mask, TextBlock txt)
        {
            // Any masked bit set means N.C.: byte 0x05 with mask 0x04 gives 4, so N.C. The index
            // must lie within src.
            if ((src[index] & mask) > 0)
                UpdateTextBlock(txt, "N.C.");
            else
                UpdateTextBlock(txt, "N.O.");
        }
        #endregion
    }
    
}
