// Stand-in for the chart renderer (see XmlnsDefinitions.cs). The callers' `using` lines name these
// namespaces as well; nothing of this stand-in lives in them, so each holds only an internal marker,
// which lets those `using` lines resolve while supplying no type.
namespace Microsoft.Research.DynamicDataDisplay.Common.Auxiliary { internal static class NamespaceMarker { } }
namespace Microsoft.Research.DynamicDataDisplay.Common.Palettes { internal static class NamespaceMarker { } }
namespace Microsoft.Research.DynamicDataDisplay.Filters { internal static class NamespaceMarker { } }
namespace Microsoft.Research.DynamicDataDisplay.Navigation { internal static class NamespaceMarker { } }
namespace Microsoft.Research.DynamicDataDisplay.PointMarkers { internal static class NamespaceMarker { } }
namespace Microsoft.Research.DynamicDataDisplay.ViewportRestrictions { internal static class NamespaceMarker { } }
namespace Microsoft.Research.DynamicDataDisplay.Charts.Axes { internal static class NamespaceMarker { } }
namespace Microsoft.Research.DynamicDataDisplay.Charts.Maps { internal static class NamespaceMarker { } }
namespace Microsoft.Research.DynamicDataDisplay.Charts.Navigation { internal static class NamespaceMarker { } }
namespace Microsoft.Research.DynamicDataDisplay.Charts.Shapes { internal static class NamespaceMarker { } }
// The same library under its shorter namespace names, as some callers spell them.
namespace DynamicDataDisplay.Charts { internal static class NamespaceMarker { } }
namespace DynamicDataDisplay.Common.Auxiliary { internal static class NamespaceMarker { } }
namespace DynamicDataDisplay.DataSources { internal static class NamespaceMarker { } }
namespace DynamicDataDisplay.Markers.DataSources { internal static class NamespaceMarker { } }
namespace DynamicDataDisplay.PointMarkers { internal static class NamespaceMarker { } }
