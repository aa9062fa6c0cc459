/*
 * Event arguments carrying one flag, set only in the constructor, reporting whether saving
 * occurred.
 */
using System;

namespace Dorsaren.Forms.Config
{
	public class ConfigSaveEventArgs : EventArgs
	{
		private readonly bool saved;

		public ConfigSaveEventArgs(bool saved)
		{
			this.saved = saved;
		}

		public bool Saved
		{
			get { return saved; }
		}
	}
}
