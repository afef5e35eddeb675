/*
 * Holds the name, path and last-modified time of a recently opened file as a plain mutable record;
 * the setters do no validation and accept null strings.
 */
namespace ZALMERA.Model
{
    public class RecentlyOpenedFileInfo
    {
        private string name;
        private string path;
        private DateTime dateModified;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public DateTime DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }
    }
}
