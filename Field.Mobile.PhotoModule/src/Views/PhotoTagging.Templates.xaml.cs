/*
 * Builds in code the item views for the page's photo list and tag list. Each photo cell is a
 * cached thumbnail inside a one-pixel frame whose size follows the list view's own binding
 * context. Each tag is a chip wired to the page's removal handler. Converters come from
 * FindStaticResource, which checks page resources before application resources.
 */
using Field.Mobile.Common.Views;
using Field.Mobile.PhotoModule.ViewModels;
using Prism.Navigation;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
	public partial class PhotoTagging : TelemetryMenuContainerPage
	{
		internal object LoadDataTemplate()
        {
			var cachedImage = new FFImageLoading.Forms.CachedImage();
			// The local file path and the remote URI go through one multi-converter, which
			// combines both into the image source.
			cachedImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new MultiBinding()
			{
				Bindings = {
					new Binding("LocalThumbnailFilePath"),
					new Binding("ThumbnailUri"),
				},
				Converter = (IMultiValueConverter)FindStaticResource("thumbnailMultiConverter")
			});
			// The negated converter hides the thumbnail while IsPendingSend is true.
			cachedImage.SetBinding(IsVisibleProperty, new Binding("IsPendingSend", converter: (IValueConverter)FindStaticResource("BooleanNegatedConverter")));
			cachedImage.SetValue(FFImageLoading.Forms.CachedImage.AspectProperty, Aspect.Fill);
			cachedImage.SetValue(FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("LoadingPlaceholder"));
			cachedImage.SetValue(FFImageLoading.Forms.CachedImage.ErrorPlaceholderProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("thumbnail_padding.png"));
			// A cached thumbnail lasts 50 days; a failed load is retried up to five times, 600
			// apart, and downsampled to the view's size.
			cachedImage.SetValue(FFImageLoading.Forms.CachedImage.CacheDurationProperty, TimeSpan.FromDays(50));
			cachedImage.SetValue(FFImageLoading.Forms.CachedImage.RetryCountProperty, 5);
			cachedImage.SetValue(FFImageLoading.Forms.CachedImage.RetryDelayProperty, 600);
			cachedImage.SetValue(FFImageLoading.Forms.CachedImage.DownsampleToViewSizeProperty, true);
			var frame = new Frame()
			{
				HasShadow = false,
				Content = cachedImage,
				Padding = new Thickness(1, 1, 1, 1)
			};
			// The size binds to the list view's context, not the item's, so every cell shares one
			// page-level size.
			frame.SetBinding(HeightRequestProperty, new Binding("BindingContext.PhotoHeight", source: PhotosListView));
			frame.SetBinding(WidthRequestProperty, new Binding("BindingContext.PhotoWidth", source: PhotosListView));
			return frame;
		}

		/// <summary>
		/// Builds one removable chip per tag; its close image removes the tag through
		/// MaterialChip_ActionImageTapped.
		/// </summary>
		internal object LoadTagTemplate()
		{
			var chip = new XF.Material.Forms.UI.MaterialChip
			{
				BackgroundColor = (Color)Application.Current.Resources["BritetecGray"],
				TextColor = (Color)Application.Current.Resources["BritetecWhite"],
				FontSize = 16d,
				Margin = new Thickness(3),
				ActionImage = ImageSource.FromFile("close_circle.png")
			};
			chip.SetBinding(XF.Material.Forms.UI.MaterialChip.TextProperty, new Binding("Name"));
			chip.ActionImageTapped += MaterialChip_ActionImageTapped;
			return chip;
		}

		private object FindStaticResource(string key)
		{
			// The page's dictionary wins; otherwise the application indexer is used, which throws
			// if the key is absent there too.
			if (Resources.TryGetValue(key, out var resource))
				return resource;
			return Application.Current.Resources[key];
		}
	}
}
