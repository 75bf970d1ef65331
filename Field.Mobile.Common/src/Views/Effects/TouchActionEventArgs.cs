/*
 * Holds the data for one touch action: id, action type, location and contact flag. Each value is
 * set once by the constructor, and the private setters keep it read-only for handlers.
 */
using System;
using Field.Mobile.Common.Enums;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Effects
{
    public class TouchActionEventArgs : System.EventArgs
    {
        public TouchActionEventArgs(long id, TouchActionType type, Point location, bool isInContact)
        {
            Id = id;
            Type = type;
            Location = location;
            IsInContact = isInContact;
        }

        public long Id { get; private set; }

        public TouchActionType Type { get; private set; }

        public Point Location { get; private set; }

        public bool IsInContact { get; private set; }
    }
}
