/*
 * Orders DateTime values by delegating to DateTime.Compare, which compares tick counts and ignores
 * Kind.
 */
using System;
using System.Collections.Generic;

namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
    public class DateTimeComparer : IComparer<DateTime>
    {
        public int Compare(DateTime x, DateTime y)
        {
            return DateTime.Compare(x, y);
        }
    }

}
