/*
 * Supplies a WPF user control that exposes one string dependency property, FormHeader, so header
 * text can be set or bound from markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Printing;
using ZALMERA.Common;

namespace ZALMERA.SolidOrgans.View.ScreeningProfile
{
    /// <summary>
    /// Interaction logic for Transplant1Info.xaml
    /// </summary>
    public partial class Transplant1Info : UserControl
    {
        public Transplant1Info()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The registered name must match the wrapper property; an unset header defaults to an
        /// empty string.
        /// </summary>
        public static readonly DependencyProperty FormHeaderProperty =
            DependencyProperty.Register("FormHeader", typeof(string), typeof(Transplant1Info),
                new PropertyMetadata(string.Empty));

        public string FormHeader
        {
            // Bindings bypass this wrapper, so keep the accessors free of logic.
            get => (string)GetValue(FormHeaderProperty);
            set => SetValue(FormHeaderProperty, value);
        }
    }
}
