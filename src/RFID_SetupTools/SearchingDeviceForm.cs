/*
 * A Windows Forms window whose constructor only builds its designer-defined controls.
 */
using System;
using System.Windows.Forms;

namespace RFID_SetupTools
{
    public partial class SearchingDeviceForm : Form
    {
        public SearchingDeviceForm()
        {
            InitializeComponent();
        }
    }
}
