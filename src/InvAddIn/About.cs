/*
 * A fixed-size dialog showing "EZ UCS" and the add-in assembly's version, closed by its OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InvAddIn
{
	/// <summary>
	/// The About box that Form_EZUCS's help button shows: the command's name and version.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		public About()
		{
			Label labelAbout = new Label();
			labelAbout.AutoSize = true;
			labelAbout.Location = new System.Drawing.Point(12, 15);
			labelAbout.Text = "EZ UCS\nVersion " + typeof(About).Assembly.GetName().Version;

			Button buttonOK = new Button();
			// Setting DialogResult makes a click close the box when it is shown with ShowDialog,
			// and AcceptButton below lets Enter do the same.
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new System.Drawing.Point(129, 70);
			buttonOK.Text = "OK";

			Controls.Add(labelAbout);
			Controls.Add(buttonOK);
			AcceptButton = buttonOK;
			ClientSize = new System.Drawing.Size(216, 105);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			Text = "About EZ UCS";
		}
	}
}
