using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: to be replaced by the B helper, one file a form.
    public static class InputBox
    {
        public static DialogResult Display(string title, string prompt, ref string value) { return DialogResult.Cancel; }
    }
    public class frmStatistics : Form { }
    public class frmGraph : Form { }
    public class frmCountryList : Form { }
    public class frmFrequencyPrivileges : Form { }
    public class frmVoiceNavigation : Form { }
    public class frmFENVIDEXLogo : Form { }
    public class frmSplash : Form { }
    public static class SuperCheckPartial
    {
        public static bool SCPEnabled = false;
        public static bool showResultsOnSeperateForm = false;
        public static bool currentlyShowingForm = false;
        public static List<string> Matches(string partialCall) { return new List<string>(); }
    }
    public class frmSuperCPSettings : Form { }
    public class frmSCP : Form { public frmSCP(TextBox callTextBox) { } }
}
