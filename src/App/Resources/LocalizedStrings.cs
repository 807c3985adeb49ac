namespace App.Resources
{
    /// <summary>
    /// Stand-in for the program's hidden strings: every id gives "#" and the id, nothing more.
    /// </summary>
    internal static class LocalizedStrings
    {
        public static string Get(int id)
        {
            return "#" + id;
        }

        public static string GetString(int id)
        {
            return "#" + id;
        }
    }
}
