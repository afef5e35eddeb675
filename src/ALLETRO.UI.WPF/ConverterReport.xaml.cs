/*
 * Code-behind for a WPF user control; its constructor takes samples and a page counter and loads
 * the control's XAML-defined layout.
 */
using ZALMERA.Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using SD = System.Drawing;

namespace ALLETRO.UI.WPF;
/// <summary>
/// Interaction logic for ConverterReport.xaml
/// </summary>
public partial class ConverterReport : UserControl
{
    public ConverterReport(
        List<SampleInFastq> samples,
        int pageCounter)
    {
        this.InitializeComponent();
    }
}
