/*
 * Declares the bindable properties of the team navigation bar: the title texts, the left button
 * style and its commands, two right-side buttons, and the sync, impersonation, title-visibility
 * and user-name state. Each property has a plain wrapper that reads and writes the property store
 * through GetValue and SetValue. Several properties name a static change callback, which receives
 * the bar and the old and new values whenever the stored value changes. The rest carry only a
 * stored value for the layout to bind to.
 */
using Field.Mobile.Common.ViewModels;
using Prism.Services;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
	public partial class TeamNavigationBar : ContentView
	{
		/// <summary>
		/// No default and no callback, so this stays null until a page or binding supplies a view
		/// model.
		/// </summary>
		public static readonly BindableProperty NavigationMenuViewModelProperty =
			BindableProperty.Create(nameof(NavigationMenuViewModel), typeof(INavigationMenuViewModel),
				typeof(TeamNavigationBar));
		public static readonly BindableProperty ModalTitleProperty =
			BindableProperty.Create(nameof(ModalTitle), typeof(string), typeof(TeamNavigationBar));
		public static readonly BindableProperty ModalSubtitleProperty =
			BindableProperty.Create(nameof(ModalSubtitle), typeof(string), typeof(TeamNavigationBar));
		/// <summary>
		/// Defaults to Menu, so a bar that never sets a style starts in that state; each later
		/// change calls OnLeftButtonStyleSet.
		/// </summary>
		public static readonly BindableProperty LeftButtonStyleProperty =
			BindableProperty.Create(nameof(LeftButtonStyle), typeof(LeftButtonType), typeof(TeamNavigationBar),
				LeftButtonType.Menu, propertyChanged: OnLeftButtonStyleSet);
		/// <summary>
		/// The menu, back and close commands are stored separately and have no callbacks, so
		/// setting one of them never changes LeftButtonStyle.
		/// </summary>
		public static readonly BindableProperty MenuCommandProperty =
			BindableProperty.Create(nameof(MenuCommand), typeof(ICommand), typeof(TeamNavigationBar));
		public static readonly BindableProperty BackCommandProperty =
			BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(TeamNavigationBar));
		public static readonly BindableProperty CloseCommandProperty =
			BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(TeamNavigationBar));
		public static readonly BindableProperty RightButtonCommandProperty =
			BindableProperty.Create(nameof(RightButtonCommand), typeof(ICommand), typeof(TeamNavigationBar));
		/// <summary>
		/// A change of text calls OnRightButtonTextChanged with the previous and new strings; the
		/// first change receives null as the old value.
		/// </summary>
		public static readonly BindableProperty RightButtonTextProperty =
			BindableProperty.Create(nameof(RightButtonText), typeof(string), typeof(TeamNavigationBar),
				propertyChanged: OnRightButtonTextChanged);
		/// <summary>
		/// Typed as string rather than ImageSource, so bindings and XAML supply a plain string
		/// value here.
		/// </summary>
		public static readonly BindableProperty RightButtonImageSourceProperty =
			BindableProperty.Create(nameof(RightButtonImageSource), typeof(string), typeof(TeamNavigationBar),
				propertyChanged: OnRightButtonImageChanged);
		/// <summary>
		/// No default is given, so the tint is the type's default Color until set.
		/// </summary>
		public static readonly BindableProperty RightButtonImageTintColorProperty =
			BindableProperty.Create(nameof(RightButtonImageTintColor), typeof(Color), typeof(TeamNavigationBar),
				propertyChanged: OnRightButtonImageTintColorChanged);
		/// <summary>
		/// Defaults to false with no callback, so the right button's visibility depends only on
		/// this flag's stored value.
		/// </summary>
		public static readonly BindableProperty IsRightButtonVisibleProperty =
			BindableProperty.Create(nameof(IsRightButtonVisible), typeof(bool), typeof(TeamNavigationBar),
				defaultValue: false);
		/// <summary>
		/// Defaults to true, so the button starts enabled; a change calls
		/// OnRightButtonEnabledChanged.
		/// </summary>
		public static readonly BindableProperty IsRightButtonEnabledProperty =
			BindableProperty.Create(nameof(IsRightButtonEnabled), typeof(bool), typeof(TeamNavigationBar),
				defaultValue: true, propertyChanged: OnRightButtonEnabledChanged);
		/// <summary>
		/// The secondary right button repeats the primary button's set of properties, with the same
		/// defaults for visibility (false) and enabled (true).
		/// </summary>
		public static readonly BindableProperty SecondaryRightButtonCommandProperty =
			BindableProperty.Create(nameof(SecondaryRightButtonCommand), typeof(ICommand), typeof(TeamNavigationBar));
		public static readonly BindableProperty SecondaryRightButtonTextProperty =
			BindableProperty.Create(nameof(SecondaryRightButtonText), typeof(string), typeof(TeamNavigationBar),
				propertyChanged: OnSecondaryRightButtonTextChanged);
		public static readonly BindableProperty SecondaryRightButtonImageSourceProperty =
			BindableProperty.Create(nameof(SecondaryRightButtonImageSource), typeof(string), typeof(TeamNavigationBar),
				propertyChanged: OnSecondaryRightButtonImageChanged);
		public static readonly BindableProperty SecondaryRightButtonImageTintColorProperty =
			BindableProperty.Create(nameof(SecondaryRightButtonImageTintColor), typeof(Color), typeof(TeamNavigationBar),
				propertyChanged: OnSecondaryRightButtonImageTintColorChanged);
		public static readonly BindableProperty IsSecondaryRightButtonVisibleProperty =
			BindableProperty.Create(nameof(IsSecondaryRightButtonVisible), typeof(bool), typeof(TeamNavigationBar),
				defaultValue: false);
		public static readonly BindableProperty IsSecondaryRightButtonEnabledProperty =
			BindableProperty.Create(nameof(IsSecondaryRightButtonEnabled), typeof(bool), typeof(TeamNavigationBar),
				defaultValue: true, propertyChanged: OnRightButtonEnabledChanged);
		/// <summary>
		/// Defaults to false; turning syncing on or off calls OnIsSyncingPropertyChanged.
		/// </summary>
		public static readonly BindableProperty IsSyncingProperty =
			BindableProperty.Create(nameof(IsSyncing), typeof(bool), typeof(TeamNavigationBar), defaultValue: false,
				propertyChanged: OnIsSyncingPropertyChanged);
		/// <summary>
		/// Declared OneWay, so a binding carries values from the source into the bar but never
		/// writes the flag back; each change calls OnIsImpersonatingChanged.
		/// </summary>
		public static readonly BindableProperty IsImpersonatingProperty =
			BindableProperty.Create(nameof(IsImpersonating), typeof(bool), typeof(TeamNavigationBar), defaultValue: false,
				defaultBindingMode: BindingMode.OneWay, propertyChanged: OnIsImpersonatingChanged);
		/// <summary>
		/// The title starts visible; a page hides it by binding or setting false.
		/// </summary>
		public static readonly BindableProperty IsTitleVisibleProperty =
			BindableProperty.Create(nameof(IsTitleVisible), typeof(bool), typeof(TeamNavigationBar), defaultValue: true,
				defaultBindingMode: BindingMode.OneWay);
		/// <summary>
		/// OneWay with no default, so the name is null until bound, and the first change passes
		/// null as the old value.
		/// </summary>
		public static readonly BindableProperty UserNameProperty =
			BindableProperty.Create(nameof(UserName), typeof(string), typeof(TeamNavigationBar),
				defaultBindingMode: BindingMode.OneWay, propertyChanged: OnUserNameChanged);

		/// <summary>
		/// Values for LeftButtonStyle; Menu is the property's default.
		/// </summary>
		public enum LeftButtonType
		{
			None,
			Menu,
			Close,
			Back
		}

		/// <summary>
		/// Each wrapper only casts GetValue and calls SetValue; bindings and styles go to SetValue
		/// directly, so any reaction to a change belongs in a change callback rather than in these
		/// setters.
		/// </summary>
		public INavigationMenuViewModel NavigationMenuViewModel
		{
			get => (INavigationMenuViewModel)GetValue(NavigationMenuViewModelProperty);
			set => SetValue(NavigationMenuViewModelProperty, value);
		}

		public string ModalTitle
		{
			get => (string)this.GetValue(ModalTitleProperty);
			set => this.SetValue(ModalTitleProperty, value);
		}
		public string ModalSubtitle
		{
			get => (string)this.GetValue(ModalSubtitleProperty);
			set => this.SetValue(ModalSubtitleProperty, value);
		}
		/// <summary>
		/// The stored value is unboxed to the enum; the property's default keeps it valid before
		/// any set.
		/// </summary>
		public LeftButtonType LeftButtonStyle
		{
			get => (LeftButtonType)this.GetValue(LeftButtonStyleProperty);
			set => this.SetValue(LeftButtonStyleProperty, value);
		}

		public ICommand MenuCommand
		{
			get => (ICommand)this.GetValue(MenuCommandProperty);
			set => this.SetValue(MenuCommandProperty, value);
		}

		public ICommand BackCommand
		{
			get => (ICommand)this.GetValue(BackCommandProperty);
			set => this.SetValue(BackCommandProperty, value);
		}

		public ICommand CloseCommand
		{
			get => (ICommand)this.GetValue(CloseCommandProperty);
			set => this.SetValue(CloseCommandProperty, value);
		}

		public ICommand RightButtonCommand
		{
			get => (ICommand)this.GetValue(RightButtonCommandProperty);
			set => this.SetValue(RightButtonCommandProperty, value);
		}

		public string RightButtonText
		{
			get => (string)this.GetValue(RightButtonTextProperty);
			set => this.SetValue(RightButtonTextProperty, value);
		}

		public string RightButtonImageSource
		{
			get => (string)this.GetValue(RightButtonImageSourceProperty);
			set => this.SetValue(RightButtonImageSourceProperty, value);
		}

		/// <summary>
		/// Color is a struct, so reading unboxes a copy of the stored value.
		/// </summary>
		public Color RightButtonImageTintColor
		{
			get => (Color)this.GetValue(RightButtonImageTintColorProperty);
			set => this.SetValue(RightButtonImageTintColorProperty, value);
		}

		public bool IsRightButtonVisible
		{
			get => (bool)this.GetValue(IsRightButtonVisibleProperty);
			set => this.SetValue(IsRightButtonVisibleProperty, value);
		}

		public bool IsRightButtonEnabled
		{
			get => (bool)this.GetValue(IsRightButtonEnabledProperty);
			set => this.SetValue(IsRightButtonEnabledProperty, value);
		}

		public ICommand SecondaryRightButtonCommand
		{
			get => (ICommand)this.GetValue(SecondaryRightButtonCommandProperty);
			set => this.SetValue(SecondaryRightButtonCommandProperty, value);
		}

		public string SecondaryRightButtonText
		{
			get => (string)this.GetValue(SecondaryRightButtonTextProperty);
			set => this.SetValue(SecondaryRightButtonTextProperty, value);
		}

		public string SecondaryRightButtonImageSource
		{
			get => (string)this.GetValue(SecondaryRightButtonImageSourceProperty);
			set => this.SetValue(SecondaryRightButtonImageSourceProperty, value);
		}

		public Color SecondaryRightButtonImageTintColor
		{
			get => (Color)this.GetValue(SecondaryRightButtonImageTintColorProperty);
			set => this.SetValue(SecondaryRightButtonImageTintColorProperty, value);
		}

		public bool IsSecondaryRightButtonVisible
		{
			get => (bool)this.GetValue(IsSecondaryRightButtonVisibleProperty);
			set => this.SetValue(IsSecondaryRightButtonVisibleProperty, value);
		}

		public bool IsSecondaryRightButtonEnabled
		{
			get => (bool)this.GetValue(IsSecondaryRightButtonEnabledProperty);
			set => this.SetValue(IsSecondaryRightButtonEnabledProperty, value);
		}

		/// <summary>
		/// Setting this runs OnIsSyncingPropertyChanged through the property store, not through
		/// this setter.
		/// </summary>
		public bool IsSyncing
		{
			get => (bool)GetValue(IsSyncingProperty);
			set => SetValue(IsSyncingProperty, value);
		}

		public bool IsImpersonating
		{
			get => (bool)GetValue(IsImpersonatingProperty);
			set => SetValue(IsImpersonatingProperty, value);
		}

		public bool IsTitleVisible
		{
			get => (bool)GetValue(IsTitleVisibleProperty);
			set => SetValue(IsTitleVisibleProperty, value);
		}

		/// <summary>
		/// Reads null until a binding or page assigns a name.
		/// </summary>
		public string UserName
		{
			get => (string)GetValue(UserNameProperty);
			set => SetValue(UserNameProperty, value);
		}
	}
}
