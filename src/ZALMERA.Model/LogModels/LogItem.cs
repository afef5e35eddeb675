/*
 * Log record whose constructor assigns a fresh random GUID as its ID. The date, user, action and
 * details are left for callers to set.
 */
namespace ZALMERA.Model.LogModels
{
    public class LogItem
    {
        public Guid LogID { get; set; }
        public DateTime LogDate { get; set; }
        public LogUser User { get; set; }
        public string Action { get; set; }
        public string Details { get; set; }

        private void SetLogID()
        {
            LogID = Guid.NewGuid();
        }

        public string DisplayID
        {
            get
            {
                // Takes the first 8 characters of the GUID's default hyphenated form, which is its
                // first group. Two items can share this short ID.
                return LogID.ToString().Substring(0, 8);
            }
        }

        public LogItem()
        {
            SetLogID(); 
        }
    }
}
