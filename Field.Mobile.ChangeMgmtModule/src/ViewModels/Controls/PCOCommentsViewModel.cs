/*
 * Shows and edits the comments of one PCO as an observable list of comment cells. Initialize must
 * run first: it stores the permission flags, loads the current user's contact once, then rebuilds
 * the list from IPCOService. Add and edit open the rich text editor through the navigation service
 * under the key "CommentRichTextString". AddComment and EditComment take the editor's result,
 * change the list on the main thread, then write to the service. DeleteComment only removes a cell
 * from the list, and ForceUpdateCommentSizeCommand is run after the list grows or shrinks.
 */
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using PropertyChanged;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Command = Xamarin.Forms.Command;
using Device = Xamarin.Forms.Device;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
	/// <summary>
	/// One displayed comment: text and author fields set by the view model, formatted strings built
	/// from them, and edit and delete commands bound to this comment's Id.
	/// </summary>
	public class PCOCommentCell: INotifyPropertyChanged
    {
		public string CommentHtml { get; set; }
		public Guid Id { get; set; }
		public bool IsEdited { get; set; }

        public DateTime CommentDateTime { get; set; }
        public string UserFullName { get; set; }
        public string UserOrganization { get; set; }
        public string NameAndOrg
        {
            get
            {
                // A blank or missing name shows the localized Unknown text, and the organization
                // is added only when present, so name "A B" with organization " X " gives "A B
                // (X)".
                var name = !string.IsNullOrWhiteSpace(UserFullName) ? UserFullName.Trim() : FieldLocalization.Unknown;
                var org = !string.IsNullOrWhiteSpace(UserOrganization) ? $" ({UserOrganization.Trim()})" : string.Empty;

                return $"{name}{org}";
            }
        }
        public string DateAndTime
        {
            get
            {
                // The DateTimeOffset takes its clock fields from CommentDateTime, so the shown
                // date and time match the stored value; the edited marker is appended only when
                // IsEdited is true.
                var dateTimeOffset = new DateTimeOffset(CommentDateTime);
                string editText = IsEdited ? $" ({FieldLocalization.Edited})" : string.Empty;

                return $"{dateTimeOffset:MMM d, yyyy} at {dateTimeOffset:h:mm tt}{editText}";
            }
        }
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        /// <summary>
        /// True when either permission is set, so one flag can cover both actions.
        /// </summary>
        public bool CanModify => CanEdit || CanDelete;

        public ICommand EditCommand { get; set; }
        public ICommand DeleteCommand { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public PCOCommentCell
        (
            IChangeMgmtNavigationService navService,
			IPageDialogService pageDialogService,
			IPCOService pcoService
        )
        {
            // Passes the Id as a string; EditComment later parses it back to a Guid to find this
            // cell again.
            EditCommand = new Command(async () => await navService
                .PushRichTextEditor(CommentHtml, "CommentRichTextString", true, Id.ToString()));
            
            // Removal from the service happens only when the user confirms; this command does not
            // touch the view model's Comments list.
            DeleteCommand = new Command(async () =>
            {
                var shouldDelete = await pageDialogService.DisplayAlertAsync(string.Empty, string.Format(FieldLocalization.DeleteConfirmation_Format, FieldLocalization.Comment), FieldLocalization.Delete, FieldLocalization.Cancel);
                if (shouldDelete)
                {
                    await pcoService.RemoveComment(Id)
					   .ConfigureAwait(false);
                }
            });
        }
    }

	public class PCOCommentsViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Cells loaded from the service keep the service's order; new comments are inserted at
		/// index 0.
		/// </summary>
		public ObservableCollection<PCOCommentCell> Comments { get; set; } = new ObservableCollection<PCOCommentCell>();
        public bool CanCreate { get; set; }
        public string AddCommentDescription => $"+ {FieldLocalization.Add_Comment_AllCaps}";

		IPCOService _pcoService { get; set; }
        IAppSettingService _appSettingService { get; set; }
        IProjectService _projectService { get; set; }
        IChangeMgmtNavigationService _navigationService;
		IPageDialogService _pageDialogService;
        ProjectIdentifier _projectIdentifier;
        Guid _pcoId;
        Contact _currentContact;
        /// <summary>
        /// These flags are copied into each cell when it is created, so later changes do not reach
        /// existing cells.
        /// </summary>
        private bool _canEdit { get; set; }
        private bool _canDelete { get; set; }

        public ICommand AddCommand { get; }
		/// <summary>
		/// Optional hook run on the main thread after a cell is added or removed; a null value is
		/// skipped.
		/// </summary>
		public ICommand ForceUpdateCommentSizeCommand { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

		public PCOCommentsViewModel (
			IPCOService pcoService,
            IAppSettingService appSettingService,
            IProjectService projectService,
            IChangeMgmtNavigationService navigationService,
			IPageDialogService pageDialogService,
            ProjectIdentifier projectIdentifier,
			Guid pcoId
        )
		{
			_pcoService = pcoService;
            _appSettingService = appSettingService;
            _projectService = projectService;
            _navigationService = navigationService;
            _pageDialogService = pageDialogService;
            _projectIdentifier = projectIdentifier;
            _pcoId = pcoId;

            AddCommand = new Command(async () => await AddCommentCommand());
        }

		/// <summary>
		/// Flags are set before GetComments because it copies them into every cell it builds, and
		/// the contact loads first so later AddComment calls can use it.
		/// </summary>
		public async Task Initialize(bool canCreate, bool canEdit, bool canDelete, CancellationToken token)
		{
            CanCreate = canCreate;
            _canEdit = canEdit;
            _canDelete = canDelete;
            await GetCurrentContact(token).ConfigureAwait(false);
			await GetComments(token).ConfigureAwait(false);
        }

        async Task GetCurrentContact(CancellationToken token)
        {
            // The contact is fetched only once; if the lookup returned null, the next call tries
            // again.
            if (_currentContact != null)
            {
                return;
            }

            var currentUserId = _appSettingService.CurrentUserGlobalUserId;
            _currentContact = await _projectService.GetUserDetails(currentUserId, token).ConfigureAwait(false);
        }

		async Task GetComments(CancellationToken token)
		{
			// Data is fetched off the UI thread, and the list is only changed on the main thread
			// because the UI is bound to it.
			var comments = await _pcoService.GetComments(_pcoId, token).ConfigureAwait(false);
			await Device.InvokeOnMainThreadAsync(() =>
			{
				// Clearing first makes a repeated load replace the list instead of adding
				// duplicates.
				Comments.Clear();
				foreach (var comment in comments)
				{
					Comments.Add(new PCOCommentCell(_navigationService, _pageDialogService, _pcoService)
					{
                        CommentHtml = comment.CommentHtml,
                        Id = comment.ClientId,
                        IsEdited = comment.IsEdited,
                        CommentDateTime = comment.Timestamp,
                        UserFullName = comment.UserFullName,
                        UserOrganization = comment.UserOrganization,
                        CanEdit = _canEdit,
                        CanDelete = _canDelete
                    });
				}
			});
		}

		async Task AddCommentCommand()
		{
            // A null text and a null id open the editor for a new comment, unlike EditCommand,
            // which passes existing HTML and an id.
            await _navigationService.PushRichTextEditor(null, "CommentRichTextString", true, null);
        }

		public async Task AddComment(RichText richTextComment)
		{
			// A null result adds nothing and saves nothing.
			if (richTextComment == null)
			{
				return;
			}

            // Both values are made once and shared by the displayed cell and the saved PCOComment,
            // so ClientId and Timestamp match the cell's Id and date.
            var commentId = Guid.NewGuid();
            var commentDateTime = DateTime.Now;

            await Device.InvokeOnMainThreadAsync(() =>
            {
                // The cell is shown before CreateComment runs. Without a loaded contact, the name
                // fields are empty and NameAndOrg shows Unknown.
                Comments.Insert(0, new PCOCommentCell(_navigationService, _pageDialogService, _pcoService) 
                {
                    CommentHtml = richTextComment.HtmlText,
                    Id = commentId,
                    IsEdited = false,
                    CommentDateTime = commentDateTime,
                    UserFullName = _currentContact?.Name ?? string.Empty,
                    UserOrganization = _currentContact?.OrganizationName ?? string.Empty,
                    CanEdit = _canEdit,
                    CanDelete = _canDelete
                });

                ForceUpdateCommentSizeCommand?.Execute(null);
            });

            // Plain text goes into Comment and HTML into CommentHtml; UserId falls back to
            // Guid.Empty when there is no contact.
            var comment = new PCOComment
            {
                PCOId = _pcoId,
                Comment = richTextComment.Text,
                CommentHtml = richTextComment.HtmlText,
                ClientId = commentId,
                IsEdited = false,
                EnterpriseId = _projectIdentifier.EnterpriseId,
                ProjectId = _projectIdentifier.ProjectId,
                Timestamp = commentDateTime,
                UserFullName = _currentContact?.Name ?? string.Empty,
                UserId = _currentContact?.GlobalUserId ?? Guid.Empty,
                UserOrganization = _currentContact?.OrganizationName ?? string.Empty
            };

            await _pcoService.CreateComment(comment)
				.ConfigureAwait(false);
        }

		/// <summary>
		/// The id string is the one EditCommand passed to the editor.
		/// </summary>
		public async Task EditComment(string id, RichText richTextComment)
		{
			if (!Guid.TryParse(id, out var commentId) && commentId != default)
			{
				return;
			}

			// Only comments in the in-memory list can be edited; an unknown id changes nothing,
			// neither the list nor the service.
			var comment = Comments.FirstOrDefault(x => x.Id == commentId);
			if (comment == null)
			{
				return;
			}

			await Device.InvokeOnMainThreadAsync(() =>
			{
                comment.CommentHtml = richTextComment.HtmlText;
                comment.IsEdited = true;
            });

            // The cell is updated before the stored record is read. If GeCommentById returns null,
            // only the displayed cell changes.
            var updatedComment = await _pcoService.GeCommentById(comment.Id);
            if (updatedComment != null)
            {
                updatedComment.Comment = richTextComment.Text;
                updatedComment.CommentHtml = richTextComment.HtmlText;
                updatedComment.IsEdited = true;

                await _pcoService.UpdateComment(updatedComment)
                    .ConfigureAwait(false);
            }
		}

		public async Task DeleteComment(Guid id)
		{
			// Only the list is changed here; an id not in the list does nothing, including
			// skipping the resize hook.
			var comment = Comments.FirstOrDefault(x => x.Id == id);
			if (comment != null)
			{
				await Device.InvokeOnMainThreadAsync(() =>
				{
					Comments.Remove(comment);
				    ForceUpdateCommentSizeCommand?.Execute(null);
				});
			}
		}
	}
}
