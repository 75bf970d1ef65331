/*
 * Hosts a rich-text editor that gets its HTML and settings from navigation parameters, or from
 * saved state after the app was suspended, and hands the edited RichText back to the previous page
 * under a key chosen by the caller. TriggerSaveCommand and TriggerBackCommand only set IsSaving
 * and IsBack. SaveCommand and ConfirmGoBackCommand act on the RichText passed to them, and
 * ConfirmGoBack does nothing unless IsBack is set. On suspension, OnAppSuspending saves the
 * settings and the comparison baseline, SaveRichTextState saves the current HTML, and Initialize
 * reads them back when the parameters ask for a restore.
 */
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using FieldStrings = Field.Strings.FieldLocalization;

namespace Field.Mobile.Common.ViewModels
{
	public class RichTextEditorViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>, IConfirmDeepLinkNavigationAsync
	{
        #region PROPERTIES

        /// <summary>
        /// Set only in Initialize within this class; edited content reaches the commands as a
        /// RichText argument instead.
        /// </summary>
        public string HtmlText
		{
			get => _htmlText;
			set
			{
				if (string.Equals(_htmlText, value)) return;
				_htmlText = value;
				RaisePropertyChanged(nameof(HtmlText));
			}
		}
		private string _htmlText;

		/// <summary>
		/// Set true by TriggerSaveCommand; nothing in this class resets it.
		/// </summary>
		public bool IsSaving
		{
			get => _isSaving;
			set
			{
				if (_isSaving == value)
				{
					return;
				}
				_isSaving = value;
				RaisePropertyChanged(nameof(IsSaving));
			}
		}
		private bool _isSaving;

		/// <summary>
		/// Arms ConfirmGoBack; every path through ConfirmGoBack clears it again.
		/// </summary>
		public bool IsBack
		{
			get => _isBack;
			set
			{
				if (_isBack == value)
				{
					return;
				}

				_isBack = value;
				RaisePropertyChanged(nameof(IsBack));
			}
		}
		private bool _isBack;

		/// <summary>
		/// SaveChanges places the RichText in the returned parameters under this key, so the caller
		/// decides where the result lands.
		/// </summary>
		public string RichTextNavParamKey
		{
			get => _richTextNavParamKey;
			set
			{
				if (string.Equals(_richTextNavParamKey, value)) return;
				_richTextNavParamKey = value;
				RaisePropertyChanged(nameof(RichTextNavParamKey));
			}
		}
		private string _richTextNavParamKey;

		public bool HasTextLimit
		{
			get => _hasTextLimit;
			set
			{
				if (_hasTextLimit == value)
				{
					return;
				}
				_hasTextLimit = value;
				RaisePropertyChanged(nameof(HasTextLimit));
			}
		}
		private bool _hasTextLimit;

		/// <summary>
		/// True after OnAppSuspending and false once SaveRichTextState has stored the text.
		/// </summary>
		public bool ShouldStateRestore
		{
			get => _shouldStateRestore;
			set
			{
				if (_shouldStateRestore == value)
				{
					return;
				}

				_shouldStateRestore = value;

				RaisePropertyChanged(nameof(ShouldStateRestore));
			}
		}
		private bool _shouldStateRestore;

		/// <summary>
		/// Sent back with the result only when it is not blank.
		/// </summary>
		public string EditObjectId
		{
			get => _editObjectId;
			set
			{
				if (string.Equals(_editObjectId, value)) return;
				_editObjectId = value;
				RaisePropertyChanged(nameof(EditObjectId));
			}
		}
		private string _editObjectId;

		#endregion

		#region COMMANDS

		public ICommand TriggerBackCommand => _triggerBackCommand ?? (_triggerBackCommand =
			new Command(() => IsBack = true));

		/// <summary>
		/// Stands in for Text when the HTML is present but the plain text is blank.
		/// </summary>
		private const string _placeholder = "placeholder";

		/// <summary>
		/// Baseline for ConfirmGoBack's change check; it is saved on suspension so the check
		/// survives a restore.
		/// </summary>
		private string _originalHtmlText;
		private Command _triggerBackCommand;

		public ICommand ConfirmGoBackCommand => _confirmGoBackCommand ?? (_confirmGoBackCommand =
			new DelegateCommand<RichText>(async x => await ConfirmGoBack(x)));
		private DelegateCommand<RichText> _confirmGoBackCommand;

		public ICommand SaveCommand => _saveCommand ?? (_saveCommand =
			new DelegateCommand<RichText>(async x => await SaveChanges(x)));
		private DelegateCommand<RichText> _saveCommand;

		public ICommand TriggerSaveCommand => _triggerSaveCommand ?? (_triggerSaveCommand =
			new Command(() => IsSaving = true));
		private Command _triggerSaveCommand;

		public ICommand SaveForStateRestoreCommand => _saveForStateRestoreCommand ?? (_saveForStateRestoreCommand =
			new Command<RichText>(x => SaveRichTextState(x)));
		private Command _saveForStateRestoreCommand;

		#endregion

		#region CONSTRUCTOR

		public RichTextEditorViewModel(
			INavigationService navigationService,
			ITeamNavigationService teamNavigationService,
			IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel,
			ILogger logger)
			: base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
		}

		#endregion

		#region NAVIGATION

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			if (parameters.ShouldRestoreState())
			{
				HtmlText = StateRestoreService.GetNewOrSavedData<string>("RichTextEditorHtmlText") ?? string.Empty;
				HasTextLimit = StateRestoreService.GetSavedStateData<bool>("RichTextEditorHasLimit");
				EditObjectId = StateRestoreService.GetSavedStateData<string>("RichTextEditObjectId");
				RichTextNavParamKey = StateRestoreService.GetSavedStateData<string>("RichTextEditorNavParamKey");
			}
			else
			{
				// On a fresh navigation the same four values come from the caller's parameters
				// instead of saved state.
				HtmlText = parameters.TryGetParameterWithDefault<string>("HtmlTextString");
				HasTextLimit = parameters.TryGetParameterWithDefault<bool>("HasTextLimit");
				EditObjectId = parameters.TryGetParameterWithDefault<string>("EditObjectId");
				RichTextNavParamKey = parameters.TryGetParameterWithDefault<string>("RichTextNavParamKey");
			}

			// This baseline is what ConfirmGoBack compares against. When state is restored, the
			// baseline saved at suspension is used, so edits made before suspension still count.
			_originalHtmlText = parameters.ShouldRestoreState()
				? StateRestoreService.GetSavedStateData<string>("RichTextEditorOriginalHtmlText")
				: HtmlText;
		}

		public async Task SaveChanges(RichText richText)
		{
			// Example: HTML "<p> </p>" with blank Text gets Text "placeholder". A null RichText
			// skips this step and is still added under the key.
			if (richText != null && !string.IsNullOrEmpty(richText.HtmlText) && string.IsNullOrWhiteSpace(richText.Text)) richText.Text = _placeholder;

			var navParams = new NavigationParameters
			{
				{ RichTextNavParamKey, richText }
			};

			if (!string.IsNullOrWhiteSpace(EditObjectId))
			{
				navParams.Add("EditObjectId", EditObjectId);
			}

			// Returns to the previous page with the result parameters.
			await TeamNavigationService.Pop(navParams, true);
		}

		public async Task ConfirmGoBack(RichText richText)
		{
			// Ignored unless TriggerBackCommand has armed IsBack.
			if (!IsBack)
			{
				return;
			}

			// Runs the dialog and the navigation on the main thread.
			await Device.InvokeOnMainThreadAsync(async () =>
			{
				try
				{
					// A null on either side counts as empty; for example, an original of null and
					// a current value of "" compare equal, so the page goes back without a prompt.
					if (richText != null && string.Compare(richText.HtmlText ?? string.Empty, _originalHtmlText ?? string.Empty) != 0)
					{
						var action = await PageDialogService.DisplayActionSheetAsync(FieldStrings.Unsaved_Changes, FieldStrings.Cancel, FieldStrings.Dont_Save, FieldStrings.Save);

						if (action == FieldStrings.Save)
						{
							IsBack = false;
							await SaveChanges(richText);
							return;
						}
						// Cancel keeps the editor open; Don't Save or any other choice falls
						// through and goes back without saving.
						if (action == FieldStrings.Cancel)
						{
							IsBack = false;
							return;
						}
					}
					IsBack = false;
					base.GoBack();
				}
				catch
				{
					// If the dialog or the save throws, the flag is still cleared and the page
					// still goes back, so the edits are dropped.
					IsBack = false;
					base.GoBack();
				}
			});
		}

		protected override void OnAppSuspending()
		{
			base.OnAppSuspending();

			// Saves the settings and the baseline but not the current HTML, which
			// SaveRichTextState stores from the view's RichText.
			StateRestoreService.SaveData("RichTextEditorNavParamKey", RichTextNavParamKey);
			StateRestoreService.SaveData("RichTextEditorHasLimit", HasTextLimit);
			StateRestoreService.SaveData<object>("RichTextEditObjectId", EditObjectId);
			StateRestoreService.SaveData("RichTextEditorOriginalHtmlText", _originalHtmlText ?? string.Empty);
			ShouldStateRestore = true;
		}

		private void SaveRichTextState(RichText richText)
		{
			// Cleared first, so the flag is dropped even when no RichText was supplied.
			ShouldStateRestore = false;

			if (richText != null)
			{
				StateRestoreService.SaveData("RichTextEditorHtmlText", richText.HtmlText ?? string.Empty);
			}
		}

		#endregion

		#region DEEP LINK NAV

		/// <summary>
		/// Returns a completed false result on every call, whatever state the editor is in.
		/// </summary>
		public Task<bool> CanDeepLinkNavigateAsync()
		{
			return Task.FromResult(false);
		}

		#endregion
	}
}
