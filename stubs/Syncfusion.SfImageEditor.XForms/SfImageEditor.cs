// Stands in for the Syncfusion.SfImageEditor.XForms package, which is not served here: a small
// working replacement written from this app's callers. It shows an image, draws shapes, text and
// rotations on it with SkiaSharp, undoes and redoes them, and saves the edited image.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using SkiaSharp;
using Xamarin.Forms;

namespace Syncfusion.SfImageEditor.XForms
{
    public enum ShapeType
    {
        Rectangle,
        Circle,
        Arrow,
        Freehand
    }

    public enum TextAlignment
    {
        Left
    }

    public enum PanningMode
    {
        SingleFinger
    }

    public class PenSettings
    {
        public Color Color { get; set; } = Color.Red;
    }

    public class TextSettings
    {
        public Color Color { get; set; } = Color.Black;
        public double FontSize { get; set; } = 18;
        public TextAlignment TextAlignment { get; set; }
    }

    /// <summary>
    /// The editor shows each toolbar item as a button with its Name and Icon; a tap raises
    /// ToolbarSettings.ToolbarItemSelected.
    /// </summary>
    public class ToolbarItem : BindableObject
    {
        public static readonly BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(string), typeof(ToolbarItem));
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(ToolbarItem));

        public string Name { get => (string)GetValue(NameProperty); set => SetValue(NameProperty, value); }
        public ImageSource Icon { get => (ImageSource)GetValue(IconProperty); set => SetValue(IconProperty, value); }
        public double IconHeight { get; set; }
    }

    /// <summary>
    /// A footer item; a tap on one with SubItems also opens them in a row above the footer.
    /// </summary>
    public class FooterToolbarItem : ToolbarItem
    {
        public ObservableCollection<ToolbarItem> SubItems { get; set; }
    }

    public class ToolbarSettings : BindableObject
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ToolbarSettings), true);
        public static readonly BindableProperty HeaderToolbarHeightProperty = BindableProperty.Create(nameof(HeaderToolbarHeight), typeof(double), typeof(ToolbarSettings), 0d);
        public static readonly BindableProperty SubItemToolbarHeightProperty = BindableProperty.Create(nameof(SubItemToolbarHeight), typeof(double), typeof(ToolbarSettings), -1d);

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }

        /// <summary>
        /// The stand-in has no header toolbar of its own (its callers draw their own header).
        /// </summary>
        public double HeaderToolbarHeight { get => (double)GetValue(HeaderToolbarHeightProperty); set => SetValue(HeaderToolbarHeightProperty, value); }

        /// <summary>
        /// 0 hides the row of sub-items.
        /// </summary>
        public double SubItemToolbarHeight { get => (double)GetValue(SubItemToolbarHeightProperty); set => SetValue(SubItemToolbarHeightProperty, value); }

        public ObservableCollection<ToolbarItem> ToolbarItems { get; } = new ObservableCollection<ToolbarItem>();

        public event EventHandler<ToolbarItemSelectedEventArgs> ToolbarItemSelected;

        internal void RaiseToolbarItemSelected(ToolbarItem item) => ToolbarItemSelected?.Invoke(this, new ToolbarItemSelectedEventArgs(item));
    }

    public class ToolbarItemSelectedEventArgs : EventArgs
    {
        public ToolbarItemSelectedEventArgs(ToolbarItem toolbarItem)
        {
            ToolbarItem = toolbarItem;
        }

        public ToolbarItem ToolbarItem { get; }
    }

    public class ImageEditedEventArgs : EventArgs
    {
    }

    public class ItemSelectedEventArgs : EventArgs
    {
    }

    public class ItemUnselectedEventArgs : EventArgs
    {
    }

    public class ImageSavingEventArgs : EventArgs
    {
        public ImageSavingEventArgs(Stream stream)
        {
            Stream = stream;
        }

        /// <summary>
        /// The edited image as JPEG, at position 0.
        /// </summary>
        public Stream Stream { get; }

        /// <summary>
        /// Stops the editor writing its own copy of the image.
        /// </summary>
        public bool Cancel { get; set; }
    }

    public class ImageSavedEventArgs : EventArgs
    {
        public ImageSavedEventArgs(string location)
        {
            Location = location;
        }

        public string Location { get; }
    }

    /// <summary>
    /// Holds no keys: the stand-in editor draws with the colours its callers set.
    /// </summary>
    public class SfImageEditorStyles : ResourceDictionary
    {
    }

    /// <summary>
    /// Shows Source with the edits made so far, over its toolbar. Shapes and text are drawn in the
    /// middle of the image (a new item is the selected one, which Delete removes); a freehand
    /// shape follows a pan over the image until the next item is added. Each edit raises
    /// ImageEdited. Save raises ImageSaving with the edited image and, unless cancelled, writes it
    /// to the pictures folder and raises ImageSaved with its path.
    /// </summary>
    public class SfImageEditor : ContentView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(SfImageEditor),
            propertyChanged: (bindable, oldValue, newValue) => ((SfImageEditor)bindable).Load((ImageSource)newValue));
        /// <summary>
        /// EnableZooming is stored but nothing here reads it, so a pinch never zooms the image,
        /// whereas in Syncfusion's editor setting it to true lets the user zoom the image with a
        /// pinch.
        /// </summary>
        public static readonly BindableProperty EnableZoomingProperty = BindableProperty.Create(nameof(EnableZooming), typeof(bool), typeof(SfImageEditor), false);

        class Edit
        {
            public Func<SKBitmap, SKBitmap> Apply;
            public bool IsItem;
        }

        readonly Image image = new Image { Aspect = Aspect.AspectFit };
        readonly StackLayout subItemBar = new StackLayout { Orientation = StackOrientation.Horizontal, IsVisible = false };
        readonly StackLayout footerBar = new StackLayout { Orientation = StackOrientation.Horizontal };
        readonly HashSet<string> hiddenItemNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        readonly List<Edit> edits = new List<Edit>();
        readonly List<Edit> undone = new List<Edit>();
        ToolbarSettings toolbarSettings;
        SKBitmap original;
        List<SKPoint> freehandStroke;

        public SfImageEditor()
        {
            var pan = new PanGestureRecognizer();
            pan.PanUpdated += OnPanUpdated;
            image.GestureRecognizers.Add(pan);
            var layout = new Grid { RowSpacing = 0 };
            layout.RowDefinitions.Add(new RowDefinition());
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            layout.Children.Add(image, 0, 0);
            layout.Children.Add(subItemBar, 0, 1);
            layout.Children.Add(new ScrollView { Orientation = ScrollOrientation.Horizontal, Content = footerBar }, 0, 2);
            Content = layout;
            ToolbarSettings = new ToolbarSettings();
        }

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public bool EnableZooming { get => (bool)GetValue(EnableZoomingProperty); set => SetValue(EnableZoomingProperty, value); }
        public PanningMode PanningMode { get; set; }

        public ToolbarSettings ToolbarSettings
        {
            get => toolbarSettings;
            set
            {
                if (toolbarSettings != null)
                {
                    toolbarSettings.PropertyChanged -= OnToolbarChanged;
                    toolbarSettings.ToolbarItems.CollectionChanged -= OnToolbarChanged;
                }
                toolbarSettings = value;
                toolbarSettings.PropertyChanged += OnToolbarChanged;
                toolbarSettings.ToolbarItems.CollectionChanged += OnToolbarChanged;
                ShowToolbar();
            }
        }

        public event EventHandler<ImageEditedEventArgs> ImageEdited;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<ImageSavingEventArgs> ImageSaving;
        public event EventHandler<ImageSavedEventArgs> ImageSaved;

        public void AddShape(ShapeType shapeType, PenSettings settings)
        {
            var color = ToSkia(settings?.Color ?? Color.Red);
            if (shapeType == ShapeType.Freehand)
            {
                var stroke = new List<SKPoint>();
                AddEdit(true, bitmap => Draw(bitmap, color, SKPaintStyle.Stroke, (canvas, paint, width, height) =>
                {
                    for (var index = 1; index < stroke.Count; index++)
                        canvas.DrawLine(stroke[index - 1].X * width, stroke[index - 1].Y * height, stroke[index].X * width, stroke[index].Y * height, paint);
                }));
                freehandStroke = stroke;
            }
            else
            {
                AddEdit(true, bitmap => Draw(bitmap, color, SKPaintStyle.Stroke, (canvas, paint, width, height) =>
                {
                    // Every shape is drawn into the middle third of the image and cannot be moved
                    // or resized afterwards, unlike Syncfusion's editor, where an added shape can
                    // be dragged and resized by touch.
                    var box = new SKRect(width / 3f, height / 3f, width * 2 / 3f, height * 2 / 3f);
                    if (shapeType == ShapeType.Rectangle)
                        canvas.DrawRect(box, paint);
                    else if (shapeType == ShapeType.Circle)
                        canvas.DrawOval(box, paint);
                    else
                    {
                        canvas.DrawLine(box.Left, box.Bottom, box.Right, box.Top, paint);
                        canvas.DrawLine(box.Right, box.Top, box.Right - box.Width / 4, box.Top, paint);
                        canvas.DrawLine(box.Right, box.Top, box.Right, box.Top + box.Height / 4, paint);
                    }
                }));
            }
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs());
        }

        public void AddText(string text, TextSettings settings = null)
        {
            settings = settings ?? new TextSettings();
            var viewWidth = Width;
            AddEdit(true, bitmap => Draw(bitmap, ToSkia(settings.Color), SKPaintStyle.Fill, (canvas, paint, width, height) =>
            {
                // The font size is in screen units, so it grows with the image's share of the view.
                paint.TextSize = (float)(settings.FontSize * (viewWidth > 0 ? Math.Max(1, width / viewWidth) : 1));
                // The text is drawn once at a fixed point a third of the way across and halfway
                // down, and cannot be moved or edited afterwards, unlike Syncfusion's editor,
                // where added text can be dragged and edited.
                canvas.DrawText(text ?? string.Empty, width / 3f, height / 2f, paint);
            }));
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs());
        }

        /// <summary>
        /// Removes the selected item, the last shape or text added.
        /// </summary>
        public void Delete()
        {
            var selected = edits.LastOrDefault(edit => edit.IsItem);
            if (selected == null)
                return;
            edits.Remove(selected);
            freehandStroke = null;
            Changed();
        }

        public void Rotate()
        {
            AddEdit(false, bitmap =>
            {
                var rotated = new SKBitmap(bitmap.Height, bitmap.Width);
                using (var canvas = new SKCanvas(rotated))
                {
                    // A quarter turn clockwise: the top-left corner goes to the top right.
                    canvas.Translate(rotated.Width, 0);
                    canvas.RotateDegrees(90);
                    canvas.DrawBitmap(bitmap, 0, 0);
                }
                bitmap.Dispose();
                return rotated;
            });
        }

        public void Undo()
        {
            if (edits.Count == 0)
                return;
            undone.Add(edits[edits.Count - 1]);
            edits.RemoveAt(edits.Count - 1);
            freehandStroke = null;
            Changed();
        }

        public void Redo()
        {
            if (undone.Count == 0)
                return;
            edits.Add(undone[undone.Count - 1]);
            undone.RemoveAt(undone.Count - 1);
            Changed();
        }

        public void Save()
        {
            byte[] bytes;
            using (var bitmap = Render())
            {
                if (bitmap == null)
                    return;
                using (var encoded = SKImage.FromBitmap(bitmap))
                using (var data = encoded.Encode(SKEncodedImageFormat.Jpeg, 95))
                    bytes = data.ToArray();
            }
            var saving = new ImageSavingEventArgs(new MemoryStream(bytes));
            ImageSaving?.Invoke(this, saving);
            if (saving.Cancel)
                return;

            var folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            if (string.IsNullOrEmpty(folder))
                folder = Path.GetTempPath();
            Directory.CreateDirectory(folder);
            var location = Path.Combine(folder, $"ImageEditor_{DateTime.Now:yyyyMMdd_HHmmssfff}.jpg");
            File.WriteAllBytes(location, bytes);
            ImageSaved?.Invoke(this, new ImageSavedEventArgs(location));
        }

        /// <summary>
        /// Names are separated by commas; matching is by toolbar item Name, ignoring case.
        /// </summary>
        public void SetToolbarItemVisibility(string names, bool visible)
        {
            foreach (var name in names.Split(',').Select(part => part.Trim()))
            {
                if (visible)
                    hiddenItemNames.Remove(name);
                else
                    hiddenItemNames.Add(name);
            }
            ShowToolbar();
        }

        async void Load(ImageSource source)
        {
            edits.Clear();
            undone.Clear();
            freehandStroke = null;
            original?.Dispose();
            original = null;
            Show();
            if (source == null)
                return;

            SKBitmap loaded = null;
            try
            {
                var copy = new MemoryStream();
                if (source is FileImageSource file)
                {
                    using (var stream = File.OpenRead(file.File))
                        stream.CopyTo(copy);
                }
                else if (source is IStreamImageSource streamSource)
                {
                    // The stream belongs to the image source, which may hand out the same one again.
                    var stream = await streamSource.GetStreamAsync();
                    stream?.CopyTo(copy);
                }
                copy.Position = 0;
                loaded = SKBitmap.Decode(copy);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is InvalidOperationException || exception is System.Net.Http.HttpRequestException)
            {
                // An image that cannot be read leaves the editor empty, as a broken picture would.
            }
            if (!ReferenceEquals(source, Source))
            {
                loaded?.Dispose();
                return;
            }
            original = loaded;
            Show();
        }

        void AddEdit(bool isItem, Func<SKBitmap, SKBitmap> apply)
        {
            freehandStroke = null;
            edits.Add(new Edit { Apply = apply, IsItem = isItem });
            undone.Clear();
            Changed();
        }

        void Changed()
        {
            Show();
            ImageEdited?.Invoke(this, new ImageEditedEventArgs());
        }

        SKBitmap Render()
        {
            if (original == null)
                return null;
            var bitmap = original.Copy();
            foreach (var edit in edits)
                bitmap = edit.Apply(bitmap);
            return bitmap;
        }

        void Show()
        {
            using (var bitmap = Render())
            {
                if (bitmap == null)
                {
                    image.Source = null;
                    return;
                }
                using (var encoded = SKImage.FromBitmap(bitmap))
                using (var data = encoded.Encode(SKEncodedImageFormat.Png, 100))
                {
                    var bytes = data.ToArray();
                    image.Source = ImageSource.FromStream(() => new MemoryStream(bytes));
                }
            }
        }

        static SKBitmap Draw(SKBitmap bitmap, SKColor color, SKPaintStyle style, Action<SKCanvas, SKPaint, float, float> draw)
        {
            using (var canvas = new SKCanvas(bitmap))
            using (var paint = new SKPaint { Color = color, Style = style, IsAntialias = true, StrokeWidth = Math.Max(2, Math.Min(bitmap.Width, bitmap.Height) / 150f) })
                draw(canvas, paint, bitmap.Width, bitmap.Height);
            return bitmap;
        }

        static SKColor ToSkia(Color color)
        {
            if (color.IsDefault)
                color = Color.Red;
            return new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
        }

        void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            // The stroke starts in the middle of the image and follows the pan's distance from
            // its start, as a share of the shown image.
            var stroke = freehandStroke;
            if (stroke == null || original == null || image.Width <= 0 || image.Height <= 0)
                return;
            if (e.StatusType == GestureStatus.Started)
                stroke.Add(new SKPoint(0.5f, 0.5f));
            else if (e.StatusType == GestureStatus.Running)
            {
                stroke.Add(new SKPoint((float)(0.5 + e.TotalX / image.Width), (float)(0.5 + e.TotalY / image.Height)));
                Show();
            }
            else if (e.StatusType == GestureStatus.Completed)
                ImageEdited?.Invoke(this, new ImageEditedEventArgs());
        }

        void OnToolbarChanged(object sender, EventArgs e) => ShowToolbar();

        void ShowToolbar()
        {
            footerBar.Children.Clear();
            subItemBar.Children.Clear();
            subItemBar.IsVisible = false;
            footerBar.IsVisible = toolbarSettings.IsVisible;
            foreach (var item in toolbarSettings.ToolbarItems.Where(item => !hiddenItemNames.Contains(item.Name ?? string.Empty)))
                footerBar.Children.Add(ToolbarButton(item));
        }

        View ToolbarButton(ToolbarItem item)
        {
            var button = new Button { BindingContext = item };
            button.SetBinding(Button.TextProperty, nameof(ToolbarItem.Name));
            button.SetBinding(Button.ImageSourceProperty, nameof(ToolbarItem.Icon));
            if (item.IconHeight > 0)
                button.HeightRequest = item.IconHeight;
            button.Clicked += (sender, e) =>
            {
                var subItems = (item as FooterToolbarItem)?.SubItems;
                subItemBar.Children.Clear();
                foreach (var subItem in subItems?.Where(sub => !hiddenItemNames.Contains(sub.Name ?? string.Empty)) ?? Enumerable.Empty<ToolbarItem>())
                    subItemBar.Children.Add(ToolbarButton(subItem));
                subItemBar.IsVisible = subItemBar.Children.Count > 0 && toolbarSettings.SubItemToolbarHeight != 0;
                toolbarSettings.RaiseToolbarItemSelected(item);
            };
            return button;
        }
    }
}
