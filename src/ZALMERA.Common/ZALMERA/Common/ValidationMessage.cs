namespace ZALMERA.Common
{
    public class ValidationMessage : CommonBase
    {
        private string _propertyname;
        private string _message;
        public string PropertyName
        {
            get => _propertyname;
            set
            {
                _propertyname = value;
                // This is raised on every assignment, even when the value is unchanged, so
                // bindings refresh each time.
                RaisePropertyChanged(nameof(PropertyName));
            }
        }
        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                RaisePropertyChanged(nameof(Message));
            }
        }
    }
}
