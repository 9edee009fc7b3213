namespace MELVIDOR.GC.Tray
{
    /// <summary>
    /// Layouts of the two autosampler trays, as published in the autosampler's system layout symbol.
    /// </summary>
    public static class TrayDescription
    {
        /// <summary>
        /// CP8400: one rack of 99 sample vials.
        /// </summary>
        public const string CP8400_TrayDescription =
            "<Layout><Rack Name=\"Tray\" FirstPosition=\"1\" LastPosition=\"99\" /></Layout>";

        /// <summary>
        /// CP8410: one rack of 21 sample vials.
        /// </summary>
        public const string CP8410_TrayDescription =
            "<Layout><Rack Name=\"Tray\" FirstPosition=\"1\" LastPosition=\"21\" /></Layout>";
    }
}
