// Namespaces the code imports without using a type of them; a namespace exists for the importing
// assemblies only with a type in it.
namespace Fenmerex.OFV.Common.Libraries.App.XCut.Attributes { internal static class NamespaceMarker { } }
namespace Fenmerex.OFV.Common.Libraries.App.XCut.Resources { internal static class NamespaceMarker { } }
namespace Fenmerex.OFV.Common.Libraries.App.XCut.Base.ViewModelBase { internal static class NamespaceMarker { } }
namespace Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.Attached { internal static class NamespaceMarker { } }
namespace Fenmerex.OFV.Common.Libraries.App.Messages { internal static class NamespaceMarker { } }
