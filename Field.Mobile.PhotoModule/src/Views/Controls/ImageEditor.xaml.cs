/*
 * Wraps a Syncfusion image editor so a photo can be annotated, saved, and passed to the photo view
 * model. Setting ImagePath loads the picture, either from a non-file address or by copying the
 * file into memory. The constructor builds a custom footer toolbar, and its item names are the
 * AnnotationTool strings that _ToolItemSelected switches on. Each tool tap adds a shape or text in
 * the colour held in penSettings, and colour taps change that colour through colourDictionary.
 * Tablet and phone layouts differ, as do UWP and other platforms. Saving reads the edited image
 * stream into bytes and hands them to the view model as a CapturedPhoto.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Syncfusion.SfImageEditor.XForms;
using Field.Models.PhotoManagement;
using Plugin.Media;
using Xamarin.Forms.Xaml;
using Field.Mobile.PhotoModule.Helpers;
using Field.Mobile.PhotoModule.ViewModels;
using ToolbarItem = Syncfusion.SfImageEditor.XForms.ToolbarItem;
using TextAlignment = Syncfusion.SfImageEditor.XForms.TextAlignment;

namespace Field.Mobile.PhotoModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageEditor : ContentView
    {

        /// <summary>
        /// One palette entry: the display name used for lookups, the icon shown on the colours
        /// toolbar item, and the pen colour applied to new shapes.
        /// </summary>
        public class Colour
        {
            public string Name { get; set; }
            public ImageSource Icon { get; set; }
            public Color color { get; set; }
        }

        /// <summary>
        /// Toolbar item names compared against ToolbarItem.Name in _ToolItemSelected. These must
        /// match the Name strings given in SetupFooterToolbar exactly, since the switch uses
        /// ordinal string equality.
        /// </summary>
        public static class AnnotationTool
        {
            public const string Rectangle = "_rectangle";
            public const string Circle = "_circle";
            public const string Arrow = "_arrow";
            public const string Freehand = "_freehand";
            public const string Text = "_text";
            public const string Shapes = "shapes";
            public const string Colours = "colours";
            public const string Red = "Red";
            public const string Green = "Green";
            public const string Blue = "Blue";
            public const string Yellow = "Yellow";
            public const string Magenta = "Magenta";
            public const string White = "White";
        }


        #region Properties

        /// <summary>
        /// Resolves to null whenever BindingContext is not a PhotoAnnotateViewModel, so code that
        /// may run before binding checks it first.
        /// </summary>
        public PhotoAnnotateViewModel ViewModel => BindingContext as PhotoAnnotateViewModel;

        /// <summary>
        /// Holds the current pen colour that every new shape and text item copies. Colour changes
        /// assign penSettings.Color, not penSettings itself, so they do not pass through this
        /// setter's change notification.
        /// </summary>
        PenSettings penSettings {
            get => _penSettings;
            set {
                if (Equals(_penSettings, value)) return;
                _penSettings = value;
                OnPropertyChanged();
            }
        }
        PenSettings _penSettings;

        /// <summary>
        /// Assembly that holds the embedded PNG resources loaded by ImageSource.FromResource
        /// throughout this class.
        /// </summary>
        Assembly assembly = typeof(ImageEditor).GetTypeInfo().Assembly;
        /// <summary>
        /// Maps keys 0–5 to palette entries and is filled once by SetupColorPalette.
        /// SetSelectedColor searches it by name rather than by key.
        /// </summary>
        Dictionary<int, Colour> colourDictionary = new Dictionary<int, Colour>();

        #region ImagePath

        /// <summary>
        /// Two-way bindable path, defaulting to null. Any change, whether from the setter or from a
        /// binding, runs OnImagePathPropertyChanged, which reloads the editor's Source.
        /// </summary>
        public static readonly BindableProperty ImagePathProperty =
            BindableProperty.Create(nameof(ImagePath), typeof(string), typeof(ImageEditor), null,
                BindingMode.TwoWay, null, OnImagePathPropertyChanged);
        


        /// <summary>
        /// Gets or sets the location of the Image fle on device.
        /// </summary>
        public string ImagePath
        {
            get => (string)GetValue(ImagePathProperty);
            set
            {
                // Ordinal comparison skips a write when the path is unchanged character for
                // character. A path differing only in case still counts as new.
                if (string.Equals(ImagePath, value, StringComparison.Ordinal))
                    return;
                SetValue(ImagePathProperty, value);
                OnPropertyChanged();
            }
        }
        #endregion

        #endregion


        /// <summary>
        /// True while the freehand toolbar icon shows its selected state, so a second freehand tap
        /// turns it off. It changes only on non-UWP platforms, because SetFreehandTool does nothing
        /// on UWP.
        /// </summary>
        bool isFreehandSelected = false;

        #region Constructors

        public ImageEditor()
        {
            InitializeComponent();

            // The save control is wired through a tap gesture rather than a Clicked event, and it
            // routes to btnSave_Clicked.
            btnSave.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => btnSave_Clicked())
            });

            imageEditor.ToolbarSettings.ToolbarItemSelected += _ToolItemSelected;
            // Hides the editor's built-in stroke thickness, colour and opacity items, because
            // colour is chosen through this control's own palette.
            imageEditor.SetToolbarItemVisibility("StrokeThickness, Colors, Opacity", false);
            // Must follow InitializeComponent because it touches imageEditor. It clears the
            // toolbar before adding the custom items.
            SetupUserInterface();
            // At this point ViewModel is normally unset, so the undo and redo images start at half
            // opacity.
            SetOpacityTools();
        }


        void SetupUserInterface()
        {
            // Removing the editor's default items leaves only the ones SetupFooterToolbar adds, so
            // every selectable item has a name the switch knows.
            imageEditor.ToolbarSettings.ToolbarItems.Clear();
            // Starting colour is red, which matches the red icon first shown on the colours
            // toolbar item.
            penSettings = new PenSettings
            {
                Color = Color.Red
            };
            SetupHeaderToolbar();
            SetupFooterToolbar();
            SetupColorPalette();
        }

        void SetupHeaderToolbar()
        {
            // A height of zero hides the header toolbar entirely.
            imageEditor.ToolbarSettings.HeaderToolbarHeight = 0;
        }

        /// <summary>
        /// The order and names must line up with the colour toolbar items. Because Dictionary.Add
        /// throws on a repeated key, this can run only once per instance.
        /// </summary>
        void SetupColorPalette()
        {
            colourDictionary.Add(0, new Colour { Name = "Red", Icon =  ImageSource.FromResource(PNGResourcePaths.Red, assembly), color = Color.Red });
            colourDictionary.Add(1, new Colour { Name = "Green", Icon = ImageSource.FromResource(PNGResourcePaths.Green, assembly), color =  Color.FromHex("#60D394") });
            colourDictionary.Add(2, new Colour { Name = "Blue", Icon = ImageSource.FromResource(PNGResourcePaths.Blue, assembly), color = Color.FromHex("#009AD9") });
            colourDictionary.Add(3, new Colour { Name = "Yellow", Icon = ImageSource.FromResource(PNGResourcePaths.Yellow, assembly), color = Color.FromHex("#FFCA3A") });
            colourDictionary.Add(4, new Colour { Name = "Magenta", Icon = ImageSource.FromResource(PNGResourcePaths.Magenta, assembly), color =  Color.FromHex("#FF02FF") });
            colourDictionary.Add(5, new Colour { Name = "White", Icon = ImageSource.FromResource(PNGResourcePaths.White, assembly), color = Color.FromHex("#FFFFFF") });
        }

        void SetupFooterToolbar()
        {
            // This name can be used to show/hide individual ToolbarItem using methods:
            imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
            {
                Name = "_freehand",
                IconHeight = 60,
                Icon = ImageSource.FromResource(PNGResourcePaths.Freehand_tool, assembly)
            });

            imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
            {
                Name = "_text",
                IconHeight = 60,
                Icon = ImageSource.FromResource(PNGResourcePaths.Text_tool, assembly)
            });

            // On tablets the three shapes sit under one "shapes" parent with sub-items. On other
            // idioms each shape is its own footer item. Either way, selecting a shape reaches the
            // same switch cases by name.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "shapes",
                    Icon = ImageSource.FromResource(PNGResourcePaths.Shapes_tool, assembly),
                    IconHeight = 60,
                    SubItems = new ObservableCollection<ToolbarItem>()
                    {
                        new ToolbarItem()
                        {
                            Name = "_rectangle",
                            IconHeight = 60,
                            Icon = ImageSource.FromResource(PNGResourcePaths.Rectangle_tool, assembly)
                        },
                        new ToolbarItem()
                        {
                            Name = "_circle",
                            IconHeight = 60,
                            Icon = ImageSource.FromResource(PNGResourcePaths.Circle, assembly)
                        },
                        new ToolbarItem()
                        {
                            Name = "_arrow",
                            IconHeight = 60,
                            Icon = ImageSource.FromResource(PNGResourcePaths.Arrow_tool, assembly)
                        }
                    }
                });
            }
            else
            {
                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "_rectangle",
                    IconHeight = 60,
                    Icon = ImageSource.FromResource(PNGResourcePaths.Rectangle_tool, assembly)
                });

                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "_circle",
                    IconHeight = 60,
                    Icon = ImageSource.FromResource(PNGResourcePaths.Circle, assembly)
                });

                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "_arrow",
                    IconHeight = 60,
                    Icon = ImageSource.FromResource(PNGResourcePaths.Arrow_tool, assembly)
                });
            }

            // On UWP each colour is a separate footer item. Elsewhere they are sub-items of a
            // "colours" parent, whose icon SetSelectedColor later replaces with the chosen
            // colour's icon.
            if (Device.RuntimePlatform == "UWP") 
            {
                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "Red",
                    IconHeight = 35,
                    Icon = ImageSource.FromResource(PNGResourcePaths.Red, assembly)
                });

                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "Green",
                    IconHeight = 35,
                    Icon = ImageSource.FromResource(PNGResourcePaths.Green, assembly)
                });

                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "Blue",
                    IconHeight = 35,
                    Icon = ImageSource.FromResource(PNGResourcePaths.Blue, assembly)
                });

                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "Yellow",
                    IconHeight = 35,
                    Icon = ImageSource.FromResource(PNGResourcePaths.Yellow, assembly)
                });

                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "Magenta",
                    IconHeight = 35,
                    Icon = ImageSource.FromResource(PNGResourcePaths.Magenta, assembly)
                });

                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "White",
                    IconHeight = 35,
                    Icon = ImageSource.FromResource(PNGResourcePaths.White, assembly)
                });
            }
            else
            {
                // Parent item for the palette, showing the red icon to match the starting pen
                // colour.
                imageEditor.ToolbarSettings.ToolbarItems.Add(new FooterToolbarItem()
                {
                    Name = "colours",
                    Icon = ImageSource.FromResource(PNGResourcePaths.Red, assembly),
                    IconHeight = 35,
                    SubItems = new ObservableCollection<ToolbarItem>()
                    {
                        new ToolbarItem()
                        {
                            Name = "Red",
                            IconHeight = 35,
                            Icon = ImageSource.FromResource(PNGResourcePaths.Red, assembly)
                        },
                        new ToolbarItem()
                        {
                            Name = "Green",
                            IconHeight = 35,
                            Icon = ImageSource.FromResource(PNGResourcePaths.Green, assembly)
                        },
                        new ToolbarItem()
                        {
                            Name = "Blue",
                            IconHeight = 35,
                            Icon = ImageSource.FromResource(PNGResourcePaths.Blue, assembly)
                        },
                        new ToolbarItem()
                        {
                            Name = "Yellow",
                            IconHeight = 35,
                            Icon = ImageSource.FromResource(PNGResourcePaths.Yellow, assembly)
                        },
                        new ToolbarItem()
                        {
                            Name = "Magenta",
                            IconHeight = 35,
                            Icon = ImageSource.FromResource(PNGResourcePaths.Magenta, assembly)
                        },
                        new ToolbarItem()
                        {
                            Name = "White",
                            IconHeight = 35,
                            Icon = ImageSource.FromResource(PNGResourcePaths.White, assembly)
                        }
                    }
                });
            }
        }




        #endregion

        #region Event Handling

         /// <summary>
         /// Undo works only after the editor has reported an edit, which sets
         /// ViewModel.isImageEdited.
         /// </summary>
         void btnUndo_Clicked(object sender, EventArgs e)
         {
            if (ViewModel.isImageEdited)
            {
                imageEditor.Undo();
            }
         }

         void btnRedo_Clicked(object sender, EventArgs e)
         {
            if (ViewModel.isImageEdited)
            {
                imageEditor.Redo();
            }
         }

        /// <summary>
        /// The editor saves only if the view model's permission check returns true. Saving raises
        /// ImageSaving, where the bytes are handed to the view model.
        /// </summary>
        private async void btnSave_Clicked()
        {
            if ( await ViewModel.CheckPermissions())
            {
                imageEditor.Save();
            }
        }

        
        async void btnClose_Clicked(object sender, EventArgs e)
        {
            // Closing is left entirely to the view model.
            await ViewModel.Close();
        }

        async void btnRotate_Clicked(object sender, EventArgs e)
        {
                imageEditor.Rotate();
        }

        /// <summary>
        /// Dims undo and redo to 0.5 until an edit is recorded, then shows them at full opacity.
        /// Nothing changes unless both images are visible. It is called from the constructor and
        /// after each shape or text is added.
        /// </summary>
        void SetOpacityTools() {
            if (RedoButtonImage.IsVisible && UndoButtonImage.IsVisible)
            {
                if (ViewModel != null && ViewModel.isImageEdited)
                {
                    UndoButtonImage.Opacity = RedoButtonImage.Opacity = 1.0d;
                }
                else
                {
                    UndoButtonImage.Opacity = RedoButtonImage.Opacity = 0.5;
                }
            }
        }

        /// <summary>
        /// Marks the image as edited so undo and redo take effect. Nothing in this class sets the
        /// flag back to false.
        /// </summary>
        void imageEditor_ImageEdited(object sender, ImageEditedEventArgs e)
        {
           ViewModel.isImageEdited = true;
        }

        /// <summary>
        /// On UWP the sub-item toolbar height is set to zero after a shape or the colours item is
        /// tapped. Other platforms keep the editor's default height.
        /// </summary>
        void SetSubItemToolbarHeight() {
            if (Device.RuntimePlatform == "UWP") {
                imageEditor.ToolbarSettings.SubItemToolbarHeight = 0;
            }
        }

        void SetShapes(bool blnShow) {
            // Passes the three names to the editor as a single comma-separated string.
            imageEditor.SetToolbarItemVisibility("Circle,Arrow,Rectangle", blnShow);
        }

        /// <summary>
        /// Dispatches each toolbar tap by item name. Every tool except freehand first calls
        /// SetFreehandTool(false), so picking another tool resets the freehand toggle. Any
        /// exception is logged through ViewModel.Logger rather than thrown.
        /// </summary>
        void _ToolItemSelected(object sender, ToolbarItemSelectedEventArgs e)
        {
            try
            {
                var item = e.ToolbarItem;
                if (item != null)
                {
                    switch (item.Name)
                    {

                        case AnnotationTool.Freehand:
                            // The first freehand tap marks the icon as selected and starts a
                            // freehand shape. A second tap turns the toggle off and passes
                            // isFreehand, so SetFreehandTool also ends the drawing.
                            if (isFreehandSelected)
                            {
                                SetFreehandTool(false, true);
                            }
                            else 
                            {
                                SetFreehandTool(true);
                                // Each shape gets its own PenSettings that copies only the current
                                // colour, so later palette changes are not written into this
                                // object.
                                imageEditor.AddShape(ShapeType.Freehand, new PenSettings { Color = penSettings.Color });
                                SetOpacityTools();
                            }
                            break;

                        case AnnotationTool.Text:
                            SetFreehandTool(false);
                            // New text starts with placeholder content, font size 18, left
                            // alignment, and the current pen colour.
                            imageEditor.AddText("Enter text", new TextSettings { Color = penSettings.Color, FontSize = 18, TextAlignment = TextAlignment.Left });
                            SetOpacityTools();
                            break;

                        case AnnotationTool.Rectangle:
                            SetFreehandTool(false);
                            imageEditor.AddShape(ShapeType.Rectangle, new PenSettings { Color = penSettings.Color });
                            SetOpacityTools();
                            SetSubItemToolbarHeight();
                            break;

                        case AnnotationTool.Circle:
                            SetFreehandTool(false);
                            imageEditor.AddShape(ShapeType.Circle, new PenSettings { Color = penSettings.Color });
                            SetOpacityTools();
                            SetSubItemToolbarHeight();
                            break;

                        case AnnotationTool.Arrow:
                            SetFreehandTool(false);
                            imageEditor.AddShape(ShapeType.Arrow, new PenSettings { Color = penSettings.Color });
                            SetOpacityTools();
                            SetSubItemToolbarHeight();
                            break;

                        // The parent item only opens the palette, so only the sub-item toolbar
                        // height needs adjusting here.
                        case AnnotationTool.Colours:
                            SetSubItemToolbarHeight();
                            break;

                        case AnnotationTool.Red:
                        case AnnotationTool.Green:
                        case AnnotationTool.Blue:
                        case AnnotationTool.Yellow :
                        case AnnotationTool.Magenta :
                        case AnnotationTool.White :
                            SetFreehandTool(false);
                            // The tapped item's name doubles as the palette lookup key. For
                            // example, "Blue" matches key 2 and sets the colour to #009AD9.
                            SetSelectedColor(item, item.Name);
                            break;

                    }
                }
            }catch (Exception ex) 
            {
                ViewModel.Logger.Log("[_ToolItemSelected] failed with: "+ex.Message);
            }      
        }

        void SetSelectedColor(ToolbarItem itemSelected, string colour)
        {
            try
            {
                if (Device.RuntimePlatform == "UWP") 
                {
                    // Takes the first palette entry whose name contains the tapped name. UWP has
                    // no colours parent item, so only the pen colour changes here.
                    var items = colourDictionary.Where(x => x.Value.Name.Contains(colour)).FirstOrDefault();
                    if (!string.IsNullOrEmpty(items.Value.Name))
                    {
                        penSettings.Color = items.Value.color;
                    }
                }
                else
                {
                    // Finds the "colours" parent so its icon can be swapped to the chosen colour.
                    // If it is missing, the colour is left unchanged.
                    var toolbarItem = imageEditor.ToolbarSettings.ToolbarItems.Where(x => x.Name == AnnotationTool.Colours).FirstOrDefault();
                    if (toolbarItem != null)
                    {
                        var items = colourDictionary.Where(x => x.Value.Name.Contains(colour)).FirstOrDefault();
                        if (!string.IsNullOrEmpty(items.Value.Name))
                        {
                            toolbarItem.Icon = items.Value.Icon;
                            penSettings.Color = items.Value.color;
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                ViewModel.Logger.Log("[SetSelectedColor] failed with: " + ex.Message);
            }
        }

        /// <summary>
        /// Toggles the freehand item between its normal and selected icons and keeps
        /// isFreehandSelected in step. blnShow chooses the state, and isFreehand is true only when
        /// freehand itself was tapped off. The whole method does nothing on UWP.
        /// </summary>
        void SetFreehandTool(bool blnShow, bool isFreehand = false)
        {
            try
            {
                if (Device.RuntimePlatform != "UWP") 
                {
                    if (imageEditor.ToolbarSettings.ToolbarItems != null && imageEditor.ToolbarSettings.ToolbarItems.Any())
                    {
                        var itemLayer = imageEditor.ToolbarSettings.ToolbarItems.Where(x => x.Name == AnnotationTool.Freehand).FirstOrDefault();
                        if (itemLayer != null)
                        {
                            if (!blnShow)
                            {
                                isFreehandSelected = false;
                                itemLayer.Name = AnnotationTool.Freehand;
                                itemLayer.Icon = ImageSource.FromResource(PNGResourcePaths.Freehand_tool, assembly);

                                // An empty text item is added and then deleted, which moves the
                                // editor off the freehand drawing without leaving a new item on
                                // the image.
                                if (isFreehand)
                                {
                                    imageEditor.AddText("");
                                    imageEditor.Delete();
                                }
                            }
                            else
                            {
                                isFreehandSelected = true;
                                itemLayer.Name = AnnotationTool.Freehand;
                                itemLayer.Icon = ImageSource.FromResource(PNGResourcePaths.Freehand_selected, assembly);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ViewModel.Logger.Log("[SetFreehandTool] failed with: " + ex.Message);
            }
        }
    

        void Editor_ItemUnselected(object sender, ItemUnselectedEventArgs args)
        {
            if (penSettings != null)
            {
                penSettings.Color = penSettings.Color;
            }
        }
    

        void imageEditor_ItemSelected(object sender, ItemSelectedEventArgs args)
        {
            if (penSettings != null)
            {
                penSettings.Color = penSettings.Color;
            }
        }

        /// <summary>
        /// Setting Cancel stops the editor's own save when the view model does not want the image
        /// in the camera roll. The stream's bytes are still captured and passed to ViewModel.Save
        /// in every case.
        /// </summary>
        private void SfImageEditor_ImageSaving(object sender, ImageSavingEventArgs args)
        {
            if (ViewModel != null && !ViewModel.SaveToCameraRoll) 
            {
                args.Cancel = true;
            }
            var imageStream = GetImageStreamAsBytes(args.Stream);
            CapturedPhoto photo = new CapturedPhoto();
            photo.ImageData = imageStream;
            ViewModel.Save(photo);
        }

        /// <summary>
        /// Copies the stream in 16 KB chunks from its current position until Read returns 0. For
        /// example, 40,000 bytes are read as 16,384, 16,384 and 7,232 bytes, followed by a final
        /// read of 0.
        /// </summary>
        private byte[] GetImageStreamAsBytes(System.IO.Stream input)
        {
            byte[] buffer = new byte[16*1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        private void SfImageEditor_ImageSaved(object sender, ImageSavedEventArgs args)
        {
            var path = args.Location;
        }

        #endregion

        #region Property Changed Callbacks

        /// <summary>
        /// Does nothing for a null or empty path, so the editor keeps whatever Source it already
        /// has.
        /// </summary>
        static void OnImagePathPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is ImageEditor bind && !string.IsNullOrEmpty(bind.ImagePath))
            {
                // A demo photo's path is its thumbnail's address, not a file.
                if (Uri.TryCreate(bind.ImagePath, UriKind.Absolute, out var address) && !address.IsFile)
                {
                    bind.imageEditor.Source = ImageSource.FromUri(address);
                    return;
                }
                // A plain file path either fails to parse as an absolute URI or parses as a file
                // URI, so it reaches this branch. The file is copied fully into memory, and the
                // FileStream is closed before the editor reads anything.
                MemoryStream memoryStream = new MemoryStream();
                using (FileStream resFilestream = new FileStream(bind.ImagePath, FileMode.Open, FileAccess.Read))
                {
                    resFilestream.CopyTo(memoryStream);
                }
                // Rewinding is required because CopyTo leaves the position at the end, and the
                // editor would otherwise read zero bytes.
                memoryStream.Position = 0;
                bind.imageEditor.Source = ImageSource.FromStream(() => memoryStream);
            }
        }
        #endregion

        /// <summary>
        /// Clears the editor's image whenever this view is attached to or detached from a parent. A
        /// later ImagePath change is needed to show a picture again.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            this.imageEditor.Source = null;
        }

    }
}
