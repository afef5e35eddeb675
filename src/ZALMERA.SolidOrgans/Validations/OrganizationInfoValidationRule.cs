/*
 * A WPF validation rule that rejects a cell's text when it fails the organization-info pattern
 * from the shared RegexProvider instance.
 */
using ZALMERA.SolidOrgans.Container;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.Validations
{
	public class OrganizationInfoValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			string? cellValue = value as string;

			// Null or non-string values pass as valid; only a string that fails the pattern gets
			// the error.
			var result = cellValue is not null && Regex.IsMatch(cellValue, RegexProvider.Instance.ORGANIZATION_INFO_REGEX) is false
				? new ValidationResult(false, "Special characters are not allowed")
				: ValidationResult.ValidResult;

			return result;
		}
	}
}
