/*
 * A reusable comment panel that exposes bindable properties for the comment collection, the draft
 * text, visibility and posting flags, and two commands, so a page's view model can drive it
 * through bindings. The constructor ties the inner list's visibility to one of these properties.
 * The post button handler runs the bound post command when the editor holds text. Each CLR setter
 * compares the new value with the stored one before calling SetValue and raising a change
 * notification.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Field.Models;
using Field.Mobile.Common.Style;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using static Field.Strings.FieldLocalization;

namespace Field.Mobile.Common.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CommentListView : ContentView
	{
		public CommentListView() 
		{
			InitializeComponent();

			// CommentList exists only after InitializeComponent builds the XAML tree, so this
			// binding must come after it; with this view as source, setting IsCommentsListVisible
			// shows or hides the inner list.
			CommentList.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("IsCommentsListVisible", source: this));
		}

		/// <summary>
		/// The default collection is created once, when this static field initializes, so every
		/// view that never receives its own Comments shares that same instance.
		/// </summary>
		public static readonly BindableProperty CommentsProperty =
			BindableProperty.Create(nameof(Comments),
				typeof(ObservableCollection<Comment>), typeof(CommentListView),
				new ObservableCollection<Comment>(), BindingMode.OneWay);

		public static readonly BindableProperty IsCommentsListVisibleProperty =
			BindableProperty.Create(nameof(IsCommentsListVisible),
				typeof(bool), typeof(CommentListView),
				false, BindingMode.OneWay);

		public static readonly BindableProperty CanCommentProperty =
			BindableProperty.Create(nameof(CanComment),
				typeof(bool), typeof(CommentListView),
				false, BindingMode.OneWay);

		/// <summary>
		/// The default draft is the localized placeholder string, and two-way mode lets edits in
		/// the view flow back to the bound source.
		/// </summary>
		public static readonly BindableProperty CommentTextProperty =
			BindableProperty.Create(nameof(CommentText),
				typeof(string), typeof(CommentListView),
				Comments_Add_Placeholder, BindingMode.TwoWay);

		public static readonly BindableProperty PostCommentButtonIsEnabledProperty =
			BindableProperty.Create(nameof(PostCommentButtonIsEnabled),
				typeof(bool), typeof(CommentListView),
				false, BindingMode.OneWay);

		public static readonly BindableProperty OnPostCommandProperty =
			BindableProperty.Create(nameof(OnPostCommand),
				typeof(ICommand), typeof(CommentListView),
				null, BindingMode.OneWay);

		public static readonly BindableProperty OpenTextEditorCommandProperty =
			BindableProperty.Create(nameof(OpenTextEditorCommand),
				typeof(ICommand), typeof(CommentListView),
			   null, BindingMode.OneWay);

		public ICommand OnPostCommand
		{
			get => (ICommand)GetValue(OnPostCommandProperty);
			set
			{
				// Returning early on an equal value avoids a redundant SetValue and a duplicate
				// change notification; bindings write through SetValue directly, so they skip this
				// check.
				if (Equals(OnPostCommand, value)) return;
				SetValue(OnPostCommandProperty, value);
				OnPropertyChanged(nameof(OnPostCommand));
			}
		}

		public ICommand OpenTextEditorCommand
		{
			get => (ICommand)GetValue(OpenTextEditorCommandProperty);
			set
			{
				if (Equals(OpenTextEditorCommand, value)) return;
				SetValue(OpenTextEditorCommandProperty, value);
				OnPropertyChanged(nameof(OpenTextEditorCommand));
			}
		}

		public string CommentText
		{
			get => (string)GetValue(CommentTextProperty);
			set
			{
				// With an ordinal comparison, strings that differ only in case count as a change.
				if (String.Equals(CommentText, value, StringComparison.Ordinal)) return;
				SetValue(CommentTextProperty, value);
				OnPropertyChanged(nameof(CommentText));
			}
		}

		public bool PostCommentButtonIsEnabled
		{
			get => (bool)GetValue(PostCommentButtonIsEnabledProperty);
			set
			{
				if (PostCommentButtonIsEnabled == value) return;
				SetValue(PostCommentButtonIsEnabledProperty, value);
				OnPropertyChanged(nameof(PostCommentButtonIsEnabled));
			}
		}

		public bool CanComment
		{
			get => (bool)GetValue(CanCommentProperty);
			set
			{
				if (CanComment == value) return;
				SetValue(CanCommentProperty, value);
				OnPropertyChanged(nameof(CanComment));
			}
		}

		/// <summary>
		/// Gets or sets a collection of comments to display
		/// </summary>
		public ObservableCollection<Comment> Comments
		{
			get => (ObservableCollection<Comment>)GetValue(CommentsProperty);
			set
			{
				if (Equals(Comments, value)) return;
				SetValue(CommentsProperty, value);
				OnPropertyChanged(nameof(Comments));
			}
		}

		public bool IsCommentsListVisible
		{
			get => (bool)GetValue(IsCommentsListVisibleProperty);
			set
			{
				if (IsCommentsListVisible == value) return;
				SetValue(IsCommentsListVisibleProperty, value);
				OnPropertyChanged(nameof(IsCommentsListVisible));
			}
		}

		private void PostButton_OnClicked(object sender, EventArgs e)
		{
			// The command runs only when the editor has at least one character; null or empty text
			// skips both posting and the colour reset.
			if (!String.IsNullOrEmpty(CommentsEditor.Text))
			{
				// The command receives a null parameter, so it must take the draft from its own
				// state.
				OnPostCommand.Execute(null);
				CommentsEditor.TextColor = Colors.BritetecSteelDark;
			}

			if (Comments.Any())
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					var itemToScrollTo = Comments[Comments.Count - 1];
				});
			}
		}
	}
}
