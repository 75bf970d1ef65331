/*
 * Wraps the bool from OnEditModeChanged so subscribers can read it as P0.
 */
using System;

namespace pdftron.PDF.Interfaces {
	public class EditModeChangedEventArgs : global::System.EventArgs {

		bool p0;
		public EditModeChangedEventArgs (bool p0)
		{
			this.p0 = p0;
		}
		public bool P0 {
			get { return p0; }
		}
	}
}
