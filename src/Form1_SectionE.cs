using System;
using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: to be replaced by the section E helper.
    public partial class Form1 : Form
    {
        private void SubscribeNetworkBandAndChat(NetworkBandAndChat n) { }
    }
}
