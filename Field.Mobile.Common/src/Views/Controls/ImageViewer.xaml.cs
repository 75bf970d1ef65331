/*
 * Hosts a Syncfusion image editor as a pan-and-zoom viewer with no toolbar, and loads its picture
 * from a bindable path. Each change to ImagePath loads the image: when IsLocalImage is true, the
 * file is read into memory; otherwise the path is parsed as a URI. Attaching the control to a
 * parent clears and reloads the image, and detaching it only clears it.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Syncfusion.SfImageEditor.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImageViewer : ContentView
	{
		public static readonly BindableProperty ImagePathProperty = BindableProperty.Create(
			nameof(ImagePath),
			typeof(string),
			typeof(ImageViewer),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: OnImagePathPropertyChanged);

		public string ImagePath
		{
			get { return (string)GetValue(ImagePathProperty); }

			set
			{
				if (string.Equals(ImagePath, value, StringComparison.Ordinal))
					return;

				SetValue(ImagePathProperty, value);
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// IsLocalImage has no change callback, so changing it alone does not reload the image. The
		/// new mode takes effect on the next ImagePath change or parent attach.
		/// </summary>
		public static readonly BindableProperty IsLocalImageProperty = BindableProperty.Create(
			nameof(IsLocalImage),
			typeof(bool),
			typeof(ImageViewer),
			defaultValue: true,
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: null);

		public bool IsLocalImage
		{
			get { return (bool)GetValue(IsLocalImageProperty); }

			set
			{
				if (IsLocalImage == value)
					return;

				SetValue(IsLocalImageProperty, value);

				OnPropertyChanged();
			}
		}

		public static readonly BindableProperty ViewerAutomationIdProperty = BindableProperty.Create(
			nameof(ViewerAutomationId),
			typeof(string),
			typeof(ImageViewer),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: null);

		public string ViewerAutomationId
		{
			get { return (string)GetValue(ViewerAutomationIdProperty); }

			set
			{
				if (string.Equals(ViewerAutomationId, value, StringComparison.Ordinal))
					return;

				SetValue(ViewerAutomationIdProperty, value);
				OnPropertyChanged();
			}
		}

		public ImageViewer()
		{
			InitializeComponent();
			imageEditor.IsVisible = true;
			imageEditor.ToolbarSettings.IsVisible = false;
			imageEditor.ToolbarSettings.ToolbarItems.Clear();
			imageEditor.PanningMode = PanningMode.SingleFinger;
			imageEditor.EnableZooming = true;
			// The binding uses this control as its source, so the editor's AutomationId follows
			// ViewerAutomationId.
			imageEditor.SetBinding(AutomationIdProperty, new Binding(ViewerAutomationIdProperty.PropertyName, source: this));
		}

		private static void OnImagePathPropertyChanged(BindableObject bindable, Object oldvalue, Object newvalue)
		{
			// The callback reads viewer.ImagePath, which already holds the new value, rather than
			// newvalue. A null or empty path leaves the current image in place.
			if (bindable is ImageViewer viewer && !string.IsNullOrEmpty(viewer.ImagePath))
			{
                if (viewer.IsLocalImage) 
                {             
                    // The whole file is copied into memory, so the file handle is closed once the
                    // using block ends and the image no longer depends on the file.
                    var memStream = new MemoryStream();
                    using(FileStream fileStream = new FileStream(viewer.ImagePath, FileMode.Open, FileAccess.Read)) {
                        fileStream.CopyTo(memStream);
                    }
                    // The copy leaves the position at the end of the stream, so it is reset to
                    // zero for the image loader to read from the start.
                    memStream.Position = 0;
					viewer.imageEditor.Source = ImageSource.FromStream(() => memStream);
                }
                else 
				{
					// The Uri constructor throws for a string that is not an absolute URI, for
					// example a plain file name.
					var uri = new Uri(viewer.ImagePath);
					viewer.imageEditor.Source = ImageSource.FromUri(uri);
                }
			}
		}

		protected override void OnParentSet()
		{
			base.OnParentSet();
			// Clears the displayed image whenever the control is attached to or detached from a
			// parent, then reloads it from ImagePath when attached.
			imageEditor.Source = null;
			if (Parent != null)
				OnImagePathPropertyChanged(this, null, ImagePath);
		}
	}
}
