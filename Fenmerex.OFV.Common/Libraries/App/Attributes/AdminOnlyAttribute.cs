using System;

namespace Fenmerex.OFV.Common.Libraries.App.Attributes
{
    /// <summary>
    ///     Marks a root wizard that only an administrator may start.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class AdminOnlyAttribute : Attribute
    {
    }
}
