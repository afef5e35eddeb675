/*
 * Holds one named set of corrections: an id, a source file name, a creation time and a map from
 * string key to float value.
 */
using System;
using System.Collections.Generic;

namespace ZALMERA.Model.ModelHLALoss
{
    public class CorrectionArray
    {
        public string Id;
        public string FileName;
        public DateTime DateOfCreation;

        public Dictionary<string, float> CorrectionArrayData;

        public CorrectionArray()
        {
            this.CorrectionArrayData = new Dictionary<string, float>();
        }
        
        /// <summary>
        /// Keeps the caller's dictionary reference, so the caller's later changes show up here, and
        /// a null argument leaves CorrectionArrayData null.
        /// </summary>
        public CorrectionArray(string id, string fileName, DateTime dateOfCreation, Dictionary<string, float> correctionArrayData)
        {
            this.Id = id;
            this.FileName = fileName;
            this.DateOfCreation = dateOfCreation;
            this.CorrectionArrayData = correctionArrayData;
        }
    }
}
