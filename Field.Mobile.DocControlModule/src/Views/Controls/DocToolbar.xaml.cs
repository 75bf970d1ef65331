/*
 * Builds an annotation toolbar entirely in code. It has a main row of tool buttons for pan,
 * freehand, shapes, lines and text, plus three rows that start hidden: shape choices, line
 * choices, and cancel, undo, redo and confirm actions. InitializeComponent creates the styles,
 * rows and buttons, and the constructor then gives every button the same binding context object.
 * AdjustToolHeightLevel holds the shared level: each change runs SetInactiveBtns and then
 * broadcasts an "ActiveToolButton" message through MessagingCenter. Two plain flags and the
 * container height are exposed to callers with their own change notification.
 */
using System.ComponentModel;
using System.Diagnostics;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Prism.Events;
using Unity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DocToolbar : ContentView, INotifyPropertyChanged
	{
		private double MainHeight;
		private double SubHeight;

		private FlexLayout MenuPDFTools;
		private ActionButton btnPan;
		private ActionButton btnFreehand;
		private ActionButton btnShapes;
		private ActionButton btnLines;
		private ActionButton btnText;
		private FlexLayout SubMenuShapes;
		private ActionButton btnBackShapes;
		private ActionButton btnCloud;
		private ActionButton btnEllipse;
		private ActionButton btnRect;
		private FlexLayout SubMenuLines;
		private ActionButton btnBackLines;
		private ActionButton btnLine;
		private ActionButton btnArrow;
		private FlexLayout SubMenuEdit;
		private ActionButton btnCancel;
		private ActionButton btnUndo;
		private ActionButton btnRedo;
		private ActionButton btnConfirm;

		public DocToolbar ()
		{
			// Must run first, because every button field is null until InitializeComponent assigns
			// it, so the BindingContext assignments below would throw otherwise.
			InitializeComponent ();

			// All sixteen buttons (five main, four shape, three line, four edit) share this one
			// object as their binding context, so bindings inside ActionButton resolve against it
			// rather than a context inherited from this view.
			btnPan.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnFreehand.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnShapes.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnLines.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnText.BindingContext = Const.PrismParameters.ActiveActinToolButton;

			btnBackShapes.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnCloud.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnEllipse.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnRect.BindingContext = Const.PrismParameters.ActiveActinToolButton;

			btnBackLines.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnLine.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnArrow.BindingContext = Const.PrismParameters.ActiveActinToolButton;

			btnCancel.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnUndo.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnRedo.BindingContext = Const.PrismParameters.ActiveActinToolButton;
			btnConfirm.BindingContext = Const.PrismParameters.ActiveActinToolButton;
		}

		#region Layout

		/// <summary>
		/// Styles are stored in this view's Resources under keys, then four FlexLayout rows are
		/// filled and placed in a root layout that becomes Content. Buttons are added in the order
		/// they appear in each row.
		/// </summary>
		private void InitializeComponent ()
		{
			var resources = new ResourceDictionary ();

			// MainToolButton and SubToolButton target Button and are only registered by key; the
			// toolbar's own buttons receive the ActionButton style instead.
			var mainToolButton = new Style (typeof (Button));
			mainToolButton.Setters.Add (new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
			mainToolButton.Setters.Add (new Setter { Property = VisualElement.HeightRequestProperty, Value = 60d });
			mainToolButton.Setters.Add (new Setter { Property = VisualElement.WidthRequestProperty, Value = 150d });
			mainToolButton.Setters.Add (new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Fill });
			mainToolButton.Setters.Add (new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
			// AppResource reads the application-wide dictionary, so the app's resources must
			// already contain this key when the toolbar is built.
			mainToolButton.Setters.Add (new Setter { Property = Button.TextColorProperty, Value = AppResource ("BritetecWhite") });
			mainToolButton.Setters.Add (new Setter { Property = Button.CornerRadiusProperty, Value = 0 });
			mainToolButton.Setters.Add (new Setter { Property = Button.ContentLayoutProperty, Value = new Button.ButtonContentLayout (Button.ButtonContentLayout.ImagePosition.Top, 6) });
			mainToolButton.Setters.Add (new Setter { Property = Button.FontSizeProperty, Value = Device.GetNamedSize (NamedSize.Micro, typeof (Button)) });
			resources.Add ("MainToolButton", mainToolButton);

			// BasedOn inherits every setter of the main style and only replaces the vertical
			// option, so both styles stay 60 high and 150 wide.
			var subToolButton = new Style (typeof (Button)) { BasedOn = mainToolButton };
			subToolButton.Setters.Add (new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
			resources.Add ("SubToolButton", subToolButton);

			var actionButtonStyle = new Style (typeof (ActionButton));
			actionButtonStyle.Setters.Add (new Setter { Property = VisualElement.WidthRequestProperty, Value = 150d });
			actionButtonStyle.Setters.Add (new Setter { Property = ActionButton.ActionTextColorProperty, Value = AppResource ("BritetecWhite") });
			actionButtonStyle.Setters.Add (new Setter { Property = ActionButton.ActionTintColorProperty, Value = AppResource ("BritetecWhite") });
			resources.Add ("ActionButton", actionButtonStyle);

			var rowStyle = new Style (typeof (FlexLayout));
			rowStyle.Setters.Add (new Setter { Property = FlexLayout.DirectionProperty, Value = FlexDirection.Row });
			rowStyle.Setters.Add (new Setter { Property = FlexLayout.JustifyContentProperty, Value = FlexJustify.Center });
			rowStyle.Setters.Add (new Setter { Property = VisualElement.BackgroundColorProperty, Value = AppResource ("InactiveToolbarIconColor") });
			rowStyle.Setters.Add (new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
			rowStyle.Setters.Add (new Setter { Property = VisualElement.HeightRequestProperty, Value = 60d });
			resources.Add ("RowStyle", rowStyle);

			// Sub rows differ from the main row only by starting hidden; all other setters,
			// including the 60 height, come from rowStyle.
			var subRowStyle = new Style (typeof (FlexLayout)) { BasedOn = rowStyle };
			subRowStyle.Setters.Add (new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
			resources.Add ("SubRowStyle", subRowStyle);

			Resources = resources;

			// ColumnReverse places the first child added at the bottom, so the main row sits
			// lowest and each submenu added after it stacks above. The 60 height matches a single
			// row, the only one visible at first.
			var root = new FlexLayout
			{
				Direction = FlexDirection.ColumnReverse,
				BackgroundColor = Color.Transparent,
				JustifyContent = FlexJustify.Start,
				HeightRequest = 60d,
				MinimumHeightRequest = 60d
			};

			MenuPDFTools = new FlexLayout { Style = rowStyle };
			btnPan = CreateToolButton (actionButtonStyle, "Pan_AllCaps", SVGResourcePaths.Pan);
			btnFreehand = CreateToolButton (actionButtonStyle, "Freehand_AllCaps", SVGResourcePaths.Freehand);
			btnShapes = CreateToolButton (actionButtonStyle, "Shapes_AllCaps", SVGResourcePaths.Shapes);
			btnLines = CreateToolButton (actionButtonStyle, "Lines_AllCaps", SVGResourcePaths.Lines);
			btnText = CreateToolButton (actionButtonStyle, "Text_AllCaps", SVGResourcePaths.Text);
			MenuPDFTools.Children.Add (btnPan);
			MenuPDFTools.Children.Add (btnFreehand);
			MenuPDFTools.Children.Add (btnShapes);
			MenuPDFTools.Children.Add (btnLines);
			MenuPDFTools.Children.Add (btnText);
			root.Children.Add (MenuPDFTools);

			SubMenuShapes = new FlexLayout { Style = subRowStyle };
			// The shapes and lines rows each get their own Back button, because a Xamarin.Forms
			// view can have only one parent.
			btnBackShapes = CreateToolButton (actionButtonStyle, "Back_AllCaps", SVGResourcePaths.Back);
			btnCloud = CreateToolButton (actionButtonStyle, "Cloud_AllCaps", SVGResourcePaths.Cloud);
			btnEllipse = CreateToolButton (actionButtonStyle, "Ellipse_AllCaps", SVGResourcePaths.Ellipse);
			btnRect = CreateToolButton (actionButtonStyle, "Rectangle_AllCaps", SVGResourcePaths.Rectangle);
			SubMenuShapes.Children.Add (btnBackShapes);
			SubMenuShapes.Children.Add (btnCloud);
			SubMenuShapes.Children.Add (btnEllipse);
			SubMenuShapes.Children.Add (btnRect);
			root.Children.Add (SubMenuShapes);

			SubMenuLines = new FlexLayout { Style = subRowStyle };
			btnBackLines = CreateToolButton (actionButtonStyle, "Back_AllCaps", SVGResourcePaths.Back);
			btnLine = CreateToolButton (actionButtonStyle, "Line_AllCaps", SVGResourcePaths.Line);
			btnArrow = CreateToolButton (actionButtonStyle, "Arrow_AllCaps", SVGResourcePaths.Arrow);
			SubMenuLines.Children.Add (btnBackLines);
			SubMenuLines.Children.Add (btnLine);
			SubMenuLines.Children.Add (btnArrow);
			root.Children.Add (SubMenuLines);

			SubMenuEdit = new FlexLayout { Style = subRowStyle };
			btnCancel = CreateToolButton (actionButtonStyle, "Cancel_AllCaps", SVGResourcePaths.Cancel_PdfToolbar);
			btnUndo = CreateToolButton (actionButtonStyle, "Undo_AllCaps", SVGResourcePaths.Undo_PdfToolbar);
			btnRedo = CreateToolButton (actionButtonStyle, "Redo_AllCaps", SVGResourcePaths.Redo_PdfToolbar);
			btnConfirm = CreateToolButton (actionButtonStyle, "Confirm_AllCaps", SVGResourcePaths.Confirm_Pdftoolbar);
			SubMenuEdit.Children.Add (btnCancel);
			SubMenuEdit.Children.Add (btnUndo);
			SubMenuEdit.Children.Add (btnRedo);
			SubMenuEdit.Children.Add (btnConfirm);
			root.Children.Add (SubMenuEdit);

			Content = root;
		}

		/// <summary>
		/// Each call returns a new button: the style is applied, the label comes from Localize, and
		/// the icon path is stored with SetValue on ActionImgSrcProperty.
		/// </summary>
		private static ActionButton CreateToolButton (Style style, string textKey, string imageSource)
		{
			var button = new ActionButton
			{
				Style = style,
				ActionText = Localize (textKey)
			};
			button.SetValue (ActionButton.ActionImgSrcProperty, imageSource);
			return button;
		}

		/// <summary>
		/// Resolves the key through the same markup extension XAML would use, calling ProvideValue
		/// with no service provider. The cast throws if the extension returns anything other than a
		/// string or null.
		/// </summary>
		private static string Localize (string key)
		{
			var extension = new FieldLocalizationExtension { Text = key };
			return (string)((IMarkupExtension)extension).ProvideValue (null);
		}

		/// <summary>
		/// Dereferences Application.Current, so the toolbar can only be built once an Application
		/// exists. The ResourceDictionary indexer throws KeyNotFoundException for an unknown key.
		/// </summary>
		private static object AppResource (string key)
		{
			return Application.Current.Resources[key];
		}

		#endregion

		#region Adjustable Toolbar

		/// <summary>
		///  Toolbar is adjustable or not
		/// </summary>
		public bool IsAdjustableToolbar
		{
			get { return _isAdjustableToolbar; }
			set
			{
				// Stores and notifies on every assignment, even when the value is unchanged.
				_isAdjustableToolbar = value;
				OnPropertyChanged (nameof (IsAdjustableToolbar));
			}
		}

		/// <summary>
		///  Is MainContainer height locked or not
		/// </summary>
		public bool IsLockedMainContainerHeight
		{
			get { return _isLockedMainContainerHeight; }
			set
			{
				// Same pattern as IsAdjustableToolbar, with no equality check before notifying.
				_isLockedMainContainerHeight = value;
				OnPropertyChanged (nameof (IsLockedMainContainerHeight));
			}
		}

		/// <summary>
		///  Main container height
		/// </summary>
		public double MainContainerHeight
		{
			// Forwards straight to Container.HeightRequest with no backing field, so it reads the
			// Xamarin.Forms default of -1 until a height is requested. Only this class can assign
			// it.
			get { return Container.HeightRequest; }
			private set { Container.HeightRequest = value; }
		}

		/// <summary>
		///  Adjust toolbar height
		///  0: Main Container
		///  1: The first submenu
		///  2: The second submenu
		/// </summary>
		public static readonly BindableProperty AdjustToolHeightLevelProperty = BindableProperty.Create(
			nameof (AdjustToolHeightLevel), 
			typeof (int), 
			typeof (DocToolbar),
			defaultValue: -1,
			propertyChanged: (sender, oldValue, newValue) =>
			{
				((DocToolbar)sender).SetInactiveBtns();
				// Runs after SetInactiveBtns, so subscribers to "ActiveToolButton" with a
				// DocToolbar sender see whatever that call has already applied for the new level.
				MessagingCenter.Send((DocToolbar)sender, "ActiveToolButton");
			});

		/// <summary>
		/// Defaults to -1, outside the documented range of 0 to 2, so no level is selected until
		/// one is set. Only code in this assembly can set it.
		/// </summary>
		public int AdjustToolHeightLevel
		{
			get { return (int)GetValue (AdjustToolHeightLevelProperty); }
			// Debug.WriteLine is conditional on DEBUG, so release builds drop the trace line while
			// SetValue and its change callback still run.
			internal set { SetValue (AdjustToolHeightLevelProperty, value); Debug.WriteLine ($"Current height level: {value}"); }
		}



		#endregion

		#region Property Changed
		/// <summary>
		/// This event and OnPropertyChanged hide the ones inherited from BindableObject. Only the
		/// two flag setters raise them; AdjustToolHeightLevel notifies through the inherited
		/// mechanism instead.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged (string propertyName)
		{
			// When nothing has subscribed, the event is null and nothing is invoked.
			PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName));
		}

		#endregion
	}
}
