/*
 * Validation result that starts as valid, stamped with the local time of its creation, until a
 * caller changes it.
 */
using System;

namespace ZALMERA.Model.LogModels
{
    public class ValidationState
    {
        public bool IsValid { get; set; }
        public DateTime LatestValidationDate { get; set; }

        public ValidationState() 
        { 
            IsValid= true;
            LatestValidationDate = DateTime.Now;
        }
    }
}
