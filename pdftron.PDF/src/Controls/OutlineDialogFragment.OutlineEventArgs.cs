/*
 * Immutable carrier handed to OutlineClicked subscribers; it holds the parent and the clicked
 * bookmark, set once in the constructor and exposed read-only.
 */
using System;
using pdftronprivate.PDF;

namespace pdftron.PDF.Controls
{
    public partial class OutlineDialogFragment
    {
        public class OutlineDialogEventArgs : EventArgs
        {
            private Bookmark parent;
            private Bookmark bookmark;

            public OutlineDialogEventArgs(Bookmark parent, Bookmark bookmark)
            {
                this.parent = parent;
                this.bookmark = bookmark;
            }
            
            public Bookmark Parent
            {
                get { return parent; }
            }

            public Bookmark Bookmark
            {
                get { return bookmark; }
            }
        }
    }
}
