/*
 * Adds one settable SelectedSubject string to the members inherited from GeneralProjectInfoBase.
 */
namespace ZALMERA.Model
{
    /// <summary>
    /// GeneralProjectInfoSO class
    /// </summary>
    public class GeneralProjectInfoSO : GeneralProjectInfoBase
    {
        #region Getter/Setter

        /// <summary>
        /// Null until assigned; the setter accepts any string without checks.
        /// </summary>
        public string SelectedSubject { get; set; }

        #endregion
    }
}
