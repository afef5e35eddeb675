/*
 * Donor record for the chimerism model, adding relatedness, transplantation type and
 * transplantation date to the inherited person data. Each setter raises a property-change
 * notification, so bound views update.
 */
using System;

namespace ZALMERA.Model.ModelChimPlus
{
    public class DonorChimPlus : PersonChimPlus
    {
        bool related;
        TransplantationType transplantationType;
        DateTime transplantationDate;

        public bool Related
        {
            get { return related; }
            set
            {
                related = value;
                RaisePropertyChanged("Related");
            }
        }
        public TransplantationType TransplantationType
        {
            get { return transplantationType; }
            set
            {
                transplantationType = value;
                RaisePropertyChanged("TransplantationType");
            }
        }
        public DateTime TransplantationDate
        {
            get 
            {
                // A year of 1 means the field still holds the default DateTime value. The first
                // read then stores the current time, so later reads return that same moment, and
                // no change notification is raised for it.
                switch (transplantationDate.Year)
                {
                    case 1:
                        transplantationDate = DateTime.Now;
                        break;
                }
                return transplantationDate;
            }
            set
            {
                transplantationDate = value;
                RaisePropertyChanged("TransplantationDate");
            }
        }

        public DonorChimPlus() :base()
        {
        }
    }
}
