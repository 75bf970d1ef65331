/*
 * Default TimeProvider that reads the system clock. The private constructor leaves the static
 * Instance as the only object of this class, and TimeProvider starts with it and resets to it.
 */
using System;

namespace DralaRix.Forms.Helpers
{
	public class DefaultTimeProvider : TimeProvider
	{
		public static DefaultTimeProvider Instance = new DefaultTimeProvider();

		private DefaultTimeProvider()
		{
		}

		public override DateTime UtcNow
		{
			get { return DateTime.UtcNow; }
		}

		public override DateTime Now
		{
			get { return DateTime.Now; }
		}

		public override DateTime Today
		{
			get { return DateTime.Today; }
		}
	}
}
