using Field.Strings;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using DralaRix.Forms;
using Xamarin.Forms;

namespace Field.Models
{
    /// <summary>
    /// Describes a server-issued bulletin
    /// </summary>
    [SQLite.Table(nameof(Bulletin))]
    public class Bulletin : ModelBase
    {
        #region Constants

        /// <summary>
        /// The name of this table
        /// </summary>
        public const string TableName = nameof(Bulletin);

        #endregion


        #region Fields

        /// <summary>
        /// Hidden from the debugger so that only the public property, whose setter raises change
        /// notices, shows when this record is inspected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _icon;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _title;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset _timestamp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _body;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _href;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _linkText;

        #endregion


        #region Properties

        /// <summary>
        /// The icon of this notice
        /// </summary>
        public string Icon
        {
            get => _icon;
            set
            {
                // Ordinal comparison treats two null values as equal, so assigning null to an
                // unset icon raises no change notice; strings differing only in case still count
                // as a change.
                if (string.Equals(_icon, value, StringComparison.Ordinal))
                {
                    return;
                }

                // The field is stored before the notice is raised so that handlers reading Icon
                // inside the event see the new value.
                _icon = value;
                // The notice is raised only on a real change, which keeps a bound screen from
                // redrawing when a stored record is reloaded with the same values.
                NotifyPropertyChanged(Props.Icon);
            }
        }


        /// <summary>
        /// The title of this notice
        /// </summary>
        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                NotifyPropertyChanged(Props.Title);
            }
        }


        /// <summary>
        /// The timestamp indicating when this happened
        /// </summary>
        public DateTimeOffset Timestamp
        {
            get => _timestamp;
            set
            {
                // DateTimeOffset equality compares the instant in UTC, so a value with a different
                // offset but the same moment is treated as unchanged and keeps the old offset.
                if (DateTimeOffset.Equals(_timestamp, value))
                {
                    return;
                }

                _timestamp = value;
                NotifyPropertyChanged(Props.Timestamp);
            }
        }


        /// <summary>
        /// The body of this notice
        /// </summary>
        public string Body
        {
            get => _body;
            set
            {
                if (string.Equals(_body, value, StringComparison.Ordinal))
                {
                    return;
                }

                _body = value;
                NotifyPropertyChanged(Props.Body);
            }
        }


        /// <summary>
        /// A link to embed in <see cref="Body"/>
        /// </summary>
        /// <remarks>
        /// If provided, <see cref="LinkText"/> should also be provided
        /// </remarks>
        public string Href
        {
            get => _href;
            set
            {
                // Href and LinkText are set and notified separately, so a listener may briefly see
                // one without the other while both are being assigned.
                if (string.Equals(_href, value, StringComparison.Ordinal))
                {
                    return;
                }

                _href = value;
                NotifyPropertyChanged(Props.Href);
            }
        }


        /// <summary>
        /// Text to use as the <see cref="Href"/> link in, well, the link.
        /// </summary>
        public string LinkText
        {
            get => _linkText;
            set
            {
                if (string.Equals(_linkText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _linkText = value;
                NotifyPropertyChanged(Props.LinkText);
            }
        }

        #endregion
    }
}
