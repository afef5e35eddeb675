/*
 * Code-behind with no logic of its own: the constructor only loads the control's XAML-defined
 * layout through InitializeComponent.
 */
namespace ZALMERA.SolidOrgans.View.ScreeningDetails;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;

/// <summary>Interaction logic for ScreeningDetailsInvalidProject.xaml</summary>
public partial class ScreeningDetailsInvalidProject : UserControl
{
    public ScreeningDetailsInvalidProject() { InitializeComponent(); }
}
