namespace DorneZa.Shared
{
    public static class ReleaseInfo
    {
        /// <summary>
        /// The version this build reports and the release manifest defaults to; the update library
        /// accepts nothing lower.
        /// </summary>
        public const string Version = "2.0.0";
    }
}
