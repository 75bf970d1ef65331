using Xamarin.Forms;
using System;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// One on-screen notice; Make and SetAction return the snackbar so calls can be chained before
    /// Show.
    /// </summary>
    public interface ISnackbar
    {
        bool IsShown { get; }

        bool HasAction { get; }

        /// <summary>
        /// Stores either HorizontalAlignment or VerticalAlignment value depending
        /// on the device size and orientation. The snackbar shows in
        /// bottom-center on portrait and bottom-left on landscape orientations.
        /// </summary>
        Alignment ViewAlignment { get; set; }

        ISnackbar Make();

        /// <summary>
        /// Adds a single button; HasAction becomes true once one is set.
        /// </summary>
        ISnackbar SetAction(string buttonTitle, Action buttonAction);

        void Show();

        void Dismiss();
    }
}
