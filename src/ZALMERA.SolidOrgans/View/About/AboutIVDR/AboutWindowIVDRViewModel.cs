/*
 * A view model that builds the About-window text from the configured application name and product
 * id plus the executing assembly's version. Configuration is loaded once in the constructor, and
 * each property is formatted again on every read.
 */
using ZALMERA.Model;
using ZALMERA.SolidOrgans.View.About.Resources;
using System;
using System.Reflection;

namespace ZALMERA.SolidOrgans.View.About.AboutIVDR
{
	public class AboutWindowIVDRViewModel
	{
		private readonly ApplicationConfiguration _configuration;

		public string WindowTitle
		{
			get { return string.Format("{0} {1}", AboutStrings.About, _configuration.ApplicationName); }		
		}

		public string ZalmeraVersion
		{
			get { return string.Format("{0} {1} {2}.{3} (Rev.{4})", _configuration.ApplicationName, AboutStrings.Version, _assemblyVersion.Major, _assemblyVersion.Minor, _assemblyVersion.Build); }		
		}

		public string ZalmeraVersionNumber
		{
			get { return string.Format("v{0}.{1} (Rev.{2})", _assemblyVersion.Major, _assemblyVersion.Minor, _assemblyVersion.Build); }		
		}

		public string ProductId
		{
			get { return string.Format("(01) {0}", _configuration.ProductId); }		
		}

		public string ProductVersion
		{
			get { return string.Format("(10) {0}", ZalmeraVersionNumber); }		
		}

		/// <summary>
		/// This field initializer runs before the constructor body. Only Major, Minor and Build are
		/// displayed; Revision is dropped.
		/// </summary>
		private readonly Version _assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

		public AboutWindowIVDRViewModel()
		{
			_configuration = ConfigurationProvider.GetApplicationConfguration();
		}
	}
}
