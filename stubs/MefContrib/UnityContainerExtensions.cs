// Stand-in for MefContrib.Integration.Unity (not served): RegisterCatalog makes a MEF catalog's exports resolvable through the Unity container.
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Linq;
using Microsoft.Practices.Unity;

namespace MefContrib.Integration.Unity
{
    public static class UnityContainerExtensions
    {
        /// <summary>
        ///     Registers every export of the catalog's parts under its contract type: named by the part's type, so that
        ///     all of them resolve together, and unnamed (the last part wins). A part is composed by MEF when it is
        ///     resolved (shared parts once), which calls its OnImportsSatisfied.
        /// </summary>
        /// <param name="replaceExisting">false keeps an unnamed registration the container already has for a contract.</param>
        public static IUnityContainer RegisterCatalog(this IUnityContainer container, ComposablePartCatalog catalog, bool replaceExisting = true)
        {
            var composition = new CompositionContainer(catalog);
            foreach (var part in catalog.Parts)
            {
                var partType = ReflectionModelServices.GetPartType(part).Value;
                var shared = !part.Metadata.ContainsKey(CompositionConstants.PartCreationPolicyMetadataName) ||
                             (CreationPolicy)part.Metadata[CompositionConstants.PartCreationPolicyMetadataName] != CreationPolicy.NonShared;
                Lazy<ComposablePart> sharedPart = null;
                Func<ComposablePart> compose = () =>
                {
                    var composed = part.CreatePart();
                    var batch = new CompositionBatch();
                    batch.AddPart(composed);
                    composition.Compose(batch);
                    return composed;
                };
                if (shared)
                {
                    sharedPart = new Lazy<ComposablePart>(compose);
                }

                foreach (var export in part.ExportDefinitions)
                {
                    var contractType = new[] { partType }.Concat(partType.GetInterfaces())
                        .FirstOrDefault(t => AttributedModelServices.GetContractName(t) == export.ContractName);
                    if (contractType == null)
                    {
                        continue;
                    }
                    var definition = export;
                    var factory = new InjectionFactory(c => (sharedPart != null ? sharedPart.Value : compose()).GetExportedValue(definition));
                    container.RegisterType(contractType, partType.FullName, factory);
                    if (replaceExisting || !container.IsRegistered(contractType))
                    {
                        container.RegisterType(contractType, new InjectionFactory(c => (sharedPart != null ? sharedPart.Value : compose()).GetExportedValue(definition)));
                    }
                }
            }
            return container;
        }
    }
}
