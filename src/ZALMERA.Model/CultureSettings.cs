/*
 * Holds culture choices: a selected date format and a selected language, each a plain property
 * over a private field, plus lists of available formats and languages that start empty.
 */
using System.Collections.ObjectModel;

namespace ZALMERA.Model;

/// <summary>
/// Represents the CultureSettings.
/// </summary>
public class CultureSettings
{
    private string selectedDateFormat;

    private string selectedLanguage;

    public ObservableCollection<string> availableDateFormats = new ObservableCollection<string>();

    public ObservableCollection<string> AvailableLanguages = new ObservableCollection<string>();

    /// <summary>
    /// The setter stores any value, including null or one absent from availableDateFormats.
    /// </summary>
    public string SelectedDateFormat
    {
        get
        {
            return selectedDateFormat;
        }
        set
        {
            selectedDateFormat = value;
        }
    }

    public string SelectedLanguage
    {
        get
        {
            return selectedLanguage;
        }
        set
        {
            selectedLanguage = value;
        }
    }
}
