namespace GooglePlayGames
{
    /// <summary>
    /// These are compile-time constants, so assemblies that reference them keep the old values
    /// until they are rebuilt.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The version key used to transmit the plugin version used in the client.
        /// </summary>
        public const string VersionKeyCPP = "00911";

        /// <summary>
        /// The version key used to transmit the plugin version used in the client.
        /// </summary>
        public const string VersionKeyU5 = "00915";

        /// <summary>
        /// The version constant in integer.
        /// </summary>
        /// <remarks><para>This constant uses the form of
        /// AABB, where "AA" is the major version and "BB" is the minor
        /// version.</para></remarks>
        public const int VersionInt = 2337;

        /// <summary>
        /// The version constant in string.
        /// </summary>
        /// <remarks><para>This constant uses the form of
        /// M.m.b, where "M" is the major version and "m" is the minor version
        /// and "b" is the bug fix version.
        /// Custom builds are indicated with a "x" for the bug fix version.
        /// </para></remarks>
        public const string VersionString = "0.9.21";

        /// <summary>
        /// The version key consant in string.
        /// </summary>
        /// <remarks><para>This constant uses the form
        /// <pre>"CCDDD", where "CC" is a platform code, "DDD" is a build code</pre>
        /// </para></remarks>
        public const string VersionKey = "00921";

        public const int MinGmsCoreVersionCode = 0;
    }
}
