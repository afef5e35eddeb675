/*
 * Holds a cell's string content and an IsUsed flag, both plain settable properties that raise no
 * change event.
 */
using System.Runtime.CompilerServices;

namespace ZALMERA.Model;

public class MarkerCell
{
    private string content;
    private bool isUsed;

    public string Content
    {
        get { return content; }
        set { content = value; }
    }

    public bool IsUsed
    {
        get { return isUsed; }
        set { isUsed = value; }
    }
}
