// Stand-in for the chart renderer the detail views draw with (no registry serves it); written from
// this program's own callers. It keeps the series it is given and draws each as a plain line.
using System.Windows.Markup;

// The XAML files name the chart types through this URI (prefixes d3, di, ms, dd, Research1).
[assembly: XmlnsDefinition("http://research.microsoft.com/DynamicDataDisplay/1.0", "Microsoft.Research.DynamicDataDisplay")]
[assembly: XmlnsDefinition("http://research.microsoft.com/DynamicDataDisplay/1.0", "Microsoft.Research.DynamicDataDisplay.Charts")]
[assembly: XmlnsDefinition("http://research.microsoft.com/DynamicDataDisplay/1.0", "Microsoft.Research.DynamicDataDisplay.DataSources")]
