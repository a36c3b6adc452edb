/*
 * Event data that pairs a Process with the Exception raised for it, plus a Handled flag that
 * starts false and that any handler receiving the arguments may set.
 */
using System;
using System.Diagnostics;

namespace A
{
	internal class ProcessEventArgs : EventArgs
	{
		internal Process process;

		internal Exception error;

		internal bool handled;

		internal ProcessEventArgs(Process process, Exception error)
		{
			handled = false;
			this.process = process;
			this.error = error;
		}

		public Process Process
		{
			get
			{
				return process;
			}
		}

		public Exception Error
		{
			get
			{
				return error;
			}
		}

		public bool Handled
		{
			get
			{
				return handled;
			}
			set
			{
				handled = value;
			}
		}
	}
}
