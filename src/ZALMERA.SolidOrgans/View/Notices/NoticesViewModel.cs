using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Markup;
using System.IO;
using System.Xml;
using ZALMERA.Common;
using ZALMERA.SolidOrgans.View.Notices.Resources;

namespace ZALMERA.SolidOrgans.View.Notices;

/// <summary>
/// Shows the notices document built by the parser service and offers a Print command that copies
/// the document, asks for a printer and prints it sized to the printable area.
/// </summary>
public class NoticesViewModel : ViewModelBase, IPageViewModel
{
    /// <summary>
    /// Each read calls the service again, so every access builds a new document; the result is null
    /// when the notices text is empty or cannot be read.
    /// </summary>
    public FlowDocument flowDoc => noticesFileParserService.SetFlowDocumentContent();
    readonly INoticesFileParserService noticesFileParserService;

    public RelayCommand Print { get; set; }

    public NoticesViewModel(INoticesFileParserService noticesFileParserService)
    {
        this.noticesFileParserService = noticesFileParserService;
        // The command wraps PrintFlowDocument, so invoking Print from the view runs the whole
        // copy-and-print sequence.
        Print = new RelayCommand(new Action(PrintFlowDocument));
    }

    void PrintFlowDocument()
    {
        // Serializes the freshly built document to XAML and loads it back, giving the separate
        // FlowDocument whose page size is changed and printed.
        String txt = XamlWriter.Save(flowDoc);
        StringReader stringReader = new StringReader(txt);
        XmlReader xmlReader = XmlReader.Create(stringReader);
        FlowDocument printDoc = XamlReader.Load(xmlReader) as FlowDocument;
        PrintDialog printDialog = new PrintDialog();
        bool? d = printDialog.ShowDialog();
        // ShowDialog returns true only when the user confirms, and printing happens only in that
        // case.
        bool b = d.Value;
        if (b)
        {
            // Matching the page size to the printer's printable area makes the paginator lay out
            // pages that fit the sheet.
            printDoc.PageHeight = printDialog.PrintableAreaHeight;
            printDoc.PageWidth = printDialog.PrintableAreaWidth;
            IDocumentPaginatorSource idpSource = printDoc;
            printDialog.PrintDocument(idpSource.DocumentPaginator, NoticesStrings.PRINT_DOCUMENT_DESCRIPTION);
        }
    }

    /// <summary>
    /// The explicit interface member forwards to the base class name lookup.
    /// </summary>
    string IPageViewModel.GetViewModelName()
    {
        return base.GetViewModelName();
    }
}
