/*
 * Supports a detail view with three helpers that share the view's fields: a timer tick that blinks
 * two stop labels while their flags are set, a builder that turns a collection of graph items into
 * a chart data source, and a routine that shows a contact state from one bit of a byte array.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using XControls;
using XLanguage;
using Util;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts.Navigation;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView
    {
        #region Flicker timer
        /// <summary>
        /// Each tick flips visibility, so a blink cycle spans two ticks; Hidden keeps the label's
        /// layout space.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Forcing Hidden here stops the label from staying visible mid-blink once the flag
                // clears.
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }
        #endregion

        #region RealtimeGraph method
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var dataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Dates go through the date axis's own conversion so the points line up with that
            // axis's scale.
            dataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            dataSource.SetYMapping(ci => ci.Rate);
            return dataSource;
        }

        private void SetContactPoint(byte[] src, int index, byte mask, TextBlock txt)
        {
            // Any set bit under the mask counts: src[index]=0x05 with mask 0x04 gives 4, so "N.C."
            // is shown; index must lie inside src.
            if ((src[index] & mask) > 0)
                UpdateTextBlock(txt, "N.C.");
            else
                UpdateTextBlock(txt, "N.O.");
        }
        #endregion
    }
}
