/*
 * Defines the About dialog, a window of fixed labels whose OK button only closes it.
 */
using System;
using System.Windows.Forms;


namespace Rebut_MK2018_v1
{
    /// <summary>
    /// Окно "О программе" 
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
        }

        private void button_about_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
