namespace ZALMERA.Model;

/// <summary>
/// Represents the SoftwareSettingsSO.
/// </summary>
public class SoftwareSettingsSO
{
    /// <summary>
    /// The other options start false.
    /// </summary>
    private bool _multiThreadConversion;

    private bool _displaySubjectSelector;

    /// <summary>
    /// This is the only option in the class that starts true, so a new instance shows the CV
    /// percent until switched off.
    /// </summary>
    private bool _displayCVPercent = true;

    private bool _useOnlineLoginMode;

    /// <summary>
    /// Gets or sets the multi thread conversion.
    /// </summary>
    public bool MultiThreadConversion
    {
        get
        {
            return _multiThreadConversion;
        }
        set
        {
            _multiThreadConversion = value;
        }
    }

    /// <summary>
    /// Gets or sets the display subject selector.
    /// </summary>
    public bool DisplaySubjectSelector
    {
        get
        {
            return _displaySubjectSelector;
        }
        set
        {
            _displaySubjectSelector = value;
        }
    }

    /// <summary>
    /// Gets or sets the display cvpercent.
    /// </summary>
    public bool DisplayCVPercent
    {
        get
        {
            return _displayCVPercent;
        }
        set
        {
            _displayCVPercent = value;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether use online login mode.
    /// </summary>
    public bool UseOnlineLoginMode
    {
        get
        {
            return _useOnlineLoginMode;
        }
        set
        {
            _useOnlineLoginMode = value;
        }
    }
}
