/*
 * Holds fixed column widths for two table layouts, a 16-column primary grid and an 11-column
 * secondary grid. Each method turns a column index into a size, a width, a constant 60-point
 * height, or a left X offset.
 */
using System.Drawing;

namespace ZALMERA.Reports.BuildersSO.ScreeningDetails
{
    public static class Columns
    {
        /// <summary>
        /// Primary widths are indexed from 0, so any index outside 0..15 makes Size and ColumnWidth
        /// throw.
        /// </summary>
        private static readonly float[] _widths = [80, 50, 50, 32, 32, 52, 50, 50, 32, 32, 52, 50, 50, 32, 32, 52];

        private static readonly float[] _secondaryWidths = [
            160,
            65,
            50,
            50,
            50,
            65,
            65,
            50,
            50,
            50,
            65
        ];

        public static SizeF Size(int columnNr) => new SizeF(_widths[columnNr], 60);

        public static float ColumnWidth(int columnNr) => _widths[columnNr];
        public static float ColumnHeight(int columnNr) => 60;

        // Calculates the X location of the first cell in given column
        public static float LocationX(int columnNr)
        {
            float result = 0;
            // The X offset is the sum of the widths of all earlier columns. Index 0 gives 0 and
            // index 2 gives 80 + 50 = 130. A negative index skips the loop and returns 0, and an
            // index above 16 throws.
            for (var i = 0; i < columnNr; i++)
            {
                result += _widths[i];
            }
            return result;
        }

        public static SizeF SizeS(int columnNr) => new SizeF(_secondaryWidths[columnNr], 60);

        public static float SecondaryColumnWidth(int columnNr) => _secondaryWidths[columnNr];

        public static float SecondaryColumnHeight(int columnNr) => 60;

        // Calculates the X location of the first cell in given column
        public static float LocationXS(int columnNr)
        {
            float result = 0;
            // This is the same running sum over the secondary widths, so index 2 gives 160 + 65 =
            // 225.
            for (var i = 0; i < columnNr; i++)
            {
                result += _secondaryWidths[i];
            }
            return result;
        }
    }
}
