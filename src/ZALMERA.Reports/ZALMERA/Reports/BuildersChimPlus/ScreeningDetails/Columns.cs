/*
 * Supplies fixed column geometry for a screening-details layout: a 16-column set and an 11-column
 * short set, both sharing one row height of 60. Each accessor indexes its array directly, so an
 * index outside the array's range throws.
 */
using System.Drawing;

namespace ZALMERA.Reports.BuildersChimPlus.ScreeningDetails
{
	public static class Columns
	{

		const float height = 60;

		private static readonly float[] widths = new[] { 80f, 50, 50, 32, 32, 52, 50, 50, 32, 32, 52, 50, 50, 32, 32, 52 };

		/// <summary>
		/// Each offset is the running sum of the widths before it, e.g. column 2 starts at 80 + 50
		/// = 130, so changing a width means shifting every later offset.
		/// </summary>
		private static readonly float[] locationX = new float[] { 0, 80, 130, 180, 212, 244, 296, 346, 396, 428, 460, 512, 562, 612, 644, 676 };


		private static readonly float[] widthsS = new[] { 160, 65, 50,50,50, 65f,65, 50, 50, 50, 65 };
		/// <summary>
		/// Built the same way from widthsS, e.g. column 6 starts at 375 + 65 = 440.
		/// </summary>
		private static readonly float[] locationXS = new float[] { 0, 160, 225, 275, 325, 375, 440, 505, 555, 605, 655};

		public static SizeF Size(int columnNr) { return new SizeF(widths[columnNr], height); }


		public static float Width(int columnNr) { return widths[columnNr]; }

		public static float Height() { return height; }

		public static float LocationX(int columnNr) { return locationX[columnNr]; }

		public static SizeF SizeS(int columnNr) { return new SizeF(widthsS[columnNr], height); }


		public static float ShortWidth(int columnNr) { return widthsS[columnNr]; }

		public static float LocationXS(int columnNr) { return locationXS[columnNr]; }

	}
}
