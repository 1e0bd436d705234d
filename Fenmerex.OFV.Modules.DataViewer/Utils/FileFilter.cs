namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
    /// <summary>
    /// the save methods expect, the position and order of file extensions to be correct.
    /// 
    /// can be upgraded to support other file types, but you need to modify the methods 
    /// to get the display results you are after.
    /// </summary>
    public enum FileFilter
    {
        Csv,

        Xml
    }
}
