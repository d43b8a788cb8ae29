// Stand-in for the chart renderer (see XmlnsDefinitions.cs): the chart's header and axis titles.
using System.Windows.Controls;
using System.Windows.Media;

namespace Microsoft.Research.DynamicDataDisplay
{
    /// <summary>Text above the chart.</summary>
    public class Header : ContentControl, IPlotterElement
    {
        public Header()
        {
            HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        }

        public ChartPlotter Plotter { get; private set; }

        public void OnPlotterAttached(ChartPlotter plotter)
        {
            Plotter = plotter;
            plotter.HeaderPanel.Children.Add(this);
        }

        public void OnPlotterDetaching(ChartPlotter plotter)
        {
            plotter.HeaderPanel.Children.Remove(this);
            Plotter = null;
        }
    }

    /// <summary>Text left of the chart, turned upright.</summary>
    public class VerticalAxisTitle : ContentControl, IPlotterElement
    {
        public VerticalAxisTitle()
        {
            VerticalAlignment = System.Windows.VerticalAlignment.Center;
            LayoutTransform = new RotateTransform(-90);
        }

        public ChartPlotter Plotter { get; private set; }

        public void OnPlotterAttached(ChartPlotter plotter)
        {
            Plotter = plotter;
            plotter.LeftPanel.Children.Add(this);
        }

        public void OnPlotterDetaching(ChartPlotter plotter)
        {
            plotter.LeftPanel.Children.Remove(this);
            Plotter = null;
        }
    }

    /// <summary>Text below the chart.</summary>
    public class HorizontalAxisTitle : ContentControl, IPlotterElement
    {
        public HorizontalAxisTitle()
        {
            HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        }

        public ChartPlotter Plotter { get; private set; }

        public void OnPlotterAttached(ChartPlotter plotter)
        {
            Plotter = plotter;
            plotter.BottomPanel.Children.Add(this);
        }

        public void OnPlotterDetaching(ChartPlotter plotter)
        {
            plotter.BottomPanel.Children.Remove(this);
            Plotter = null;
        }
    }
}
