/*
 * Holds build identification as string constants and derives version strings from them on each
 * read. BuildNumber joins major, minor and release; AssemblyVersion and Version return it
 * unchanged, FullBuildNumber appends Build, and IsDeveloperBuild tests Build against a reserved
 * revision.
 */
namespace Tobii.Internal.BuildInfo
{
    using System.Globalization;

    internal static class VersionInfo
    {
        public const string Major = "2";
        public const string Minor = "10";
        public const string Release = "0";
        public const string Build = "4588";
        public const string Prefix = "";
        public const string Postfix = "";
        public const string BuildDate = "2017-07-06";
        public const string BuildTime = "13:51";
        public const string RevisionNumber = "f98f4667bd4cc83606ca5c4f4c0f20914e3792dc";
        public const string ChangeList = "f98f4667bd4cc83606ca5c4f4c0f20914e3792dc";
        public const string Platform = "x86";
        public const string Configuration = "Release";
        public const string DeveloperBuildRevision = "65534";
        public const string BuildName = "2.10.0.4588";

        // Regular build number.
        public static string BuildNumber
        {
            get
            {
                // With Major 2, Minor 10 and Release 0 this gives "2.10.0"; Build is left out.
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release);
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                return BuildNumber;
            }
        }
        // Full build number.
        public static string FullBuildNumber
        {
            get
            {
                // Turns "2.10.0" into "2.10.0.4588", the same text as the BuildName literal, which
                // is not derived from these parts.
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build);
            }
        }

        // Developer build check.
        public static bool IsDeveloperBuild
        {
            get
            {
                // Ordinal string comparison: Build "4588" against "65534" gives false.
                return Build.Equals(DeveloperBuildRevision);
            }
        }

        public static string Version
        {
            get
            {
                return BuildNumber;
            }
        }
    }
}
