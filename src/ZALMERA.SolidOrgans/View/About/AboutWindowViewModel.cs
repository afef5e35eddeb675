/*
 * Builds the about dialog's display strings from the application configuration, the executing
 * assembly's version and the fixed texts in AboutStrings. Configuration is read once, in the
 * constructor, and the version is shown as major.minor plus the build number as revision.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.SolidOrgans.View.About.Resources;
using System;
using System.Linq;
using System.Reflection;

namespace ZALMERA.SolidOrgans.View.About
{
    public class AboutWindowViewModel : CommonBase
    {
        private readonly ApplicationConfiguration applicationConfiguration;
        private readonly Version asmVersion = Assembly.GetExecutingAssembly().GetName().Version;

        public string WindowTitle
            => $"{AboutStrings.About} {applicationConfiguration.ApplicationName}";

        public string ZalmeraVersion
            => $"{CleanAppName} {AboutStrings.Version} {TruncateVersionNumber(asmVersion.ToString())} (Rev. {asmVersion.Build})";

        public string ManufacturerName
            => AboutStrings.ManufacturerName;

        public string ManufacturerAddress
            => AboutStrings.ManufacturerAddress;

        public string DateOfManufacture
            => AboutStrings.DateOfManufacture;

        /// <summary>
        /// Removes "(RUO)" from the configured name and trims the leftover spaces.
        /// </summary>
        private string CleanAppName => applicationConfiguration.ApplicationName.Replace("(RUO)", "").Trim();

        public AboutWindowViewModel()
        {
            applicationConfiguration = ConfigurationProvider.GetApplicationConfguration();
        }

        public string TruncateVersionNumber(string version)
        {
            string[] vn = version.Split(".");
            string shortVersionNumber = string.Join(".", vn.Take(2));

            return shortVersionNumber;
        }
    }
}
