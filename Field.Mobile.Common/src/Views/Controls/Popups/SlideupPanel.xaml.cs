/*
 * Implements a slide-up panel: the inner view sits at TranslationY 0 when open and is moved down
 * by `_panelHeight` to hide it. SlideUp and SlideDown both change the height request and animate
 * that offset, and they are the single route for opening and closing. Callers reach them through
 * the ShowPanel and HidePanel properties, taps, or a drag. OnSizeAllocated records the allocated
 * size and, on a phone, resizes an open panel when the orientation changes. SlideupContent is
 * placed into ContentLayout both when the property changes and on every close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.ViewModels;
using Plugin.DeviceOrientation;
using Plugin.DeviceOrientation.Abstractions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SlideupPanel : ContentView
	{
		#region Bindable Properties

		/// <summary>
		/// Start position of stack layout while landscape (mid point of screen)
		/// </summary>
		public static readonly BindableProperty InitialHeightProperty = BindableProperty.Create(
			propertyName: "InitialHeight",
			returnType: typeof(double),
			declaringType: typeof(SlideupPanel),
			defaultValue: 0.0, defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// On a phone rotation, an open panel is moved to `_panelHeight - InitialHeight`, so 100
		/// leaves 100 units visible, and dragging is clamped to no less than this value; 0 means
		/// fully open.
		/// </summary>
		public double InitialHeight
		{
			get
			{
				return (double)GetValue(InitialHeightProperty);
			}

			set
			{
				// Setters return early on an equal value; bindings call SetValue directly, so the
				// propertyChanging callbacks below run in both cases.
				if (InitialHeight == value)
					return;

				SetValue(InitialHeightProperty, value);
				OnPropertyChanged("InitialHeight");
			}
		}

		/// <summary>
		/// The max height of the slideup panel on iPad
		/// </summary>
		public static readonly BindableProperty MaxSlideupHeightProperty = BindableProperty.Create(
			propertyName: nameof(MaxSlideupHeight),
			returnType: typeof(double),
			declaringType: typeof(SlideupPanel),
			defaultValue: 558.0, defaultBindingMode: BindingMode.OneWay, propertyChanging: OnMaxSlideupHeightChanged);

		/// <summary>
		/// The default 558 equals the starting `_panelHeight`, so a panel that has never been
		/// resized opens and hides at the same offset.
		/// </summary>
		public double MaxSlideupHeight
		{
			get
			{
				return (double)GetValue(MaxSlideupHeightProperty);
			}

			set
			{
				if (MaxSlideupHeight == value)
					return;

				SetValue(MaxSlideupHeightProperty, value);
				OnPropertyChanged("MaxSlideupHeight");
			}
		}

		public static readonly BindableProperty ColumnSpanProperty = BindableProperty.Create(
			propertyName: nameof(ColumnSpan),
			returnType: typeof(int),
			declaringType: typeof(SlideupPanel),
			defaultValue: 3, defaultBindingMode: BindingMode.OneWay);


		public int ColumnSpan
		{
			get
			{
				return (int)GetValue(ColumnSpanProperty);
			}

			set
			{
				if (ColumnSpan == value)
					return;

				SetValue(ColumnSpanProperty, value);
				OnPropertyChanged("ColumnSpan");
			}
		}

		public static readonly BindableProperty ColumnProperty = BindableProperty.Create(
			propertyName: nameof(Column),
			returnType: typeof(int),
			declaringType: typeof(SlideupPanel),
			defaultValue: 0, defaultBindingMode: BindingMode.OneWay);


		public int Column
		{
			get
			{
				return (int)GetValue(ColumnProperty);
			}

			set
			{
				if (Column == value)
					return;

				SetValue(ColumnProperty, value);
				OnPropertyChanged("Column");
			}
		}

		public static readonly BindableProperty ColumdDefProperty = BindableProperty.Create(
		   propertyName: nameof(ColumdDef),
		   returnType: typeof(GridLength),
		   declaringType: typeof(SlideupPanel),
		   defaultValue: new GridLength(16.0),
		   defaultBindingMode: BindingMode.OneWay);


		/// <summary>
		/// The constructor replaces the default with Star on phones and 16 units elsewhere.
		/// </summary>
		public GridLength ColumdDef
		{
			get
			{
				return (GridLength)GetValue(ColumdDefProperty);
			}
			set
			{
				if (EqualityComparer<GridLength>.Default.Equals(ColumdDef, value))
					return;

				SetValue(ColumdDefProperty, value);
				OnPropertyChanged(nameof(ColumdDef));
			}
		}

		public static readonly BindableProperty OnHiddingPanelProperty = BindableProperty.Create(
			   propertyName: nameof(OnHiddingPanel),
			   returnType: typeof(ICommand),
			   declaringType: typeof(SlideupPanel),
			   defaultValue: null,
			   defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Executed with a null parameter only by the two tap areas built in the constructor;
		/// closing by a drag, HidePanel or TapGestureRecognizer_Tapped does not run it.
		/// </summary>
		public ICommand OnHiddingPanel
		{
			get
			{
				return (ICommand)GetValue(OnHiddingPanelProperty);
			}
			set
			{
				if (object.Equals(OnHiddingPanel, value))
					return;

				SetValue(OnHiddingPanelProperty, value);
				OnPropertyChanged(nameof(OnHiddingPanel));
			}
		}

		public static readonly BindableProperty SlideupContentProperty = BindableProperty.Create(
			propertyName: nameof(SlideupContent),
			returnType: typeof(View),
			declaringType: typeof(SlideupPanel),
			defaultValue: null,
			propertyChanging: OnSlideupContentChanged,
			defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Setting null leaves the current content in place until the next SlideDown, which
		/// reattaches this value and so clears the layout.
		/// </summary>
		public View SlideupContent
		{
			get
			{
				return (View)GetValue(SlideupContentProperty);
			}
			set
			{
				if (object.Equals(SlideupContent, value))
					return;

				SetValue(SlideupContentProperty, value);
				OnPropertyChanged(nameof(SlideupContent));
			}
		}

		/// <summary>
		/// Shows the panel after it has been hidden
		/// </summary>
		public static readonly BindableProperty ShowPanelProperty = BindableProperty.Create(
			propertyName: nameof(ShowPanel),
			returnType: typeof(bool),
			declaringType: typeof(SlideupPanel),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay, propertyChanging: OnShowPanelChanged);
		/// <summary>
		/// Only a change to true acts, so opening again needs the value to go back to false first;
		/// false itself closes nothing.
		/// </summary>
		public bool ShowPanel
		{
			get
			{
				return (bool)GetValue(ShowPanelProperty);
			}

			set
			{
				if (ShowPanel == value)
					return;

				SetValue(ShowPanelProperty, value);
				OnPropertyChanged("ShowPanel");
			}
		}

		/// <summary>
		/// Hides the panel after being shown
		/// </summary>
		public static readonly BindableProperty HidePanelProperty = BindableProperty.Create(
		   propertyName: nameof(HidePanel),
		   returnType: typeof(bool),
		   declaringType: typeof(SlideupPanel),
		   defaultValue: false,
		   defaultBindingMode: BindingMode.OneWay, propertyChanging: OnHidePanelChanged);

		/// <summary>
		/// Works like ShowPanel: only a change to true closes the panel.
		/// </summary>
		public bool HidePanel
		{
			get
			{
				return (bool)GetValue(HidePanelProperty);
			}

			set
			{
				if (HidePanel == value)
					return;

				SetValue(HidePanelProperty, value);
				OnPropertyChanged("HidePanel");
			}
		}
		/// <summary>
		/// Can Slide Flag, to enable and disable to sliding action on the control
		/// </summary>
		public static readonly BindableProperty CanSlideProperty = BindableProperty.Create(
			  propertyName: nameof(CanSlide),
			  returnType: typeof(bool),
			  declaringType: typeof(SlideupPanel),
			  defaultValue: true,
			  defaultBindingMode: BindingMode.OneWay);
		/// <summary>
		/// Read only when SlideUp copies it into canSlideUp, so a change while open takes effect on
		/// the next SlideUp.
		/// </summary>
		public bool CanSlide
		{
			get
			{
				return (bool)GetValue(CanSlideProperty);
			}

			set
			{
				if (CanSlide == value)
					return;

				SetValue(CanSlideProperty, value);
				OnPropertyChanged("CanSlide");
			}
		}

		public static readonly BindableProperty EnableCloseButtonProperty = BindableProperty.Create(
		   propertyName: nameof(EnableCloseButton),
		   returnType: typeof(bool),
		   declaringType: typeof(SlideupPanel),
		   defaultValue: false,
		   defaultBindingMode: BindingMode.OneWay);

		public bool EnableCloseButton
		{
			get
			{
				return (bool)GetValue(EnableCloseButtonProperty);
			}

			set
			{
				if (EnableCloseButton == value)
					return;

				SetValue(EnableCloseButtonProperty, value);
				OnPropertyChanged("EnableCloseButton");
			}
		}

		#endregion

		#region Private Variables
		/// <summary>
		/// Open height and also the TranslationY of the hidden position.
		/// </summary>
		protected double _panelHeight = 558.0;
		/// <summary>
		/// Last orientation acted on; set only after HandleOrientationChanged passes its guard.
		/// </summary>
		DeviceOrientations _currentOrientation = DeviceOrientations.Portrait;
		bool _isShowing = false;
		/// <summary>
		/// Animation length in milliseconds, shared with easing by SlideUp and SlideDown.
		/// </summary>
		uint length = 500;
		Easing easing = Easing.CubicOut;
		/// <summary>
		/// Starts false, so drags are ignored until the first SlideUp.
		/// </summary>
		bool canSlideUp = false;
		/// <summary>
		/// Last allocated height, which SlideUp uses to size the panel.
		/// </summary>
		double _height = 0.0;
		double _width = 0.0;
		/// <summary>
		/// TranslationY when a drag starts; the running offset is this plus e.TotalY.
		/// </summary>
		double initialTranslation = 0.0;
		#endregion

		public SlideupPanel()
		{
			InitializeComponent();

			// Replaces the property defaults of 0 and 3.
			Column = 1;
			ColumnSpan = 1;
			ColumdDef = Device.Idiom == TargetIdiom.Phone ? GridLength.Star : new GridLength(16.0f);
			MyDraggableView.WidthRequest = SlideUpFrame.WidthRequest = 414;

			// One recognizer is shared by both layouts, so a tap on either one closes the panel
			// and runs OnHiddingPanel.
			var tapgesture = new TapGestureRecognizer();
			tapgesture.Tapped += (sender, e) =>
			{
				SlideDown();
				OnHiddingPanel?.Execute(null);
			};

			var textchild = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
			var titlechild = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
			textchild.GestureRecognizers.Add(tapgesture);
			titlechild.GestureRecognizers.Add(tapgesture);


			// Grid.Children.Add takes left, right, top, bottom, so these fill column 0 and column
			// 2 of row 0.
			viewGrid.Children.Add(textchild, 0, 1, 0, 1);
			viewGrid.Children.Add(titlechild, 2, 3, 0, 1);

			if (Device.RuntimePlatform == Device.iOS && Device.Idiom == TargetIdiom.Phone)
			{
				Padding = new Thickness(0, 0, 0, 10);
				Margin = new Thickness(0, 0, 0, -30);
			}


			// Starts collapsed with no height until SlideUp.
			SlideUpFrame.HeightRequest = MyDraggableView.HeightRequest = 0.0;

			// Page-set property values arrive after construction, so this applies the default of
			// 0.0.
			MyDraggableView.TranslationY = InitialHeight;

		}

		/// <summary>
		/// Storing the size first matters: SlideUp and IsCorrectSizeForOrientation depend on
		/// `_height`.
		/// </summary>
		protected override void OnSizeAllocated(double width, double height)
		{
			_height = height;
			_width = width;
			base.OnSizeAllocated(width, height);
			//Setup panel height on orientation change

			if (_currentOrientation != CrossDeviceOrientation.Current.CurrentOrientation || !IsCorrectSizeForOrientation(height))
				HandleOrientationChanged(height, width);

		}

		/// <summary>
		/// Acts only on a phone when the panel is laid out, shown and not at its hidden offset.
		/// Otherwise it returns without recording the orientation, so later allocations keep
		/// calling it.
		/// </summary>
		private void HandleOrientationChanged(double height, double width)
		{
			DeviceOrientations orientation = CrossDeviceOrientation.Current.CurrentOrientation;
			if (!(MyDraggableView.Height != 0 && MyDraggableView.TranslationY != _panelHeight && _isShowing && Device.Idiom == TargetIdiom.Phone))
				return;

			_currentOrientation = CrossDeviceOrientation.Current.CurrentOrientation;

			if (orientation == DeviceOrientations.Landscape || orientation == DeviceOrientations.InvertedLandscape)
			{
				uint length = 500;
				Easing easing = Easing.CubicOut;
				// Landscape caps the height at the space given: 390 gives 390, while 700 gives 558
				// with the default maximum.
				_panelHeight = MaxSlideupHeight < height ? MaxSlideupHeight : height;
				SlideUpFrame.HeightRequest = MyDraggableView.HeightRequest = _panelHeight;
				SlideUpFrame.WidthRequest = 414;
				// With `_panelHeight` 390 and InitialHeight 100 the view moves to 290; an
				// InitialHeight of 0 opens it fully.
				var translation = (InitialHeight != 0 ? _panelHeight - InitialHeight : 0.0);
				MyDraggableView.TranslateTo(0, translation, length, easing);
			}

			else if (orientation == DeviceOrientations.Portrait || orientation == DeviceOrientations.InvertedPortrait)
			{
				uint length = 500;
				Easing easing = Easing.CubicOut;
				// Portrait ignores the allocated height and always uses MaxSlideupHeight.
				_panelHeight = MaxSlideupHeight;
				SlideUpFrame.HeightRequest = MyDraggableView.HeightRequest = _panelHeight;
				var translation = (InitialHeight != 0 ? _panelHeight - InitialHeight : 0.0);
				MyDraggableView.TranslateTo(0, translation, length, easing);
			}
		}

		/// <summary>
		/// Opens the panel at the height for the current orientation and lets it be dragged when
		/// CanSlide allows.
		/// </summary>
		public void SlideUp()
		{
			_isShowing = true;
			canSlideUp = CanSlide;
			// Before the first allocation `_height` is 0, which yields MaxSlideupHeight.
			_panelHeight = PanelHeightForOrientation(_height);
			SlideUpFrame.HeightRequest = MyDraggableView.HeightRequest = _panelHeight;
			// Always opens fully, regardless of InitialHeight.
			MyDraggableView.TranslateTo(0, 0, length, easing);
		}

		/// <summary>
		/// In landscape the panel is no taller than the space given (see HandleOrientationChanged);
		/// in portrait it is MaxSlideupHeight. A height not yet laid out (0) does not limit it.
		/// </summary>
		double PanelHeightForOrientation(double height)
		{
			var orientation = CrossDeviceOrientation.Current.CurrentOrientation;
			var landscape = orientation == DeviceOrientations.Landscape || orientation == DeviceOrientations.InvertedLandscape;
			return landscape && height > 0 && height < MaxSlideupHeight ? height : MaxSlideupHeight;
		}

		/// <summary>
		/// True while the panel is hidden or already has the height its orientation asks for.
		/// </summary>
		bool IsCorrectSizeForOrientation(double height)
		{
			return !_isShowing || _panelHeight == PanelHeightForOrientation(height);
		}

		static void OnMaxSlideupHeightChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// A hidden panel keeps its offset at the new height; a shown one is resized on the next
			// size allocation, which sees the height no longer fits.
			if (bindable is SlideupPanel control && !control._isShowing)
				control._panelHeight = (double)newValue;
		}

		public void SlideDown()
		{
			// SlideupContent is reattached on every close. AddContentToPanel clears first, so the
			// layout holds at most a single child.
			AddContentToPanel(SlideupContent);
			_isShowing = false;
			// The animation is not awaited, so the height request drops to 0 as the slide begins.
			MyDraggableView.TranslateTo(0, _panelHeight, length, easing);
			SlideUpFrame.HeightRequest = MyDraggableView.HeightRequest = 0.0;

		}

		/// <summary>
		/// Clearing first replaces any earlier content, and null only empties the layout.
		/// </summary>
		private void AddContentToPanel(View content)
		{
			ContentLayout.Children.Clear();
			if (content != null)
				ContentLayout.Children.Add(content);

		}

		/// <summary>
		/// Sets `_isShowing` before calling SlideUp, which also sets it.
		/// </summary>
		static void OnShowPanelChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is SlideupPanel control)
			{
				if ((bool)newValue == true)
				{
					control._isShowing = true;
					control.SlideUp();
				}
			}
		}

		/// <summary>
		/// Mirrors OnShowPanelChanged for closing.
		/// </summary>
		static void OnHidePanelChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is SlideupPanel control)
			{
				if ((bool)newValue == true)
				{
					control._isShowing = false;
					control.SlideDown();
				}
			}
		}

		/// <summary>
		/// Runs before the value is stored, so it uses newValue. Null content is ignored, and so is
		/// a change made before InitializeComponent has created ContentLayout.
		/// </summary>
		static void OnSlideupContentChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var uc = bindable as SlideupPanel;
			var content = newValue as View;
			if (uc?.ContentLayout == null || content == null)
				return;

			uc.AddContentToPanel(content);
		}

		/// <summary>
		/// Movement is clamped while the drag runs, and on release the panel snaps to open or
		/// hidden.
		/// </summary>
		async void PanGestureRecognizer_PanUpdated(object sender, PanUpdatedEventArgs e)
		{
			if (!canSlideUp)
				return;

			switch (e.StatusType)
			{
				case GestureStatus.Started:
					// Drags start from the current offset, so a drag begun mid-animation continues
					// from that point.
					initialTranslation = MyDraggableView.TranslationY;
					break;
				case GestureStatus.Running:
					// Keeps the offset between InitialHeight and `_panelHeight`: with 0 and 558, a
					// start of 0 and TotalY 700 gives 558.
					MyDraggableView.TranslationY = Math.Max(InitialHeight, Math.Min(_panelHeight, (double)(initialTranslation + e.TotalY)));
					break;
				case GestureStatus.Completed:
					// The release position is not clamped.
					MyDraggableView.TranslationY = (initialTranslation + e.TotalY);
					// While open, HeightRequest equals `_panelHeight`, so releasing at 300 of 558
					// reopens the panel and 600 hides it.
					if (MyDraggableView.TranslationY < SlideUpFrame.HeightRequest )
						SlideUp();
					else
						SlideDown();
					break;
			}
		}


		/// <summary>
		/// Closes without running OnHiddingPanel, unlike the taps added in the constructor.
		/// </summary>
		void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			SlideDown();
		}


	}
}
