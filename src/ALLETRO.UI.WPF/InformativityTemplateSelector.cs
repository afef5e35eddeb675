/*
 * Picks the informativity data template by resource key: the dual-donor template when the bound
 * Screening has DualDonor set, otherwise the single-donor one, looked up from the container's
 * resources.
 */
using System.Windows;
using System.Windows.Controls;
using ZALMERA.Model;

namespace ALLETRO.UI.WPF;

public class InformativityTemplateSelector : DataTemplateSelector
{
    public override DataTemplate? SelectTemplate(object item, DependencyObject container)
    {
        DataTemplate? dt = null;

        var element = container as FrameworkElement;
        // A null item falls back to the single-donor template.
        if (item != null)
        {
            var scr = item as Screening;
            var isDualDonor = scr.DualDonor;
            if (isDualDonor)
                dt = element.FindResource("DualDonorInformativityTemplate") as DataTemplate;
            else
                dt = element.FindResource("SingleDonorInformativityTemplate") as DataTemplate;
        }
        else
            dt = element.FindResource("SingleDonorInformativityTemplate") as DataTemplate;

        return dt;
    }
}
