/*
 * Chooses a summary template from the nearest enclosing UserControl: its
 * MonitoringDetailsViewModel's DisplayCV flag picks the CV or non-CV template, and any other data
 * context falls back to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALMERA.SolidOrgans.View.MonitoringDetails;

public class TotalSummaryTemplateSelector : DataTemplateSelector
{
    public DataTemplate TemplateWithCV { get; set; }
    public DataTemplate TemplateWithoutCV { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        var element = container as FrameworkElement;
        var view = FindAncestor<UserControl>(element);
        MonitoringDetailsViewModel? viewModel = view?.DataContext as MonitoringDetailsViewModel;

        if (viewModel is null)
            return base.SelectTemplate(item, container);

        return viewModel.DisplayCV ? TemplateWithCV : TemplateWithoutCV;
    }

    /// <summary>
    /// Walks parent links upward, testing the start node first, and returns null once the root is
    /// passed without a match.
    /// </summary>
    private T? FindAncestor<T>(DependencyObject? current) where T : DependencyObject
    {
        do
        {
            if (current is T tParent)
                return tParent;
            current = VisualTreeHelper.GetParent(current);
        } while (current is not null);

        return null;
    }
}
