/*
 * Declares the partial detail view class DV_SCCoolerBitzer4cyclesMultiV133 on top of
 * BaseDetailView and adds one private string field, di1AlarmName, which holds null until something
 * assigns it.
 */
using DynamicDataDisplay;
using DynamicDataDisplay.DataSources;
using Facilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using XLanguage;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzer4cyclesMultiV133.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzer4cyclesMultiV133 : BaseDetailView
    {
        string di1AlarmName;


        
    }
}
