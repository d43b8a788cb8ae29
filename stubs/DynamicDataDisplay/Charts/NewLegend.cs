// Stand-in for the chart renderer (see XmlnsDefinitions.cs).
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Research.DynamicDataDisplay.Charts
{
    /// <summary>The list of the chart's lines, one entry (Description.LegendItem) for each.</summary>
    public class NewLegend : ItemsControl, IPlotterElement
    {
        public NewLegend()
        {
            HorizontalAlignment = HorizontalAlignment.Right;
            VerticalAlignment = VerticalAlignment.Top;
            Margin = new Thickness(4);
        }

        public ChartPlotter Plotter { get; private set; }

        public void OnPlotterAttached(ChartPlotter plotter)
        {
            Plotter = plotter;
            plotter.UseLegend(this);
        }

        public void OnPlotterDetaching(ChartPlotter plotter)
        {
            plotter.DropLegend(this);
            Plotter = null;
        }
    }
}
