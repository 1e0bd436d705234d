// Imported by the DataViewer module's ActivityDayViewerCollection without using a type of them.
namespace Fenmerex.OFV.DA.Libraries.App.ORM { internal static class NamespaceMarker { } }
namespace Fenmerex.OFV.DA.Libraries.App.ORM.Common { internal static class NamespaceMarker { } }
