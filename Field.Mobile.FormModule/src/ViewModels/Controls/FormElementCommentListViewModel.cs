using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using DralaRix.Forms.ViewModels;
using DralaRix.Forms.ViewModels.Interfaces;
using PropertyChanged;
using Xamarin.Forms;

namespace Field.Mobile.FormModule.ViewModels.Controls
{
    /// <summary>
    /// The comments of one form question. A comment typed here is stored at once through the form
    /// service and goes to the server with the form; a removed one is deleted, or flagged for
    /// deletion when the server already has it.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class FormElementCommentListViewModel : ICommentListViewModel
    {
        private readonly Guid _currentUserId;
        private readonly string _firstName;
        private readonly string _lastName;
        private readonly Guid _formInstanceId;
        private readonly string _formElementId;
        private readonly IFormService _formService;

        public bool ShowComments { get; set; }
        public bool CanAdd { get; set; } = true;
        public bool IsAddActionVisible { get; set; } = true;
        public ObservableCollection<FormComment> Comments { get; set; }
        public string AddIcon { get; set; }
        public string AddText { get; set; } = FieldLocalization.Add_Comment_AllCaps;
        public bool IsActionRequired { get; set; }
        public string CurrentComment { get; set; }

        public ICommand AddCommand { get; }

        /// <summary>
        /// The command parameter is the FormComment of the row.
        /// </summary>
        public ICommand DeleteCommand { get; }

        /// <summary>
        /// Drops the text being typed.
        /// </summary>
        public ICommand RemoveCommand { get; }

        public FormElementCommentListViewModel(List<FormElementComment> comments, bool showComments, Guid currentUserId, string firstName, string lastName,
            Guid formInstanceId, string formElementId, IFormService formService)
        {
            ShowComments = showComments;
            _currentUserId = currentUserId;
            _firstName = firstName;
            _lastName = lastName;
            _formInstanceId = formInstanceId;
            _formElementId = formElementId;
            _formService = formService;

            // Comments flagged for deletion wait for the next send and are not shown.
            Comments = new ObservableCollection<FormComment>(comments.Where(x => !x.IsPendingDelete).OrderBy(x => x.Date).Select(ToFormComment));

            AddCommand = new Command(async () =>
            {
                if (string.IsNullOrWhiteSpace(CurrentComment))
                    return;

                var clientId = Guid.NewGuid();
                var comment = new FormElementComment
                {
                    ClientId = clientId,
                    Id = clientId.ToString(),
                    UserId = _currentUserId,
                    FirstName = _firstName,
                    LastName = _lastName,
                    Value = CurrentComment,
                    Date = DateTimeOffset.UtcNow,
                    CanDelete = true,
                    FormInstanceId = _formInstanceId,
                    FormElementId = _formElementId
                };
                await _formService.CreateFormComment(comment);
                Comments.Add(ToFormComment(comment));
                CurrentComment = null;
            });
            DeleteCommand = new Command<FormComment>(async formComment =>
            {
                await _formService.DeleteFormComment(formComment.Id);
                Comments.Remove(formComment);
            });
            RemoveCommand = new Command(() => CurrentComment = null);
        }

        /// <summary>
        /// Time and date are shown in the device's time zone, e.g. "3:05 PM" and "Mar 4, 2024 -
        /// Jane Doe".
        /// </summary>
        private static FormComment ToFormComment(FormElementComment comment)
        {
            var localDate = comment.Date.ToLocalTime();
            return new FormComment
            {
                Id = comment.Id,
                Value = comment.Value,
                Time = $"{localDate:h:mm tt}",
                DayAndName = $"{localDate:MMM d, yyyy} - {comment.FirstName} {comment.LastName}".Trim(),
                CanDelete = comment.CanDelete
            };
        }
    }
}
