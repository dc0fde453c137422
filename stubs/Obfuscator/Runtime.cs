// Stand-in for the obfuscator's runtime (string loader, runtime guards), written from this project's calls.
// It decodes nothing: a hidden string comes back as a placeholder made of its number ("#168840"),
// and a hidden guard answers false.
using System.Collections;
using System.Linq;

namespace RuntimeSupport
{
    public static class Loader
    {
        public static void Initialize() { }

        public static string GetString(int id) => "#" + id;

        /// <summary>The entries of a list as "key=value" texts, in the list's order.</summary>
        public static string[] FormatList(SortedList list) =>
            list.Keys.Cast<object>().Select(key => key + "=" + list[key]).ToArray();
    }
}

namespace RuntimeChecks
{
    public static class Guard
    {
        public static void Initialize() { }
    }
}

namespace Protection
{
    public static class RuntimeGuard
    {
        public static void Initialize() { }
    }
}

namespace j5wkyNJoEQPLa8Rspw
{
    public static class HRi1oSK7k1NQfXUmwB
    {
        /// <summary>A hidden string: its placeholder.</summary>
        public static string jaF3pdf1Vb(int id) => "#" + id;

        /// <summary>A hidden guard: false.</summary>
        public static bool Li53on1E8h(int id) => false;
    }
}
