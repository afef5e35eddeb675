/*
 * Turns a bound marker (values[0]) and selected individual (values[1]) into the marker's
 * chimerism, formatted with the decimal-point setting that is read on every call from the settings
 * repository resolved through ContainerHelper. An unset binding or any exception returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.MonitoringSample.Converters
{
	public class MarkerChimerismFormatConverter : IMultiValueConverter
	{
		private ISettingsRepositorySO settingsRepository;
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int decimalpoint = 1;
			object retval = null;
			MonitoringSampleMarkerSO marker;
			SelectedIndividual selectedIndividual;
			bool isDonorSelected =false;
			try
			{
				// If either binding is still unset, null is returned before the repository is
				// resolved.
				bool isMarkerBound = values[0] != DependencyProperty.UnsetValue;
				if (!isMarkerBound)
					return retval;
				bool isIndividualBound = values[1] != DependencyProperty.UnsetValue;
				if (!isIndividualBound)
					return retval;
				settingsRepository = ContainerHelper.GetIt<SettingsRepositorySO>();
				decimalpoint = settingsRepository.GetDecimalPointValue();

				marker = values[0] as MonitoringSampleMarkerSO;
				// values[1] is parsed from its string form, so the enum value Donor becomes
				// "Donor" and parses back; a name that is not in SelectedIndividual throws, and
				// the catch leaves retval null.
				selectedIndividual = (SelectedIndividual)Enum.Parse(typeof(SelectedIndividual), values[1].ToString());
				isDonorSelected = selectedIndividual == SelectedIndividual.Donor;
				// Donor selects the Chimerism value; Recipient and any other individual fall
				// through to ChimerismRecipient.
				if (isDonorSelected)
					retval = marker.Chimerism.ToEvreraFloat(decimalpoint);
				else
					retval = marker.ChimerismRecipient.ToEvreraFloat(decimalpoint);
			}
			catch (Exception ex)
			{
			}

			return retval;
		}
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
