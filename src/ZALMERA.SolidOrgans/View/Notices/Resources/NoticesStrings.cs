/*
 * Holds the notices constants: the resource URI of the text, the opening and closing tags that
 * split it, the display font and the print job description.
 */
namespace ZALMERA.SolidOrgans.View.Notices.Resources;

public class NoticesStrings
{
    public const string NOTICES_TEXT_FILE_PATH = "pack://application:,,,/View/Notices/Resources/Files/notices.txt";
    public const string NOTICES_PARAGRAPH_DELIMITER = "<header>";
    public const string NOTICES_LAYOUT_ELEMENTS_DELIMITER = "</header>";
    public const string FONTFAMILY = "Avenir Next LT Pro";
    public const string PRINT_DOCUMENT_DESCRIPTION = "Printing FlowDocument";
}
