/*
 * Bundles a target point, a page number and a widget value for handlers of image signature events,
 * keeping each as passed to the constructor and exposing it read-only.
 */
using Android.Graphics;

using Java.Lang;

using System;

namespace pdftron.PDF.Interfaces
{
    /// <summary>
    /// Represents additional information when OnCreateSignatureFromImageListener's methods 
    /// are invoked.
    /// </summary>
    public class SignatureFromImageEventArgs : EventArgs
    {
        private PointF targetPoint;
        private int targetPage;
        /// <summary>
        /// Held as a Java.Lang.Long object rather than a C# long, so it can be null and is passed
        /// through without conversion.
        /// </summary>
        private Long widget;

        public SignatureFromImageEventArgs(PointF targetPoint, int targetPage, Long widget)
        {
            this.targetPoint = targetPoint;
            this.targetPage = targetPage;
            this.widget = widget;
        }
        public PointF TargetPoint
        {
            get
            {
                return this.targetPoint;
            }
        }
        public int TargetPage
        {
            get
            {
                return this.targetPage;
            }
        }
        public Long Widget
        {
            get
            {
                return this.widget;
            }
        }
    }
}
