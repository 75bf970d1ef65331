/*
 * Carries the Bitmap from OnCustomStampCreated to event subscribers, who read it through the
 * read-only P0.
 */
using System;

namespace pdftron.PDF.Interfaces {
	public class CustomStampCreatedEventArgs : global::System.EventArgs {

		global::Android.Graphics.Bitmap p0;
		public CustomStampCreatedEventArgs (global::Android.Graphics.Bitmap p0)
		{
			this.p0 = p0;
		}
		public global::Android.Graphics.Bitmap P0 {
			get { return p0; }
		}
	}
}
