
/*
 * Holds four on/off settings as plain read-write properties over private fields, with no
 * validation or change notification; a new instance starts with every flag false, the bool
 * default.
 */
namespace ZALMERA.Model
{
    public class SoftwareSettingsChimPlus
    {
        private bool multiThreadConversion;
        private bool displayIndividualSelector;
        private bool displayCVPercent;
        private bool useOnlineLoginMode;

        public bool MultiThreadConversion { get => multiThreadConversion; set => multiThreadConversion = value; }

        public bool DisplayIndividualSelector { get => displayIndividualSelector; set => displayIndividualSelector = value; }

        public bool DisplayCVPercent { get => displayCVPercent; set => displayCVPercent = value; }

        public bool UseOnlineLoginMode { get => useOnlineLoginMode; set => useOnlineLoginMode = value; }
    }
}
