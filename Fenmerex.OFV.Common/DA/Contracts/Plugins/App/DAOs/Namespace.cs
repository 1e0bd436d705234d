// Imported by the wizard definitions without using a type of it.
namespace Fenmerex.OFV.DA.Contracts.Plugins.App.DAOs { internal static class NamespaceMarker { } }
