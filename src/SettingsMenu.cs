/*
 * Dialog that edits the port and baud rate as text; Save closes it with DialogResult.Yes, and
 * Cancel or Esc with DialogResult.Cancel.
 */
using System.Windows.Forms;


namespace Rebut_MK2018_v1
{
    /// <summary>
    /// Окно "Настройки": порт и скорость обмена
    /// </summary>
    public partial class SettingsMenu : Form
    {
        public SettingsMenu()
        {
            InitializeComponent();
        }

        public string Port_Setup
        {
            get { return textBoxPort.Text; }
            set { textBoxPort.Text = value; }
        }

        /// <summary>
        /// The text is passed through as is; nothing here checks that it is a number.
        /// </summary>
        public string BaudRate_Setup
        {
            get { return textBoxBaudRate.Text; }
            set { textBoxBaudRate.Text = value; }
        }
    }
}
