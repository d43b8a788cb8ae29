// Stand-in for the chart renderer (see XmlnsDefinitions.cs).
using System;
using System.Collections.Generic;
using System.Windows;

namespace Microsoft.Research.DynamicDataDisplay.DataSources
{
    /// <summary>Points for a line, in data coordinates.</summary>
    public interface IPointDataSource
    {
        IEnumerable<Point> GetPoints();

        /// <summary>Raised when the underlying data changes, so the line is drawn again.</summary>
        event EventHandler DataChanged;
    }
}
