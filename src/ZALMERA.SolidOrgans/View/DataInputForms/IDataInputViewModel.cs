/*
 * Describes a data-input view model that holds a screening sample, reports whether it was updated
 * and can be submitted, and returns its result.
 */
using ZALMERA.Model.ModelSolidOrgans;
using System.Collections.Generic;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    public interface IDataInputViewModel
    {
        ScreeningSampleSO ScreeningSample { get; set; }
        IEnumerable<string> InUseSampleFilePaths { get; }
        void SetErrorMessage(string message);
        string GetID();
        bool HasBeenUpdated();
        /// <summary>
        /// The result is typed as object, so callers must cast it to the type they expect.
        /// </summary>
        object GetResult();
        bool GetCanSubmit();
        string GetFullName();
        string GetMoreInfo();
    }
}
