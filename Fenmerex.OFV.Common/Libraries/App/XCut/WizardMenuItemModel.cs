using System;

namespace Fenmerex.OFV.Common.Libraries.App.XCut
{
    /// <summary>
    ///     One root wizard in a group's wizard menu: its translated name and help text and its definition type.
    /// </summary>
    public sealed class WizardMenuItemModel
    {
        public WizardMenuItemModel(string name, string description, Type type)
        {
            Name = name;
            Description = description;
            Type = type;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public Type Type { get; private set; }

        public bool Selected { get; set; }
    }
}
