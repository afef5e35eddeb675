/*
 * Donor record that adds relatedness, transplantation type and transplantation date to the person
 * data. Each setter raises RaisePropertyChanged with the property's own name.
 */
using System;

namespace ZALMERA.Model.ModelV3
{
    public class Donor: PersonV3

    {
        bool related;

        public bool Related {get { return related; } set { related= value; RaisePropertyChanged("Related"); } }
        TransplantationType transplantationType;
        public TransplantationType TransplantationType { get { return transplantationType; } set { transplantationType = value; RaisePropertyChanged("TransplantationType"); } }
        DateTime transplantationDate;
        /// <summary>
        /// An unset DateTime has year 1, so the first read stores the current time and later reads
        /// return it. This write raises no change notification.
        /// </summary>
        public DateTime TransplantationDate { get { if (transplantationDate.Year == 1) transplantationDate = DateTime.Now; ; return transplantationDate;
            } set{ transplantationDate = value;RaisePropertyChanged("TransplantationDate");
            } }
        
      
    }
}
