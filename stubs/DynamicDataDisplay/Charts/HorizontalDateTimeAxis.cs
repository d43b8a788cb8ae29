// Stand-in for the chart renderer (see XmlnsDefinitions.cs).
using System;
using System.Windows;

namespace Microsoft.Research.DynamicDataDisplay.Charts
{
    /// <summary>
    /// The time axis under the chart. Callers turn times into X values through ConvertToDouble so
    /// points line up on it; the stand-in draws no ticks.
    /// </summary>
    public class HorizontalDateTimeAxis : FrameworkElement, IPlotterElement
    {
        public HorizontalDateTimeAxis()
        {
            // Days as a fractional number: later times give larger values.
            ConvertToDouble = dateTime => dateTime.Ticks / (double)TimeSpan.TicksPerDay;
        }

        /// <summary>Turns a time into the X value of a point.</summary>
        public Func<DateTime, double> ConvertToDouble { get; set; }

        public ChartPlotter Plotter { get; private set; }

        public void OnPlotterAttached(ChartPlotter plotter)
        {
            Plotter = plotter;
        }

        public void OnPlotterDetaching(ChartPlotter plotter)
        {
            Plotter = null;
        }
    }
}
