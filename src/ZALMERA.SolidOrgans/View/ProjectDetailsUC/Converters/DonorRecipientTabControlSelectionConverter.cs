/*
 * Turns a SelectedIndividual value into a tab index for a tab control selection binding: recipient
 * gives 0, Donor and Donor1 give 1, Donor2 gives 2.
 */
using System;
using ZALMERA.Model;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.View.ProjectDetailsUC.Converters
{
    public class DonorRecipientTabControlSelectionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = null;
            // Parsing the value's text accepts either an enum value or its name string; a null
            // value or an unmatched name throws.
            SelectedIndividual selIndiv = (SelectedIndividual)Enum.Parse(typeof(SelectedIndividual), value.ToString());
            switch (selIndiv)
            {
                case SelectedIndividual.Recipient:
                    result = 0;
                    break;
                case SelectedIndividual.Donor1:
                    result = 1;
                    break;
                case SelectedIndividual.Donor:
                    result = 1;
                    break;
                case SelectedIndividual.Donor2:
                    result = 2;
                    break;
                // Any other member leaves the result null.
                default:
                    break;
            }
            return result;   
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: a tab selection change is never converted back to an individual.
            throw new NotSupportedException();
        }
    }   
}
