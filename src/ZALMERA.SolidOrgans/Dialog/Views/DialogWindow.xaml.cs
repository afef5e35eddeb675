/*
 * Window that hosts a dialog view and exposes the chosen button in a public field.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.Dialog.Views
{
    /// <summary>
    /// Interaction logic for DialogWindow.xaml
    /// </summary>
    public partial class DialogWindow : Window
    {
        /// <summary>
        /// Stays None until a hosted view stores its button's result.
        /// </summary>
        public MessageBoxResult result = MessageBoxResult.None;
        public DialogWindow()
        {
            InitializeComponent();
        }
    }
}
