/*
 * Replaceable clock. Code reads the time through the static Current provider, which starts as
 * DefaultTimeProvider.Instance. Another subclass, such as a fixed clock, can be installed in its
 * place and later removed with ResetToDefault.
 */
using System;

namespace DralaRix.Forms.Helpers
{
    public abstract class TimeProvider
    {
        private static TimeProvider _current = DefaultTimeProvider.Instance;

        public static TimeProvider Current
        {
            get
            {
                return _current;
            }

            set
            {
                // Rejecting null here means readers of Current need no null check after a set.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _current = value;
            }
        }

        public static void ResetToDefault()
        {
            _current = DefaultTimeProvider.Instance;
        }

        public abstract DateTime UtcNow
        {
            get;
        }

        public abstract DateTime Now
        {
            get;
        }

        public abstract DateTime Today
        {
            get;
        }

        protected TimeProvider()
        {
        }
    }
}
