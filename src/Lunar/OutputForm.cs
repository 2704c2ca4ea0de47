using System.Drawing;
using System.Windows.Forms;

namespace Lunar
{
    /// <summary>
    /// Shows a report in a read-only, scrollable text box in a fixed-pitch font.
    /// </summary>
    internal class OutputForm : Form
    {
        private TextBox outputBox = new TextBox();

        public OutputForm()
        {
            outputBox.Multiline = true;
            outputBox.ReadOnly = true;
            outputBox.WordWrap = false;
            outputBox.ScrollBars = ScrollBars.Both;
            outputBox.Dock = DockStyle.Fill;
            outputBox.Font = new Font(FontFamily.GenericMonospace, 9f);
            Controls.Add(outputBox);
            ClientSize = new Size(560, 640);
            Text = "Lunar Output";
            // A focused text box selects all of its text; start unselected at the top.
            Shown += delegate { outputBox.Select(0, 0); };
        }

        public void ShowString(string text)
        {
            // The report mixes "\n" and Environment.NewLine; a text box breaks lines at "\r\n".
            outputBox.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
