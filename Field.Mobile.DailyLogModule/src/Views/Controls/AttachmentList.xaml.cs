/*
 * Shows a bindable list of attachment cell view models and hands delete requests back to its host.
 * The host binds Attachments and DeleteCommand, and the click handler takes the tapped button's
 * binding context and passes it to that command, so the host decides what deleting means.
 */
using System;
using System.Collections.ObjectModel;
using Field.Mobile.Common.ViewModels;
using Prism.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttachmentList : ContentView
    {
        // Static Properties
        public static readonly BindableProperty AttachmentsProperty = BindableProperty.Create(nameof(Attachments),
            typeof(ObservableCollection<AttachmentCellViewModel>), typeof(AttachmentList));
        /// <summary>
        /// No default value is given, so DeleteCommand stays null until the host binds one.
        /// </summary>
        public static readonly BindableProperty DeleteCommandProperty = BindableProperty.Create(nameof(DeleteCommand),
            typeof(DelegateCommand<AttachmentCellViewModel>), typeof(AttachmentList));


        // Public Properties
        public ObservableCollection<AttachmentCellViewModel> Attachments
        {
            get { return (ObservableCollection<AttachmentCellViewModel>) GetValue(AttachmentsProperty); }
            set
            {
                // Setting the same instance, or null over null, returns early, skipping SetValue
                // and the change notification.
                if (Equals(Attachments, value))
                {
                    return;
                }

                SetValue(AttachmentsProperty, value);
                // The caller member name makes this raise a change for "Attachments".
                OnPropertyChanged();
            }
        }

        public DelegateCommand<AttachmentCellViewModel> DeleteCommand
        {
            get { return (DelegateCommand<AttachmentCellViewModel>) GetValue(DeleteCommandProperty); }
            set
            {
                if (Equals(DeleteCommand, value))
                {
                    return;
                }

                SetValue(DeleteCommandProperty, value);
                OnPropertyChanged();
            }
        }

        // Constructors
        public AttachmentList()
        {
            InitializeComponent();
        }


        // Event Handlers
        void OnDeleteButtonClicked(object sender, EventArgs eventArgs)
        {
            // If the sender is not a Button, or its context is not an AttachmentCellViewModel,
            // viewModel is null and still gets passed on.
            AttachmentCellViewModel viewModel = (sender as Button)?.BindingContext as AttachmentCellViewModel;

            // With no command bound, a click does nothing.
            DeleteCommand?.Execute(viewModel);
        }
    }
}
