/*
 * Declares the validation, file-picking and date-checking helpers that data-input forms share,
 * without binding callers to one implementation.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    public interface IDataInputCommon
    {
        bool CheckValidity();
        string GetFileFullPathWithNameFromDialog();
        ScreeningSampleSO GetScreeningSampleFromDialog();
        /// <summary>
        /// The previous transplant and the person type are both passed in, so the check can depend
        /// on each of them.
        /// </summary>
        bool VerifyTransplantationDates(TransplantSO previousTransplant, System.DateTime TransplantationDate, PersonTypesSO currentPersonType);
    }
}
