/*
 * Acts as a drop target laid over the viewer. DragEnter admits only URL formats, DragDrop turns
 * the dropped link text into a user name through TwicasUrl and raises handler, and VisibleChanged
 * recentres the controls each time the window becomes visible.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TwiCasViewer.Properties;

namespace TwiCasViewer
{
    public class UserDropEventArgs : EventArgs
    {
        public string user { get; set; }
    }

    public delegate void UserDropEventHandler(object sender, UserDropEventArgs e);

	public partial class FormCover : Form
	{
        /// <summary>
        /// Null until something subscribes. DragDrop then skips raising it, and it also skips null
        /// or empty names.
        /// </summary>
        public event UserDropEventHandler handler;

		public FormCover()
        {
            InitializeComponent();
        }

        // Event handler for drag enter event 
        private void FormCover_DragEnter(object sender, DragEventArgs e)
        {
            // For any other format Effect keeps its default, so the drop is refused and DragDrop
            // never runs.
            if ((e.Data.GetDataPresent("UniformResourceLocator")) ||
            (e.Data.GetDataPresent("UniformResourceLocatorW")))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        private void FormCover_DragDrop(object sender, DragEventArgs e)
        {
            string URL = (string)e.Data.GetData(typeof(System.String));
            string user = TwicasUrl.getUserNameFromUrl(URL);
            if (user != null && user != "" && handler != null)
            {                
                UserDropEventArgs args = new UserDropEventArgs();
                args.user = user;
                handler(this, args);
            }
        }

        private void FormCover_VisibleChanged(object sender, EventArgs e)
        {
            if(this.Visible)
            {
                // The label keeps its Y and is centred across only. With a width of 259 and a
                // label width of 149, X = (259 - 149) / 2 = 55.
                labelDrop.Location = new Point((this.Width - labelDrop.Width) / 2, labelDrop.Location.Y);
                // The spinner is centred both ways. For example, (182 - 43) / 2 = 69.
                pictureBoxKururu.Location = new Point((this.Width - pictureBoxKururu.Width) / 2, (this.Height - pictureBoxKururu.Height) / 2);
            }
        }

    }
}
