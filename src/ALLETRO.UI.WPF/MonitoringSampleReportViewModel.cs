/*
 * Holds the inputs for one monitoring-sample report (the sample, the selected individual, a
 * decimal-place count and a project ID) as bindable properties. Each setter stores the value, then
 * passes the property's name to RaisePropertyChanged so a bound view can refresh. The constructor
 * fills all four through those setters.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using System.Windows;

namespace ALLETRO.UI.WPF
{
    public class MonitoringSampleReportViewModel : ViewModelBase
    {
        string _projectID;
        public string ProjectID
        {
            get
            {
                return _projectID;
            }
            set
            {
                _projectID = value;
                // The string literal must stay equal to the property's name if the property is
                // renamed.
                RaisePropertyChanged("ProjectID");
            }

        }

        MonitoringSampleV3 _currentSample;
        public MonitoringSampleV3 CurrentSample
        {
            get
            {
                return _currentSample;
            }
            set
            {
                _currentSample = value;
                RaisePropertyChanged("CurrentSample");
            }

        }

        string _selectedIndividual;
        public string SelectedIndividual
        {
            get
            {
                return _selectedIndividual;
            }
            set
            {
                _selectedIndividual = value;
                RaisePropertyChanged("SelectedIndividual");
            }

        }

        /// <summary>
        /// There is no range check, so any int, including zero or a negative value, is stored and
        /// handed to bindings as given.
        /// </summary>
        int _decimalPoints;
        public int NumberOfDecimalPoints
        {
            get
            {
                return _decimalPoints;
            }
            set
            {
                _decimalPoints = value;
                RaisePropertyChanged("NumberOfDecimalPoints");
            }
        }


        public MonitoringSampleReportViewModel(MonitoringSampleV3 sample, string selectedIndividual, int numberOfDecimalPoints, string projectID)
        {
            this.CurrentSample = sample;
            this.SelectedIndividual = selectedIndividual;
            this.NumberOfDecimalPoints = numberOfDecimalPoints;
            this.ProjectID = projectID;
        }

    }
}
