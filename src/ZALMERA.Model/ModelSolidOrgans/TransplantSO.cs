/*
 * Extends Subject with transplant details (related flag, transplantation type, date). Each setter
 * raises RaisePropertyChanged with its property name.
 */
using System;
using ZALMERA.Model.Extensions;

namespace ZALMERA.Model.ModelSolidOrgans;

public class TransplantSO : Subject
{
    private bool relatedToOldPatient;
    private TransplantationType transplantationType;
    private DateTime transplantTime;

    public bool Related
    {
        get => relatedToOldPatient;
        set
        {
            relatedToOldPatient = value;
            RaisePropertyChanged("Related");
        }
    }

    public TransplantationType TransplantationType
    {
        get => transplantationType;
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
            // An unset field holds the default DateTime, whose year is 1. The first read replaces
            // it with the current time and keeps that value for later reads, without raising a
            // change notification.
            if (transplantTime.Year == 1) transplantTime = DateTime.Now;
            return transplantTime;
        }
        set
        {
            transplantTime = value;
            RaisePropertyChanged("TransplantationDate");
        }
    }
}
