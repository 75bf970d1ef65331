/*
 * Wraps the Android Uri reported by a keystore file update so it can travel through a standard C#
 * event handler, storing it as given and returning it unchanged.
 */
using Android.Net;

using System;
using Uri = Android.Net.Uri;

namespace pdftron.PDF.Interfaces
{
    /// <summary>
    /// Represents additional information when OnKeystoreFileUpdatedListener.onKeystoreFileUpdated
    /// is invoked.
    /// </summary>
    public class KeystoreFileUpdatedEventArgs : EventArgs
    {
        private Uri p0;
        public KeystoreFileUpdatedEventArgs(Uri p0)
        {
            this.p0 = p0;
        }
        public Uri P0
        {
            get
            {
                return this.p0;
            }
        }
    }
}
