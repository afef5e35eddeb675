namespace ZALMERA.SolidOrgans.View.Converter
{
    #region

    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for ConverterPage.xaml
    /// </summary>
    public partial class ConverterPage : Page
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ConverterPage" /> class.
        /// </summary>
        public ConverterPage()
        {
            // Loads the markup for this page. It must run before any named element from the XAML
            // is used.
            this.InitializeComponent();
        }

        #endregion
    }
}
