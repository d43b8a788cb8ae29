// Stand-in for the chart renderer (see XmlnsDefinitions.cs).
using Microsoft.Research.DynamicDataDisplay.Charts;

namespace Microsoft.Research.DynamicDataDisplay
{
    /// <summary>
    /// The name of a line as the legend shows it. Callers keep their own key in Tag to find the
    /// line again from a legend button.
    /// </summary>
    public class Description
    {
        private NewLegendItem legendItem;

        public Description(string brief)
        {
            Brief = brief;
        }

        /// <summary>The text given to AddLineGraph.</summary>
        public string Brief { get; private set; }

        public object Tag { get; set; }

        /// <summary>The legend's entry for the line; it shows this description.</summary>
        public NewLegendItem LegendItem
        {
            get
            {
                if (legendItem == null)
                {
                    legendItem = new NewLegendItem { Content = this };
                }
                return legendItem;
            }
        }

        public override string ToString()
        {
            return Brief;
        }
    }
}
