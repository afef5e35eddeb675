/*
 * Shows a DevExpress line chart of the lines supplied by a GraphViewModel built from the given
 * project, and lets the user open a print preview of it. The constructor creates that view model
 * and makes it the DataContext. When the control loads, the diagram's series are rebuilt from the
 * view model's GraphLines, one marked line series per entry. The report button prints the same
 * chart control on landscape A4, with the document named after the project ID.
 */
using ZALMERA.SolidOrgans.View.ProjectPage;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace ZALMERA.SolidOrgans.View.Graph;

/// <summary>
/// Interaction logic for GraphView.xaml
/// </summary>
public partial class GraphView : UserControl
{
    private GraphViewModel _graphViewModel;

    public GraphView(ProjectViewModel projectViewmodel)
    {
        InitializeComponent();
        _graphViewModel = new GraphViewModel(projectViewmodel);
        DataContext = _graphViewModel;
    }



    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {

        // The direct cast requires the chart's Diagram to be an XYDiagram2D.
        DevExpress.Xpf.Charts.XYDiagram2D diagram = (DevExpress.Xpf.Charts.XYDiagram2D)chartControl1.Diagram;

        // Clear existing series  
        diagram.Series.Clear();

        // Add new series  
        foreach (var series in _graphViewModel.GraphLines)
        {
            // Each key becomes the series display name, which the crosshair label shows through
            // {S}.
            diagram.Series.Add(AddLineSeries(series.Key, series.Value));
        }

    }

    private DevExpress.Xpf.Charts.LineSeries2D AddLineSeries(string lineName, List<DevExpress.Xpf.Charts.SeriesPoint> points)
    {
        DevExpress.Xpf.Charts.LineSeries2D lineSeries = new DevExpress.Xpf.Charts.LineSeries2D();
        lineSeries.DisplayName = lineName;
        lineSeries.Points.AddRange(points);

        lineSeries.MarkerVisible = true;

        // Only a value of exactly 1 selects one decimal; any other value, such as 0 or 3, gives
        // two decimals.
        if (_graphViewModel.NumberOfDecimalPlaces == 1)
            lineSeries.CrosshairLabelPattern = "{S} % cfDNA  {V:N1}";
        else
            lineSeries.CrosshairLabelPattern = "{S} % cfDNA  {V:N2}";

        lineSeries.MarkerModel = new DevExpress.Xpf.Charts.CircleMarker2DModel();
        return lineSeries;

    }

    private void Report_Click(object sender, RoutedEventArgs e)
    {
        string? projectId = _graphViewModel?.ProjectId;

        string subFileName;
        // A null or whitespace ID gives "graph_report"; an ID "P7" gives "graph_report_P7".
        if(string.IsNullOrWhiteSpace(projectId))
            subFileName = "graph_report";
        else
            subFileName = "graph_report_" + projectId;

        // Set up the report for the chartcontrol
        DevExpress.Xpf.Printing.PrintableControlLink link1 = new DevExpress.Xpf.Printing.PrintableControlLink(chartControl1);
        link1.DocumentName = subFileName;
        link1.Landscape = true;
        // Margins are left, right, top and bottom in hundredths of an inch.
        link1.Margins = new System.Drawing.Printing.Margins(10, 10, 100, 60);
        link1.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;

        // Set the print size mode to fit to one page
        chartControl1.PrintOptions = new DevExpress.Xpf.Charts.ChartPrintOptions { SizeMode = DevExpress.Xpf.Charts.PrintSizeMode.NonProportionalZoom };

        // Display PrintPreview
        DevExpress.Xpf.Printing.PrintHelper.ShowPrintPreview(this, link1);
    }

}
