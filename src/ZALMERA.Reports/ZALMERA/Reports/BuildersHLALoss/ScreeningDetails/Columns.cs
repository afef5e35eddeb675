/*
 * Lays out a fixed row of eleven report columns, each 60 units high, giving each column's width
 * and left offset from one width table.
 */
using System.Drawing;

namespace ZALMERA.Reports.BuildersHLALoss.ScreeningDetails
{
    public static class Columns
    {
        private static float[] widths = { 160, 65, 50, 50, 50, 65, 65, 50, 50, 50, 65 };
        public static SizeF SizeS(int columnNr) { return new SizeF(widths[columnNr], 60); }
        public static float ColumnWidth(int columnNr) { return widths[columnNr]; }
        public static float ColumnHeight(int columnNr) { return 60; }
        /// <summary>
        /// The offset is the sum of the widths before the column; for example, column 2 starts at
        /// 160 + 65 = 225.
        /// </summary>
        public static float LocationXS(int columnNr) { var startLocation = (float)0; for (int i = 0; i < columnNr; i++) { startLocation += widths[i]; } return startLocation; }
    }
}
