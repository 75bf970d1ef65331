/*
 * Shows one attachment as a tappable tile with a cached thumbnail, a pending-sync label and a
 * delete button, bound to the cell's view model. ThumbnailError reloads the thumbnail after a 404
 * and counts the attempts in retryAttempts. ThumbnailDownloaded clears that count and gives the
 * image its final cropped look. A delete click hands the bound view model to whatever
 * DeleteCommand the host supplies.
 */
using FFImageLoading.Forms;
using Field.Mobile.Common.ViewModels;
using System;
using System.Net;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AttachmentCell : ContentView
	{
		public static readonly BindableProperty DeleteCommandProperty =
			BindableProperty.Create("DeleteCommand", typeof(ICommand), typeof(AttachmentCell), null, BindingMode.OneWay);

		public ICommand DeleteCommand
		{
			set
			{
				// Skipping an equal value avoids a redundant DeleteCommand change notification.
				if (Equals(DeleteCommand, value))
					return;

				SetValue(DeleteCommandProperty, value);
				OnPropertyChanged("DeleteCommand");
			}

			get
			{
				return (ICommand)GetValue(DeleteCommandProperty);
			}
		}

		/// <summary>
		/// Counts consecutive 404 reloads for this cell; only a successful load resets it, so
		/// RetryCount caps retries across errors.
		/// </summary>
		private int retryAttempts = 0;

		public AttachmentCell()
		{
			InitializeComponent();

			Converters.NullToBooleanConverter pendingSyncConverter = new Converters.NullToBooleanConverter
			{
				Negated = true
			};

			// ThumbnailError reads these values back: a 404 is reloaded at most 20 times, each
			// after a delay of 1000.
			AttachmentThumbnail.RetryDelay = 1000;
			AttachmentThumbnail.RetryCount = 20;
			AttachmentThumbnail.Error += ThumbnailError;
			AttachmentThumbnail.Success += ThumbnailDownloaded;

			ThumbnailImageSource.SetBinding(UriImageSource.UriProperty, new Binding("ThumbnailImageSource", source: BindingContext));
			AttachmentThumbnail.SetBinding(CachedImage.ErrorPlaceholderProperty, new Binding("AttachmentType", converter: new Converters.AttachmentTypeToIconFileConverter(), source: BindingContext));
			AttachmentThumbnail.SetBinding(CachedImage.LoadingPlaceholderProperty, new Binding("AttachmentType", converter: new Converters.AttachmentTypeToIconFileConverter(), source: BindingContext));

			PendingSyncLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPendingSend", source: BindingContext));
			DeleteButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("CanRemove", source: this));
			CellTapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AttachmentSelectedCommand", source: BindingContext));
		}

		public void ThumbnailError(object sender, FFImageLoading.Forms.CachedImageEvents.ErrorEventArgs e)
		{
			CachedImage control = sender as CachedImage;

			// Any failure leaves the image stretched with Fill until a later success switches it
			// to AspectFill.
			control.Aspect = Aspect.Fill;

			//there is a 404 race condition workaround here beause FFImageLoading does not notify when
			//a resource is 404 but available after re-request
			if (e.Exception.GetType() == typeof(FFImageLoading.Exceptions.DownloadHttpStatusCodeException))
			{
				FFImageLoading.Exceptions.DownloadHttpStatusCodeException httpStatusCodeException = (FFImageLoading.Exceptions.DownloadHttpStatusCodeException)e.Exception;
				// The exact type check skips subclasses of the exception, and other status codes
				// only get the aspect change. After the 20th retry, retryAttempts equals
				// RetryCount and reloading stops.
				if (httpStatusCodeException.HttpStatusCode == HttpStatusCode.NotFound && retryAttempts < control.RetryCount)
				{
					retryAttempts++;
					// The delay spaces the retries apart; ThumbnailDownloaded clears it again.
					control.LoadingDelay = control.RetryDelay;
					control.ReloadImage();
				}
			}
		}

		public void ThumbnailDownloaded(object sender, FFImageLoading.Forms.CachedImageEvents.SuccessEventArgs e)
		{
			//reset re-attempt counter on successful load
			retryAttempts = 0;
			CachedImage control = sender as CachedImage;

			//this sets the thumnails to 1:1 aspect (instead of fill) and removes the artifical delay
			//so that they are not 36x36 grey squares.
			Device.BeginInvokeOnMainThread(() =>
			{
				// The -50 margin on every side lets the cropped image spill past its frame.
				control.Aspect = Aspect.AspectFill;
				control.LoadingDelay = null;
				control.Margin = new Thickness(-50);
			});
		}

		void OnDeleteClicked(object sender, EventArgs e)
		{
            // cell is null when the context is not an AttachmentCellViewModel, and that null still
            // reaches the command; with no command set, the click does nothing.
            var cell = BindingContext as AttachmentCellViewModel;

            DeleteCommand?.Execute(cell);
		}

		private void CellTapRecognizer_Tapped(object sender, EventArgs e)
		{

		}
	}
}
