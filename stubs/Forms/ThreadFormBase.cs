// Stand-in for the maker's forms library (Talratix.Forms), which cannot be had: the base of forms
// that run work on a thread of their own and report progress in their controls.
using System;
using System.Threading;
using System.Windows.Forms;

using MRG.Controls.UI;

namespace Talratix.Forms
{
	/// <summary>
	/// A form with a worker thread. SetTextBox and SetLoadingCircle may be called from the worker:
	/// they pass the change to the thread that owns the control.
	/// </summary>
	public class ThreadFormBase : Form
	{
		/// <summary>
		/// The thread a derived form starts for its long work.
		/// </summary>
		protected Thread workerThread;

		public ThreadFormBase()
		{
		}

		protected void SetTextBox(TextBox textBox, string text)
		{
			if (textBox.InvokeRequired)
			{
				textBox.Invoke(new Action<TextBox, string>(SetTextBox), textBox, text);
				return;
			}
			textBox.Text = text;
		}

		/// <summary>
		/// Starts or stops the spinner.
		/// </summary>
		protected void SetLoadingCircle(LoadingCircle loadingCircle, bool active)
		{
			if (loadingCircle.InvokeRequired)
			{
				loadingCircle.Invoke(new Action<LoadingCircle, bool>(SetLoadingCircle), loadingCircle, active);
				return;
			}
			loadingCircle.Active = active;
		}
	}
}
