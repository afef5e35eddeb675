/*
 * Picks the dual-donor or single-donor monitoring summary template for a ProjectV3 by looking up a
 * named resource from the container. Any other item gives null, so no template is chosen.
 */
using ZALMERA.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ALLETRO.UI.WPF
{
    public class MonitoringSummaryTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate? SelectTemplate(object item, DependencyObject container)
        {
            ProjectV3 projectV3 = item as ProjectV3;
            FrameworkElement element = container as FrameworkElement;

            if (projectV3 is null)
            {
                return null;
            }

            if (projectV3.Screening.DualDonor)
            {
                // FindResource throws when no resource with this key can be reached from the
                // container.
                return element.FindResource("MonitoringSummaryTabControlDualDonorTemplate") as DataTemplate;
            }

            return element.FindResource("MonitoringSummaryTabControlSingleDonorTemplate") as DataTemplate;
        }
    }
}
