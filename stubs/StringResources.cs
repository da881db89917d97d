// Stand-in for the program's hidden string table. It decodes nothing: every lookup answers with
// the number it was given, as text. Compiled into VelsavikToolboxOnline; see README.
namespace VelsavikToolboxOnline
{
    internal static class StringResources
    {
        public static string LookupString(int nIndex)
        {
            return nIndex.ToString();
        }
    }
}
