/*
 * Holds four boolean software options, the three of SoftwareSettings plus
 * UseAutomaticMarkerSelection, as plain properties over private fields; it does not derive from
 * SoftwareSettings, so the shared options are declared again here.
 */
namespace ZALMERA.Model;

public class SoftwareSettingsHLALoss
{
    private bool _MultiThreadConversion;

    private bool _DisplayIndividualSelector;

    private bool _DisplayCVPercent;

    /// <summary>
    /// Like the others, starts false because no initializer is given; setting any property changes
    /// only its own field.
    /// </summary>
    private bool _UseAutomaticMarkerSelection;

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

    public bool UseAutomaticMarkerSelection
    {
        get
        {
            return _UseAutomaticMarkerSelection;
        }
        set
        {
            _UseAutomaticMarkerSelection = value;
        }
    }
}
