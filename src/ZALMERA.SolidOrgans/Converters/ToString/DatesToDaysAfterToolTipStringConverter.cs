/*
 * Builds tooltip text from the same four bound values as the cell converter: days since the first
 * transplant and, when the fourth value is true, days since the second as well. An invalid or
 * unset evaluation date or first transplant date gives an empty string, while an enabled second
 * transplant without a date gives null. Only the two-transplant case gets labelled text; with one
 * transplant the bare number is returned.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToString
{
    /// <summary>
    /// Converts transplant date values to number of days after each transplant
    /// Values[0] - Evaluation date
    /// Values[1] - First transplant date
    /// Values[2] - Second transplant date
    /// Values[3] - Second transplant enabled
    /// </summary>
    public class DatesToDaysAfterToolTipStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The checks run before any cast, because UnsetValue cannot be cast to DateTime?.
            if (!CheckValues(values))
            {
                return string.Empty;
            }
            
            bool SecondTransplantEnabledCheck;
            //Default if third cell value is not defined (e.g on edit of cells)
            if (values.Length <= 3 || values[3] == null || values[3] == DependencyProperty.UnsetValue)
            {
                SecondTransplantEnabledCheck = false;
            }
            else
            {
                SecondTransplantEnabledCheck = (bool)(values[3]);
            }
    
            DateTime? date = (DateTime?)values[0];
            // The time of day is removed so the difference counts calendar days, not elapsed
            // 24-hour periods.
            DateTime TransplantEvaluationDate = date.GetValueOrDefault().Date;

            DateTime? firstTransplantDate = (DateTime?)values[1];
            DateTime transplant1Date = firstTransplantDate.GetValueOrDefault().Date;
            
            TimeSpan timeSpan1 = TransplantEvaluationDate - transplant1Date;
    
            // The whole-day difference is positive after the transplant, zero on its day and
            // negative before it.
            int DaysAfterFirstTransplant = timeSpan1.Days;
    
            if (SecondTransplantEnabledCheck)
            {
                if (values.Length <= 2 || values[2] == null || values[2] == DependencyProperty.UnsetValue)
                {
                    // This null differs from the empty string returned when the first two values
                    // fail CheckValues.
                    return null;
                }

                DateTime? secondTransplantDate = (DateTime?)values[2];
                DateTime transplant2Date = secondTransplantDate.GetValueOrDefault().Date;

                TimeSpan timeSpan2 = TransplantEvaluationDate - transplant2Date;

                int DaysAfterSecondTransplant = timeSpan2.Days;

                // With 30 and 4 days this reads "Days after transplantation (Transplant1: 30 |
                // Transplant2: 4)".
                return $"Days after transplantation (Transplant1: {DaysAfterFirstTransplant} | Transplant2: {DaysAfterSecondTransplant})";
            }
    
            return DaysAfterFirstTransplant.ToString();
        }

        private static bool CheckValues(object[] values)
        {
            bool IsValidValues;
            switch (values)
            {
                case null:
                // With fewer than two values the index checks below would go out of range, so this
                // case must stay ahead of them.
                case { Length: < 2 }:
                case { } when values[0] == null || values[0] == DependencyProperty.UnsetValue:
                case { } when values[1] == null || values[1] == DependencyProperty.UnsetValue:
                    IsValidValues = false;
    
                    break;
                default:
                    IsValidValues = true;
                    break;
            }
            
            return IsValidValues;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
