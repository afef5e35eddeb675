/*
 * Turns a pair of bound values, which individual is selected and a monitoring sample, into that
 * individual's average chimerism figure for display. The first value is parsed by name into
 * SelectedIndividual and picks one of the sample's average chimerism properties. That average is
 * then formatted with the decimal-point count from the application settings. Any failure gives
 * null, so the bound target shows nothing rather than an error.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.Extensions;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToChimerismValue
{
    public class SampleToChimerismValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                object chimerism;

                // DependencyProperty.UnsetValue arrives while either binding has not resolved yet,
                // so no value is shown until both are present.
                if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
                    return null;

                // The decimal-point count is read from the settings on every conversion, so a
                // change to it applies the next time the binding updates.
                var decimalPoints = ConfigurationProvider.GetApplicationSettings().SelectedNumberOfDecimalPoints;

                //Konvertieren zu selectedIndividual
                var selectedIndividual = (SelectedIndividual)Enum.Parse(typeof(SelectedIndividual), values[0].ToString());

                // A null sample passes this cast and fails when a property is read below, which
                // the catch turns into null.
                MonitoringSampleSO monitoringSample = (MonitoringSampleSO)values[1];

                switch (selectedIndividual)
                {
                    // Recipient maps to donor 1.
                    case SelectedIndividual.Recipient:
                        {
                            chimerism = monitoringSample.AVGChimerismForDonor1.ToEvreraFloat(decimalPoints);

                            break;
                        }
                    case SelectedIndividual.Donor2:
                        {
                            // AVGChimerismForDonor2 is nullable, and .Value throws when it is
                            // empty; the catch then returns null.
                            chimerism = monitoringSample.AVGChimerismForDonor2.Value.ToEvreraFloat(decimalPoints);

                            break;
                        }
                    case SelectedIndividual.Donor:
                        {
                            chimerism = monitoringSample.AVGChimerismForRecipient.ToEvreraFloat(decimalPoints);

                            break;
                        }
                    // Any other enum value falls back to the recipient average, the same figure
                    // the Donor case uses.
                    default:
                        {
                            chimerism = monitoringSample.AVGChimerismForRecipient.ToEvreraFloat(decimalPoints);

                            break;
                        }
                }

                return chimerism;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
