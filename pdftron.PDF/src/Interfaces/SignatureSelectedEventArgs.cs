/*
 * Holds the string from OnSignatureSelected, which P0 returns unchanged to subscribers.
 */
using System;

namespace pdftron.PDF.Interfaces {
	public class SignatureSelectedEventArgs : global::System.EventArgs {

		string p0;
		public SignatureSelectedEventArgs (string p0)
		{
			this.p0 = p0;
		}
		public string P0 {
			get { return p0; }
		}
	}
}
