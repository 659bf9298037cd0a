using System;
using System.Windows.Forms;
using SensorEvaluationBoardComms;

namespace SensorClassExampleProject
{
    /// <summary>
    /// Communication terminal view: shows each line received from the board and sends a typed
    /// command on Enter.
    /// </summary>
    public partial class frmTerminal : Form
    {
        public frmTerminal()
        {
            InitializeComponent();
        }

        private void frmTerminal_Load(object sender, EventArgs e)
        {
            frmMain.pelderixCEB.lineReceived += new SensorEvaluationBoard.MessageTransferEventHandler(seb_lineReceived);
        }

        private void frmTerminal_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmMain.pelderixCEB.lineReceived -= new SensorEvaluationBoard.MessageTransferEventHandler(seb_lineReceived);
        }

        void seb_lineReceived(object sender, string data)
        {
            // Lines arrive on the serial port's thread and are re-posted to the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => {
                    seb_lineReceived(sender, data);
                }));
                return;
            }
            txtReceived.AppendText(data);
        }

        private void txtCommand_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                frmMain.pelderixCEB.sendCommand(txtCommand.Text + "\r\n");
                txtCommand.Clear();
                e.Handled = true;
            }
        }
    }
}
