/*
 * Read-only event data carrying the single flag passed to OnShowToolbarMenu.
 */
using System;
namespace pdftron.PDF.Interfaces {

	public class ShowToolbarMenuEventArgs : global::System.EventArgs {

		private bool p0;
		public ShowToolbarMenuEventArgs (bool p0)
		{
			this.p0 = p0;
		}

		public bool P0 {
			get { return p0; }
		}
	}
}
