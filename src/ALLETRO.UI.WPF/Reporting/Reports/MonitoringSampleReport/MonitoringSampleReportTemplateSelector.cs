/*
 * Picks one of three resource templates for a monitoring sample: an empty template when there is
 * no item, otherwise a dual-donor or single-donor template chosen by the sample's DualDonorSample
 * flag. Lookups go through FindResource on the container, so the keys must be reachable from that
 * element's resource tree.
 */
using ZALMERA.Model;
using System.Windows;
using System.Windows.Controls;

namespace ALLETRO.UI.WPF.Reporting.Reports.MonitoringSampleReport
{
    public class MonitoringSampleReportTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate instanceTemplate;
            // The container is used only to look up resources; FindResource throws if a key is not
            // found.
            var element = container as FrameworkElement;

            // A null item means no sample is bound, which gets the "Empty" template rather than a
            // donor template.
            if (item == null)
            {
                instanceTemplate = element.FindResource("Empty.Monitoring.Sample.Template") as DataTemplate;
            }
            else
            {
                var ms = item as MonitoringSampleV3;
                var isDualDonor = ms.DualDonorSample;
                if (isDualDonor)
                {
                    instanceTemplate = element.FindResource("DualDonor.Monitoring.Sample.Template") as DataTemplate;
                }
                else
                {
                    instanceTemplate = element.FindResource("SingleDonor.Monitoring.Sample.Template") as DataTemplate;
                }                
            }

            // This is the template found for the branch taken; it can be null if the resource
            // exists but is not a DataTemplate.
            return instanceTemplate;
        }
    }
}
