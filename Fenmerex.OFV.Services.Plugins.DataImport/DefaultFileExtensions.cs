/*
 * Defines the upper-case, dot-prefixed file extensions that the import collection accepts by
 * default; matching compares each file's upper-cased extension against these values.
 */
namespace Fenmerex.OFV.Services.Plugins.DataImport
{
    public static class DefaultFileExtensions
    {
        public static readonly string DDD = ".DDD";
        public static readonly string TGD = ".TGD";
        public static readonly string C1B = ".C1B";
        public static readonly string V1B = ".V1B";
        public static readonly string S1B = ".S1B";
        public static readonly string C1C = ".C1C";
        public static readonly string V1C = ".V1C";
        public static readonly string S1C = ".S1C";
        
    }
}
