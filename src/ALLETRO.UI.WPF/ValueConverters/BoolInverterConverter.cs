using System;
using System.Data.SqlTypes;
using System.Windows.Data;

namespace ALLETRO.UI.WPF.ValueConverters;

/// <summary>
/// Value converter that inverts a boolean source value (true -> false, false -> true).
/// For non-boolean source values the original value is passed through unchanged.
/// </summary>
public class BoolInverterConverter : IValueConverter
{
	/// <summary>
	/// Converts a boolean source value by inverting it. Non-boolean source values are returned unchanged.
	/// </summary>
	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		// Nulls, strings and other types pass back unchanged, so a non-bool source reaches the
		// target as it is.
		if (value is not bool b)
			return value;

		return !b;
	}

	/// <summary>
	/// Converts a boolean updated destination value back to its inverse equivalent. Non-boolean values are returned unchanged.
	/// </summary>
	public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		// The same inversion as Convert, so a two-way binding writes back the opposite of what the
		// target shows, and a round trip gives the original value.
		if (value is not bool b)
			return value;

		return !b;
	}
}
