using System;
using System.Windows;
using System.Windows.Data;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.MonitoringSample.Converters
{
	/// <summary>
	/// Multi-binding converter: values[0] is the marker row and values[1] the selected individual,
	/// whose string form must parse as a SelectedIndividual name.
	/// </summary>
	public class MarkerChimerismFormatConverter : IMultiValueConverter
	{
		private ISettingsRepositorySO Drepository;
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int decimalpoint = 1;
			object retval = null;
			MonitoringSampleMarkerSO tbPatMarker;
			SelectedIndividual selectedIndividual;
			bool H_1 =false;
			bool H_2 =false;
			try
			{
				// Either binding still unresolved yields null, so the cell stays empty until both
				// values arrive.
				bool PositionDeterminationPerformed = values[0] != DependencyProperty.UnsetValue;
				if (!PositionDeterminationPerformed)
					return retval;
				bool PosMethodDeterminationPerformed = values[1] != DependencyProperty.UnsetValue;
				if (!PosMethodDeterminationPerformed)
					return retval;
				Drepository = ContainerHelper.GetIt<SettingsRepositorySO>();
				decimalpoint = Drepository.GetDecimalPointValue();

				tbPatMarker = values[0] as MonitoringSampleMarkerSO;
				// Enum.Parse throws on an unknown name; the catch below then returns null.
				selectedIndividual = (SelectedIndividual)Enum.Parse(typeof(SelectedIndividual), values[1].ToString());
				H_1 = selectedIndividual == SelectedIndividual.Donor;
				// Donor selects the Chimerism value; Recipient and any other individual fall
				// through to ChimerismRecipient.
				H_2 = H_1;
				if (H_2)
					retval = tbPatMarker.Chimerism.ToEvreraFloat(decimalpoint);
				else
					retval = tbPatMarker.ChimerismRecipient.ToEvreraFloat(decimalpoint);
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
