/*
 * Holds donor-specific transplant data on top of PersonHLALoss, and each setter raises a
 * property-changed notification.
 */
using System;

namespace ZALMERA.Model.ModelHLALoss
{
    public class DonorHLALoss : PersonHLALoss
    {
        private bool related;
        private TransplantationType transplantationType;
        private DateTime transplantationDate;

        public bool Related
        {
            get
            {
                return related;
            }

            set
            {
                related = value;
                RaisePropertyChanged("Related");
            }
        }

        public TransplantationType TransplantationType
        {
            get
            {
                return transplantationType;
            }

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
                // Year 1 means the field still holds default(DateTime). The first read then stores
                // the current time, so later reads return that same moment, and no change
                // notification is raised for it.
                if (transplantationDate.Year == 1)
                {
                    transplantationDate = DateTime.Now;
                }

                return transplantationDate;
            }

            set
            {
                transplantationDate = value;
                RaisePropertyChanged("TransplantationDate");
            }
        }

        public DonorHLALoss()
        {
        }
    }
}
