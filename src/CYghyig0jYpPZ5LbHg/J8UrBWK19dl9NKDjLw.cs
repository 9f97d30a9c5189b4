// Stand-in for the program's hidden-string class. It decodes nothing: every call returns null.
// The name comparisons that call it then match no name, and their handlers keep their default.
namespace SmartLock.CYghyig0jYpPZ5LbHg
{
    public static class J8UrBWK19dl9NKDjLw
    {
        public static string xaB8e6Vw1E(int index)
        {
            return null;
        }
    }
}
