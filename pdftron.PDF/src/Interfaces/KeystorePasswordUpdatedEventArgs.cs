/*
 * Wraps the string reported by a keystore password update for a C# event handler, storing it as
 * given and returning it unchanged through P0.
 */
using System;

namespace pdftron.PDF.Interfaces
{
    /// <summary>
    /// Represents additional information when OnKeystorePasswordUpdatedListener.onKeystorePasswordUpdated
    /// is invoked.
    /// </summary>
    public class KeystorePasswordUpdatedEventArgs : EventArgs
    {
        private string p0;
        public KeystorePasswordUpdatedEventArgs(string p0)
        {
            this.p0 = p0;
        }
        public string P0
        {
            get
            {
                return this.p0;
            }
        }
    }
}
