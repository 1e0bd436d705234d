using System;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;

namespace Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes
{
    /// <summary>
    ///     Lists a wizard in a main-menu group's wizard menu: its name and help resource keys and its place in the group.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class WizardRootAttribute : Attribute
    {
        public WizardRootAttribute(string nameKey, string descriptionKey, WizardGroup group, int order)
        {
            NameKey = nameKey;
            DescriptionKey = descriptionKey;
            Group = group;
            Order = order;
        }

        public string NameKey { get; private set; }

        public string DescriptionKey { get; private set; }

        public WizardGroup Group { get; private set; }

        public int Order { get; private set; }
    }
}
