// Stand-in for the chart renderer (see XmlnsDefinitions.cs): what a ChartPlotter holds in Children.
namespace Microsoft.Research.DynamicDataDisplay
{
    /// <summary>A part of a chart: a line, an axis, a title, the legend.</summary>
    public interface IPlotterElement
    {
        /// <summary>The plotter this element is in, or null.</summary>
        ChartPlotter Plotter { get; }

        void OnPlotterAttached(ChartPlotter plotter);

        void OnPlotterDetaching(ChartPlotter plotter);
    }

    public static class IPlotterElementExtensions
    {
        /// <summary>Puts the element into the plotter's Children.</summary>
        public static void AddToPlotter(this IPlotterElement element, ChartPlotter plotter)
        {
            plotter.Children.Add(element);
        }

        /// <summary>Takes the element out of the plotter it is in; nothing when it is in none.</summary>
        public static void RemoveFromPlotter(this IPlotterElement element)
        {
            if (element.Plotter != null)
            {
                element.Plotter.Children.Remove(element);
            }
        }
    }
}
