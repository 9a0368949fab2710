namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// Where the program keeps its per-user registry settings.
    /// </summary>
    public static class LORRegistry
    {
        private const string PEKeyRoot = @"Software\ZenriVel\Pixel Editor";

        /// <summary>
        /// Returns the path, relative to HKEY_CURRENT_USER, of the Pixel Editor's sub-key
        /// subKeyName (for example "Settings" or "Windows").
        /// </summary>
        public static string PEKeyName(string subKeyName)
        {
            return string.IsNullOrEmpty(subKeyName) ? PEKeyRoot : PEKeyRoot + @"\" + subKeyName;
        }
    }
}
