/*
 * Supplies notices content as a WPF FlowDocument built by the implementing service.
 */
using System.Windows.Documents;

namespace ZALMERA.SolidOrgans.View.Notices.Resources
{
    public interface INoticesFileParserService
    {
        FlowDocument SetFlowDocumentContent();
    }
}
