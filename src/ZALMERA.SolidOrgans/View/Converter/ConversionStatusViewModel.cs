/*
 * Holds the enabled state of the converter screen's controls plus three mode flags, and switches
 * them between fixed combinations. Each of the ten flags is a public property whose setter stores
 * the value and then calls RaisePropertyChanged with the property's own name. Each of the eight
 * mode methods assigns all ten properties, so the result of a call depends only on which method
 * was called and never on the state before it. No method checks the current mode, so any sequence
 * of calls is accepted and the order is up to the callers.
 */
namespace ZALMERA.SolidOrgans.View.Converter
{
    using ZALMERA.Common;

    public class ConversionStatusViewModel : ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Starting values before any mode method runs: the list, both browse actions and Stop are
        /// enabled, and every other flag is false, including all three mode flags.
        /// </summary>
        private bool _isListEnabled = true;
        private bool _isFASTQBrowseEnabled = true;
        private bool _isDestinationBrowseEnabled = true;
        private bool _isConvertEnabled = false;
        private bool _isStopEnabled = true;
        private bool _isResetEnabled = false;
        private bool _isPrintReportEnabled = false;
        /// <summary>
        /// At most one of these three mode flags is true after any mode method.
        /// BeginFASTQBrowseMode, BeginDestinationBrowseMode, InvalidFilesMode, EndConvertMode and
        /// GoToStoppedMode leave all three false.
        /// </summary>
        private bool _isInReadyToConvertMode = false;
        private bool _isInConvertingMode = false;
        private bool _isInStoppingMode = false;

        #endregion

        #region Validation Properties

        #region IsListEnabled
        /// <summary>
        /// The setter raises the notification on every assignment, even when the new value equals
        /// the old one, and every other property here follows the same pattern.
        /// </summary>
        public bool IsListEnabled
        { 
            get 
            { 
                return this._isListEnabled; 
            } 
            set
            {
                this._isListEnabled = value;
                RaisePropertyChanged("IsListEnabled");
            } 
        }
        #endregion

        #region IsFASTQ Browse Enabled
        public bool IsFASTQBrowseEnabled
        { 
            get 
            { 
                return this._isFASTQBrowseEnabled; 
            } 
            set 
            { 
                this._isFASTQBrowseEnabled = value;
                RaisePropertyChanged("IsFASTQBrowseEnabled");
            } 
        }
        #endregion

        #region IsDestinationBrowseEnabled
        public bool IsDestinationBrowseEnabled
        { 
            get 
            {
                return this._isDestinationBrowseEnabled;
            } 
            set
            {
                this._isDestinationBrowseEnabled = value;
                RaisePropertyChanged("IsDestinationBrowseEnabled");
            } 
        }
        #endregion

        #region IsConvertEnabled
        public bool IsConvertEnabled
        { 
            get 
            {
                return this._isConvertEnabled;
            } 
            set
            {
                this._isConvertEnabled = value;
                RaisePropertyChanged("IsConvertEnabled");
            } 
        }
        #endregion

        #region IsStopEnabled
        public bool IsStopEnabled
        {
            get
            {
                return this._isStopEnabled;
            }
            set
            {
                this._isStopEnabled = value;
                RaisePropertyChanged("IsStopEnabled");
            }
        }
        #endregion

        #region IsResetEnabled
        public bool IsResetEnabled
        {
            get
            {
                return this._isResetEnabled;
            }
            set
            {
                this._isResetEnabled = value;
                RaisePropertyChanged("IsResetEnabled");
            }
        }
        #endregion

        #region IsPrintReportEnabled
        public bool IsPrintReportEnabled
        {
            get
            {
                return this._isPrintReportEnabled;
            }
            set
            {
                this._isPrintReportEnabled = value;
                RaisePropertyChanged("IsPrintReportEnabled");
            }
        }
        #endregion

        #region IsInReadyToConvertMode
        /// <summary>
        /// True only after EndBrowseMode, which is also the only mode that enables Convert.
        /// </summary>
        public bool IsInReadyToConvertMode
        {
            get
            {
                return this._isInReadyToConvertMode;
            }
            set
            {
                this._isInReadyToConvertMode = value;
                RaisePropertyChanged("IsInReadyToConvertMode");
            }
        }
        #endregion

        #region IsInConvertingMode
        public bool IsInConvertingMode
        {
            get
            {
                return this._isInConvertingMode;
            }
            set
            {
                this._isInConvertingMode = value;
                RaisePropertyChanged("IsInConvertingMode");
            }
        }
        #endregion

        #region IsInStoppingMode
        public bool IsInStoppingMode
        {
            get
            {
                return this._isInStoppingMode;
            }
            set
            {
                this._isInStoppingMode = value;
                RaisePropertyChanged("IsInStoppingMode");
            }
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Only the list and FASTQ browse stay enabled. Reset is off, which is the one difference
        /// from InvalidFilesMode.
        /// </summary>
        public void BeginFASTQBrowseMode()
        {
            IsListEnabled = true;
            IsFASTQBrowseEnabled = true;
            IsDestinationBrowseEnabled = false;
            IsConvertEnabled = false;
            IsStopEnabled = false;
            IsResetEnabled = false;
            IsPrintReportEnabled = false;
            IsInReadyToConvertMode = false;
            IsInConvertingMode = false;
            IsInStoppingMode = false;
        }

        /// <summary>
        /// Moves the browse focus: FASTQ browse is turned off, destination browse is turned on, and
        /// Reset is enabled.
        /// </summary>
        public void BeginDestinationBrowseMode()
        {
            IsListEnabled = true;
            IsFASTQBrowseEnabled = false;
            IsDestinationBrowseEnabled = true;
            IsConvertEnabled = false;
            IsStopEnabled = false;
            IsResetEnabled = true;
            IsPrintReportEnabled = false;
            IsInReadyToConvertMode = false;
            IsInConvertingMode = false;
            IsInStoppingMode = false;
        }

        /// <summary>
        /// Sets the same flags as BeginFASTQBrowseMode except that IsResetEnabled is true.
        /// </summary>
        public void InvalidFilesMode()
        {
            IsListEnabled = true;
            IsFASTQBrowseEnabled = true;
            IsDestinationBrowseEnabled = false;
            IsConvertEnabled = false;
            IsStopEnabled = false;
            IsResetEnabled = true;
            IsPrintReportEnabled = false;
            IsInReadyToConvertMode = false;
            IsInConvertingMode = false;
            IsInStoppingMode = false;
        }

        /// <summary>
        /// Both browse actions are disabled while Convert and Reset are enabled and the ready flag
        /// is set. For example, calling this and then BeginConvertingMode turns IsConvertEnabled
        /// from true to false and IsStopEnabled from false to true, raising ten notifications per
        /// call.
        /// </summary>
        public void EndBrowseMode()
        {
            IsListEnabled = true;
            IsFASTQBrowseEnabled = false;
            IsDestinationBrowseEnabled = false;
            IsConvertEnabled = true;
            IsStopEnabled = false;
            IsResetEnabled = true;
            IsPrintReportEnabled = false;
            IsInReadyToConvertMode = true;
            IsInConvertingMode = false;
            IsInStoppingMode = false;
        }

        /// <summary>
        /// Locks the list, browsing, Convert and Reset, so Stop is the only action left enabled
        /// while converting.
        /// </summary>
        public void BeginConvertingMode()
        {
            IsListEnabled = false;
            IsFASTQBrowseEnabled = false;
            IsDestinationBrowseEnabled = false;
            IsConvertEnabled = false;
            IsStopEnabled = true;
            IsResetEnabled = false;
            IsPrintReportEnabled = false;
            IsInReadyToConvertMode = false;
            IsInConvertingMode = true;
            IsInStoppingMode = false;
        }

        /// <summary>
        /// Leaves only Reset and PrintReport enabled; the list stays locked and no mode flag is
        /// set.
        /// </summary>
        public void EndConvertMode()
        {
            IsListEnabled = false;
            IsFASTQBrowseEnabled = false;
            IsDestinationBrowseEnabled = false;
            IsConvertEnabled = false;
            IsStopEnabled = false;
            IsResetEnabled = true;
            IsPrintReportEnabled = true;
            IsInReadyToConvertMode = false;
            IsInConvertingMode = false;
            IsInStoppingMode = false;
        }

        /// <summary>
        /// Every enabled flag is false here, including Stop and Reset, so no action is enabled
        /// until another mode method runs.
        /// </summary>
        public void BeginStoppingMode()
        {
            IsListEnabled = false;
            IsFASTQBrowseEnabled = false;
            IsDestinationBrowseEnabled = false;
            IsConvertEnabled = false;
            IsStopEnabled = false;
            IsResetEnabled = false;
            IsPrintReportEnabled = false;
            IsInReadyToConvertMode = false;
            IsInConvertingMode = false;
            IsInStoppingMode = true;
        }

        /// <summary>
        /// Produces exactly the same ten values as EndConvertMode.
        /// </summary>
        public void GoToStoppedMode()
        {
            IsListEnabled = false;
            IsFASTQBrowseEnabled = false;
            IsDestinationBrowseEnabled = false;
            IsConvertEnabled = false;
            IsStopEnabled = false;
            IsResetEnabled = true;
            IsPrintReportEnabled = true;
            IsInReadyToConvertMode = false;
            IsInConvertingMode = false;
            IsInStoppingMode = false;
        }

        #endregion
    }
}
