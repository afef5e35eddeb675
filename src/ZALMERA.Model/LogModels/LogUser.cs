/*
 * Plain data holder for a user's name, SID, UTC login time, machine, domain and authentication
 * type. Nothing here fills in or checks these values.
 */
namespace ZALMERA.Model.LogModels
{
    public class LogUser
    {
        public string Username { get; set; }
        public string UserSid { get; set; }
        public DateTime LoginTimeUtc { get; set; }
        public string MachineName { get; set; }
        public string Domain { get; set; }
        public string AuthenticationType { get; set; }
    }
}
