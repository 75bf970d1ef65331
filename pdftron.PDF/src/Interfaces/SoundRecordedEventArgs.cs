/*
 * Event data holding the point, integer and string given to OnSoundRecorded, each exposed
 * unchanged through a get-only property with no checks.
 */
using System;
namespace pdftron.PDF.Interfaces {

	public class SoundRecordedEventArgs : global::System.EventArgs {

		private global::Android.Graphics.PointF p0;
		private int p1;
		private string p2;
		public SoundRecordedEventArgs (global::Android.Graphics.PointF p0, int p1, string p2)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
		}

		public global::Android.Graphics.PointF P0 {
			get { return p0; }
		}

		public int P1 {
			get { return p1; }
		}

		public string P2 {
			get { return p2; }
		}
	}
}
