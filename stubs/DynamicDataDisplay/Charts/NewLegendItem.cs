// Stand-in for the chart renderer (see XmlnsDefinitions.cs).
using System.Windows.Controls;

namespace Microsoft.Research.DynamicDataDisplay.Charts
{
    /// <summary>One entry of the legend; its Content is the line's Description.</summary>
    public class NewLegendItem : ContentControl
    {
    }
}
