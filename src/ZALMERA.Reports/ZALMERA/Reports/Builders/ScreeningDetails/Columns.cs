/*
 * Gives fixed sizes and left positions for the cells of the screening details grid, in a full
 * layout of sixteen columns and a compact one of eleven, all 60 high.
 */
using System.Drawing;

namespace ZALMERA.Reports.Builders.ScreeningDetails;

public static class Columns
{
    
    static float[] W = { 80, 50, 50, 32, 32, 52, 50, 50, 32, 32, 52, 50, 50, 32, 32, 52 };
    const float H = 60;
    
    public static SizeF Size(int columnNr)
    {
        return new SizeF(W[columnNr], H);
    }
    public static float ColumnWidth(int columnNr)
    {
        return W[columnNr];
    }
    public static float ColumnHeight(int columnNr)
    {
        return H;
    }

    /// <summary>
    /// Sums the widths of all earlier columns, so column 0 starts at 0 and column 2 at 80 + 50 =
    /// 130.
    /// </summary>
    public static float LocationX(int columnNr)
    {
        float s = 0;
        for (int i = 0; i < columnNr; i++)
            s += W[i];
        return s;
    }

    static float[] WS = { 160, 65, 50, 50, 50, 65, 65, 50, 50, 50, 65 };

    public static SizeF SizeS(int columnNr)
    {
        return new SizeF(WS[columnNr], H);
    }
    public static float CompactColumnWidth(int columnNr)
    {
        return WS[columnNr];
    }
    public static float CompactColumnHeight(int columnNr)
    {
        return H;
    }

    /// <summary>
    /// Same running sum over the compact widths, so column 1 starts at 160.
    /// </summary>
    public static float LocationXS(int columnNr)
    {
        float s = 0;
        for (int i = 0; i < columnNr; i++)
            s += WS[i];
        return s;
    }

}
