namespace SmartLock.util
{
    public static class Strings
    {
        /// <summary>
        /// The tray icon, relative to the folder the program starts from.
        /// </summary>
        public const string Icon_Tray = "\\Resources\\SmartLock.ico";
    }
}
