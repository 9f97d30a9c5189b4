// Stand-in for the program's hidden-string class. It decodes nothing: every call returns null.
// The name comparisons that call it then match no name, and their handlers keep their default.
namespace SmartLock.util
{
    public static class Hidden_Strings
    {
        public static string Get(int index)
        {
            return null;
        }
    }
}
