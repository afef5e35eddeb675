/*
 * Turns a bound ProjectSO into the rows shown in the screening details grid. A project that is
 * missing, has no screening, or fails InitializeProjectIfValid yields null; otherwise a
 * ScreeningDetailsReshaperViewModel built on it supplies the list.
 */
using System;
using System.Windows.Data;
using System.Windows;
using ZALMERA.SolidOrgans.Services;
using ZALMERA.Model;

namespace ZALMERA.SolidOrgans.View.ScreeningDetails.Resources
{
    public class ScreeningToDataTableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ProjectSO project = value as ProjectSO;
            object screeningTable;
            
            // The null checks come first, so InitializeProjectIfValid is only called on a project
            // that has a screening.
            if (project == null || project.Screening == null)
                screeningTable = null;
            else if (!project.InitializeProjectIfValid())
                screeningTable = null;
            else
            {
                ScreeningDetailsReshaperViewModel viewModel = new ScreeningDetailsReshaperViewModel(project);
                screeningTable = viewModel.GetScreeningDetailsList();
            }
            return screeningTable;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
        {
            // Binding is one-way, so edits in the grid are never pushed back to the project.
            throw new NotSupportedException();
        }
    }
}
