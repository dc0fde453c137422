using RevitTools;

namespace RevitTools.PanelViews.ViewDuplicate
{
    static public class Dataset
    {
        static public char[] ProhibitedChars;
        static Dataset()
        {
            // Characters rejected in names; the array is built once, on first use.
            ProhibitedChars = "{\\/:*?\"<>|[]}".ToCharArray();
        }
    }
}
