/*
 * Declares, in one part of the partial DV_ESSHP10 detail view, a private delegate type that takes
 * thirteen double values and an integer nUseSensor argument, suited to passing a full set of
 * realtime graph readings in one queued call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Util;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHP10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHP10 : BaseDetailView
    {

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, double value11, double value12, double value13, int nUseSensor);
    }
}
