/*
 * Turns an evaluation date and one or two transplant dates into a day count for a cell. It returns
 * "N" for one transplant, or "N | M" when the fourth value enables a second. CheckValues runs
 * first, so a missing or unset required input gives an empty string instead of a failed cast. Both
 * dates are cut to midnight before subtracting, so the count is in calendar days.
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
    public class DatesToDaysAfterStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The empty result covers bindings that have not resolved yet as well as null inputs.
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

            DateTime? evaluationDate = (DateTime?)values[0];
            // Dropping the time part makes the result count calendar days. An evaluation at 08:00
            // against a transplant at 20:00 the previous day is 12 hours apart, which
            // TimeSpan.Days reports as 0, but after .Date it gives 1.
            DateTime TransplantEvaluationDate = evaluationDate.GetValueOrDefault().Date;

            DateTime? firstTransplantDate = (DateTime?)values[1];
            DateTime transplant1Date = firstTransplantDate.GetValueOrDefault().Date;

            TimeSpan timeSpan1 = (TransplantEvaluationDate - transplant1Date);

            // The count is negative when the evaluation comes before the transplant, for example
            // -3.
            int DaysAfterFirstTransplant = timeSpan1.Days;

            if (SecondTransplantEnabledCheck)
            {
                if (values.Length <= 2 || values[2] == null || values[2] == DependencyProperty.UnsetValue)
                {
                    // If a second transplant is enabled but has no date, the result is empty, so
                    // the first count is hidden too.
                    return string.Empty;
                }

                DateTime? secondTransplantDate = (DateTime?)values[2];
                DateTime transplant2Date = secondTransplantDate.GetValueOrDefault().Date;
                TimeSpan timeSpan2 = (TransplantEvaluationDate - transplant2Date);
                int DaysAfterSecondTransplant = timeSpan2.Days;
                // For 12 and 5 days the text is "12 | 5".
                return $"{DaysAfterFirstTransplant} | {DaysAfterSecondTransplant}";
            }

            return DaysAfterFirstTransplant.ToString();
        }

        private static bool CheckValues(object[] values)
        {
            bool IsValidValues;
            switch (values)
            {
                case null:
                case { Length: < 2 }:
                // These when guards run in order after the Length case, so indexes 0 and 1 are
                // always in range here.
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
