using ZALMERA.Model.ModelSolidOrgans;
using System;

namespace ZALMERA.Model
{
	/// <summary>
	/// Extension methods for converting <see cref="SelectedIndividual"/> 
	/// to <see cref="InformativeFor"/> or <see cref="InformativeForSO"/> values.
	/// </summary>
	public static class InformativForExtension
	{
		/// <summary>
		/// Converts a <see cref="SelectedIndividual"/> value to an <see cref="InformativeFor"/> value.
		/// </summary>
		/// <param name="SelectedIndividual">The <see cref="SelectedIndividual"/> value to convert.</param>
		/// <returns>The corresponding <see cref="InformativeFor"/> value.</returns>
		public static InformativeFor ToInformativeFor(this SelectedIndividual SelectedIndividual)
		{
			// Any exception in the conversion is caught, so callers never see a failure and always
			// get a value back.
			try
			{
				// Matching is by name: a plain "Donor" value becomes Donor1, and every other name
				// must exist in InformativeFor with the same spelling.
				if (SelectedIndividual.ToString() == "Donor") { return InformativeFor.Donor1; }
				return (InformativeFor)Enum.Parse(typeof(InformativeFor), SelectedIndividual.ToString());
			}
			catch (Exception e)
			{
				// A name with no match is only written to the console and falls back to Recipient.
				Console.WriteLine(e.Message);
				return InformativeFor.Recipient;
			}
		}



		/// <summary>
		/// Converts a <see cref="SelectedIndividual"/> value to an <see cref="InformativeForSO"/> value (for Solid organs).
		/// </summary>
		/// <param name="SelectedIndividual">The <see cref="SelectedIndividual"/> value to convert.</param>
		/// <returns>The corresponding <see cref="InformativeForSO"/> value.</returns>
		public static InformativeForSO ToInformativeForSO(this SelectedIndividual SelectedIndividual)
		{
			try
			{
				// Same name mapping as the non solid organ version, with InformativeForSO as the
				// target enum.
				if (SelectedIndividual.ToString() == "Donor") { return InformativeForSO.Donor1; }
				return (InformativeForSO)Enum.Parse(typeof(InformativeForSO), SelectedIndividual.ToString());
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return InformativeForSO.Recipient;
			}
		}





		/// <summary>
		/// Converts a <see cref="string"/> to a <see cref="SelectedIndividual"/> value
		/// </summary>
		/// <param name="str">The string to be converted</param>
		/// <returns>The corresponding <see cref="SelectedIndividual"/> value</returns>
		public static SelectedIndividual ToSelectedIndividual(this string str)
		{
			SelectedIndividual SelectedIndividual;

			try
			{
				// Enum.Parse matches case-sensitively and throws on null, empty or unknown text;
				// each of these ends in the Recipient fallback.
				SelectedIndividual = (SelectedIndividual)Enum.Parse(typeof(SelectedIndividual), str);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return SelectedIndividual.Recipient;
			}

			return SelectedIndividual;
		}
	}
}
