namespace Plugin
{
    /// <summary>
    /// Константы.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// Id лицензии.
        /// </summary>
        public const int PluginLicenseModuleId = 21016318;

        /// <summary>
        /// URI для обращения к sentry.
        /// </summary>
        public const string SentryDsn = "https://<sentry-public-key>@sentry.example/15";

        /// <summary>
        /// URI для обращения к ELK.
        /// </summary>
        public const string ElkUrl = "https://elk.example";

        /// <summary>
        /// Sent to Sentry as both release and tag, so change it with each build to keep reports
        /// apart.
        /// </summary>
        public const string ReleaseVersion = "10.12.7";

        /// <summary>
        /// Used as the Sentry environment, which separates events from different deployments.
        /// </summary>
        public const string ReleaseType = "dev";

        public const string ProjectName = "iiko-sailplay";

        public const string SourceName = "plugin";

        public const string PluginName = "Plugin.SailPlayPlugin";
    }
}
