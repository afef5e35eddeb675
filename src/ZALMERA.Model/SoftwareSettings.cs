/*
 * Holds three boolean software options as plain properties over private fields, all false until
 * set, with no validation or change notification.
 */
namespace ZALMERA.Model;

public class SoftwareSettings
{
    private bool _MultiThreadConversion;

    private bool _DisplayIndividualSelector;

    private bool _DisplayCVPercent;

    /// <summary>
    /// Each property only reads or writes its own backing field, so options never affect one
    /// another.
    /// </summary>
    public bool MultiThreadConversion
    {
        get
        {
            return _MultiThreadConversion;
        }
        set
        {
            _MultiThreadConversion = value;
        }
    }

    public bool DisplayIndividualSelector
    {
        get
        {
            return _DisplayIndividualSelector;
        }
        set
        {
            _DisplayIndividualSelector = value;
        }
    }

    public bool DisplayCVPercent
    {
        get
        {
            return _DisplayCVPercent;
        }
        set
        {
            _DisplayCVPercent = value;
        }
    }
}
