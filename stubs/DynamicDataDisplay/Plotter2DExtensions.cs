// Stand-in for the chart renderer (see XmlnsDefinitions.cs).
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace Microsoft.Research.DynamicDataDisplay
{
    public static class Plotter2DExtensions
    {
        /// <summary>Adds a line of the given colour and width drawn through the source's points.</summary>
        public static LineGraph AddLineGraph(this ChartPlotter plotter, IPointDataSource pointSource, Color color, double thickness, string description)
        {
            return plotter.AddLineGraph(pointSource, color, thickness, description);
        }
    }
}
