using ZALMERA.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Provides custom content and container generation logic at a per-item level, based on the 
    /// data types.
    /// </summary>
    public class ProjectSummaryViewTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate? SelectTemplate(object item, DependencyObject container)
        {
            ProjectV3 projectV3 = item as ProjectV3;
            FrameworkElement element = container as FrameworkElement;

            // Null or non-project items get no template, leaving WPF's default.
            if (projectV3 == null)
            {
                return null;
            }

            if (projectV3.Screening.DualDonor)
            {
                return element.FindResource("DualDonorSummaryTemplate") as DataTemplate;
            }

            return element.FindResource("SingleDonorSummaryTemplate") as DataTemplate;
        }
    }
}
