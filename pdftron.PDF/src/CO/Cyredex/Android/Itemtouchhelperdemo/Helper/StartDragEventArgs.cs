/*
 * Carries the view holder from a start-drag callback, which handlers read through the read-only P0
 * property.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Java.Lang;

namespace CO.Cyredex.Android.Itemtouchhelperdemo.Helper
{
	public class StartDragEventArgs : EventArgs
	{
		private RecyclerView.ViewHolder p0;

		public StartDragEventArgs(RecyclerView.ViewHolder p0)
		{
			this.p0 = p0;
		}

		public RecyclerView.ViewHolder P0
		{
			get
			{
				return p0;
			}
		}
	}
}
