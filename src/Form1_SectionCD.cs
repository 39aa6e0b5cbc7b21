using System;
using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: to be replaced by the section CD helper.
    public partial class Form1 : Form
    {
        private void lvDXSpot_Click(object sender, EventArgs e) { }
        private void SubscribeRigInterface(RigInterface rig) { }
    }
}
