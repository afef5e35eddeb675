/*
 * Shows a monitoring sample in a dialog whose bindings run against a MonitoringSampleViewModel
 * built from the sample, the selected individual and a decimal count. The buttons set DialogResult
 * to true or false and close the window. The caller then reads MonitoringSampleV3, which comes
 * from the view model's SampleToBeSentBack. Two filters split markers into informative and
 * uninformative lists by IsInformative. WarningTypeConverter maps warning levels to application
 * image resources.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ALLETRO.UI.WPF;

/// <summary>
/// Interaction logic for SingleDonorMonitoringSampleView.xaml
/// </summary>
public partial class SingleDonorMonitoringSampleView : ZalmeraDialogWindow
{
    private MonitoringSampleViewModel vm { get; set; }
    public MonitoringSampleV3 MonitoringSampleV3 => vm.SampleToBeSentBack;

    public SingleDonorMonitoringSampleView(MonitoringSampleV3 sample
                                            , string selectedIndividual
                                            , int numberOfDecimalPoints)
    {
        vm = new MonitoringSampleViewModel(sample, selectedIndividual, numberOfDecimalPoints);
        // DataContext is set before InitializeComponent, so bindings created while the XAML loads
        // already see vm.
        DataContext = vm;
        InitializeComponent();
    }

    private void SubmitButton_Click(object sender, RoutedEventArgs e)
    {
        // The DialogResult set here is the value ShowDialog returns to the caller.
        Window.GetWindow(this).DialogResult = true;
        Window.GetWindow(this).Close();
    }

    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        Window.GetWindow(this).DialogResult = false;
        Window.GetWindow(this).Close();
    }

    private void CollectionViewSource_Filter(object sender, FilterEventArgs args)
    {
        MonitoringSampleMarkerV3? marker = args.Item as MonitoringSampleMarkerV3;
        // Any item that is not a MonitoringSampleMarkerV3 makes this filter throw.
        Guard.Against.IsNull(marker, nameof(CollectionViewSource_Filter));

        bool isInformative = marker.IsInformative;

        if (!isInformative)
        {
            args.Accepted = false;
        }
        else
        {
            args.Accepted = true;
        }

    }

    private void UninformativeCollectionView_Filter(object sender, FilterEventArgs e)
    {
        var marker = e.Item as MonitoringSampleMarkerV3;

        // Unlike the informative filter, a non-marker item returns here without an error, and
        // Accepted keeps its current value.
        if (marker is null) return;

        bool uninformative = !marker.IsInformative;

        if (uninformative)
        {
            e.Accepted = true;
        }
        else
        {
            e.Accepted = false;
        }
    }
    
}

public class WarningTypeConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
            return null;

        // This is a direct cast, so a non-null value that is not a WarningLevel throws.
        WarningLevel warningType = (WarningLevel)value;

        bool low = (warningType == WarningLevel.Warning);
        bool minimal = (warningType == WarningLevel.Error);

        object? obj;

        // Warning maps to WarningImage2 and Error to WarningImage3. Every other level returns
        // null.
        if (low)
        {
            obj = Application.Current.Resources["WarningImage2"];
        }
        else if (minimal)
        {
            obj = Application.Current.Resources["WarningImage3"];
        }
        else return null;

        return obj;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The converter works in one direction only.
        throw new NotSupportedException();
    }
}
