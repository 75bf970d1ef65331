/*
 * Carries the Bitmap and int from OnCustomStampUpdated to subscribers, who read them back
 * unchanged through P0 and P1, which have no setters.
 */
using System;

namespace pdftron.PDF.Interfaces {
	public class CustomStampUpdatedEventArgs : global::System.EventArgs {

		global::Android.Graphics.Bitmap p0;
		int p1;
		public CustomStampUpdatedEventArgs (global::Android.Graphics.Bitmap p0, int p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		public global::Android.Graphics.Bitmap P0 {
			get { return p0; }
		}
		public int P1 {
			get { return p1; }
		}
	}
}
