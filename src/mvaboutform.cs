/*
 * Builds the about dialog. The constructor fills two disabled text boxes with the product name,
 * the code version taken from MVUpwardPortables and a feature list. Key handling lets F1 open the
 * help file, while Escape or a plain Enter closes the dialog through the same handler as the ok
 * button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MVs2
{
    public partial class MVAboutForm : Form
    {
        public MVAboutForm()
        {
            InitializeComponent();
            // The icon is loaded from an embedded resource located through this form's type.
            this.Icon = new System.Drawing.Icon(this.GetType(), "MVs2_Icon17.ico");
            this.textBoxAbout.Text = "\r\n" +
            "MathVisualizer 2.0 (simple Edition)" + "\r\n" +
            "Version " + MVUpwardPortables.mvVersionNumber_currentCode.getVersionString() + "\r\n" +
            "von\r\n" +
            "Jan Beispielmann, Deutschland";
            this.textBox2.Text = "\r\n" +
            "featuring:" + "\t" + "- lineare u. logarithmische Skalierung" + "\r\n" +
            "\t" + "- Funktionen und Datenreihen" + "\r\n" +
            "\t" + "- Online-Rechner" + "\r\n" +
            "etc.";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MVAboutForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(this, "MVs2Help.chm", HelpNavigator.KeywordIndex, "Über");
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                buttonOk_Click(sender, null);
                return;
            }
            // Enter pressed with Shift, Ctrl or Alt held is ignored.
            if ((e.KeyCode == Keys.Return) && (e.Modifiers == Keys.None))
            {
                buttonOk_Click(sender, null);
            }
        }
    } // =============================================================
}
