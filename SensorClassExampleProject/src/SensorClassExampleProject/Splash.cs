using System.Windows.Forms;

namespace SensorClassExampleProject
{
    /// <summary>
    /// Shown by frmMain_Load while the program starts.
    /// </summary>
    public partial class Splash : Form
    {
        public Splash()
        {
            InitializeComponent();
        }
    }
}
