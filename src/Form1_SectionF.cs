using System;
using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: to be replaced by the section F helper.
    public partial class Form1 : Form
    {
        private void SubscribeCWSendingComplete() { }
    }
}
