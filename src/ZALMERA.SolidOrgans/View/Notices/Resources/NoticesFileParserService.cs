/*
 * Reads the notices text from an application resource and turns it into a FlowDocument. The text
 * is split into paragraphs at each opening header tag; each paragraph is split again at the
 * closing tag into a bold heading and plain body. Each pair becomes a styled Paragraph in its own
 * ListItem inside an unbulleted List, which is the document's only block.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace ZALMERA.SolidOrgans.View.Notices.Resources;

public class NoticesFileParserService : INoticesFileParserService
{
    public FlowDocument SetFlowDocumentContent()
    {
        string? ToDoTxt = null;
        try
        {
            ToDoTxt = GetText();
        }
        catch (Exception ex)
        {
            // Read errors are written to the console and swallowed, leaving the text null.
            Console.WriteLine(ex.Message);
        }
        // Empty or failed reads return null instead of an empty document.
        if (string.IsNullOrEmpty(ToDoTxt)) return default!;
        var list = CreateList(ToDoTxt);
        FlowDocument flowDoc = new FlowDocument();
        flowDoc.Blocks.Add(list);
        return flowDoc;
    }
    static string GetText()
    {
        // The pack URI resolves to a resource built into the application; the reader is disposed
        // in the finally block even when reading fails.
        StreamReader reader = new StreamReader(Application.GetResourceStream(new Uri(NoticesStrings.NOTICES_TEXT_FILE_PATH)).Stream);
        string text;
        try { text = reader.ReadToEnd(); }
        finally { reader?.Dispose(); }
        return text;
    }
    static List CreateList(string txt)
    {
        var paragraphs = SplitText(txt);
        // MarkerStyle None hides bullets, so items read as plain paragraphs.
        var list = new List { MarkerStyle = TextMarkerStyle.None };
        foreach (var paragraph in paragraphs)
        {
            var paragraphContent = CreateParagraphContent(paragraph);
            list.ListItems.Add(CreateListItem(paragraphContent));
        }
        return list;
    }
    static string[] SplitText(string txt)
    {
        // For "<header>A</header>x<header>B</header>y", the split gives "A</header>x" and
        // "B</header>y"; RemoveEmptyEntries drops the empty piece before the first tag.
        string[] result = txt.Trim().Split(new string[] { NoticesStrings.NOTICES_PARAGRAPH_DELIMITER }, StringSplitOptions.RemoveEmptyEntries);
        return result;
    }
    static Paragraph CreateParagraphContent(string paragraph)
    {
        // Splitting "A</header>x" without removing empties gives "A" and "x", keeping positions
        // stable even when the heading or body is empty.
        Paragraph result = CreateParagraph(paragraph.Split(new string[] { NoticesStrings.NOTICES_LAYOUT_ELEMENTS_DELIMITER }, StringSplitOptions.None));
        return result;
    }
    static Paragraph CreateParagraph(string[] elements)
    {
        // Element 0 is the heading and element 1 the body. Each paragraph therefore needs a
        // closing tag, and any text after a second closing tag is not shown.
        Bold bold = new Bold(new Run(elements[0]));
        Run run = new Run(elements[1]);
        Paragraph p = new Paragraph()
        {
            FontFamily = new FontFamily(NoticesStrings.FONTFAMILY),
            FontStyle = FontStyles.Normal,
            FontSize = 16
        };
        p.Inlines.Add(bold);
        p.Inlines.Add(run);
        return p;
    }
    static ListItem CreateListItem(Paragraph paragraphContent)
    {
        ListItem li = new ListItem();
        li.Blocks.Add(paragraphContent);
        return li;
    }
}
