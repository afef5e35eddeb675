using System;
using System.Data.SqlTypes;
using System.Windows.Data;

namespace ALLETRO.UI.WPF.ValueConverters;

/// <summary>
/// Converter that outputs a "✓" if the string value has a length, and outputs a "✕" if it does not have a length
/// </summary>
public class StringLengthToImageSourceConverter : IValueConverter
{
	/// <summary>
	/// Converts a string to a "✓" or "✕" glyph (null if the value is null or not a string)
	/// </summary>
	public object Convert(
		object value,
		Type targetType,
		object parameter,
		System.Globalization.CultureInfo culture)
	{
		object returnValue = null;
		
		try {
			if (value == null)
			{
				returnValue = null;
			}
			else
			{
				// A non-string makes the cast give null, so Length throws and the catch below
				// returns null. An empty string gives "✕".
				returnValue = (value as string).Length > 0
					? "✓"
					: "✕";
			}
		}
		catch (Exception exception) {
			returnValue = null;
		}

		return returnValue;
	}

	public object ConvertBack(
		object value,
		Type targetType,
		object parameter,
		System.Globalization.CultureInfo culture)
	{
		// Only one-way bindings are supported, and a two-way binding throws here.
		throw new NotSupportedException();
	}
}
