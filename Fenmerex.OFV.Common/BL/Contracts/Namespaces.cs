// Namespaces the code imports without using a type of them; a namespace exists for the importing
// assemblies only with a type in it.
namespace Fenmerex.OFV.BL.Contracts.Plugins.App.Summary { internal static class NamespaceMarker { } }
