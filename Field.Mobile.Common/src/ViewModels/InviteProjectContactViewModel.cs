/*
 * Collects an organization, a contact and, when inviting, a role for a project, and then asks the
 * contact service to add or invite that contact. Initialize reads the project identifier from the
 * navigation parameters and loads the project and enterprise names that the request later carries.
 * Each Open command pushes a selection modal preloaded with the current choice. The choice returns
 * through OnNavigatedTo, and the property setters then recompute CanSend and the button text
 * through SetCanSend. Send maps the contact into a CreateContactDto and wraps it with the project,
 * enterprise, role and invite flag. It hands the result to the contact service and then pops the
 * page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Field.DTOs.Contacts;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using System.Threading.Tasks;
using Field.Strings;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// View model for adding a contact to a project, or inviting them. Sending requires an
    /// organization and a user, and an invitation also requires a role.
    /// </summary>
    public class InviteProjectContactViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        #region Services

        /// <summary>
        /// These services are set by Unity through property injection after the constructor runs,
        /// so the constructor cannot use them.
        /// </summary>
        [Dependency]
        public IContactService ContactService { get => _contactService; set => SetProperty(ref _contactService, value); }
        private IContactService _contactService;

        [Dependency]
        public IProjectService ProjectService { get => _projectService; set => SetProperty(ref _projectService, value); }
        private IProjectService _projectService;

        [Dependency]
        public IEnterpriseService EnterpriseService { get => _enterpriseService; set => SetProperty(ref _enterpriseService, value); }
        private IEnterpriseService _enterpriseService;

        #endregion

        #region Commands

        #region OpenOrganizationSelectionCommand

        /// <summary>
        /// This is assigned once in the constructor; the setter still raises change notification
        /// like the other properties.
        /// </summary>
        public ICommand OpenOrganizationSelectionCommand
        {
            get => _openOrganizationSelectionCommand;
            set => SetProperty(ref _openOrganizationSelectionCommand, value);
        }
        private ICommand _openOrganizationSelectionCommand;

        #endregion

        #region OpenUserSelectionCommand

        public ICommand OpenUserSelectionCommand
        {
            get => _openUserSelectionCommand;
            set => SetProperty(ref _openUserSelectionCommand, value);
        }
        private ICommand _openUserSelectionCommand;

        #endregion

        #region OpenRoleSelectionCommand

        public ICommand OpenRoleSelectionCommand
        {
            get => _openRoleSelectionCommand;
            set => SetProperty(ref _openRoleSelectionCommand, value);
        }
        private ICommand _openRoleSelectionCommand;
        #endregion

        #region SendCommand

        public ICommand SendCommand
        {
            get => _sendCommand;
            set => SetProperty(ref _sendCommand, value);
        }
        private ICommand _sendCommand;
        #endregion

        #endregion

        #region Entitites

        /// <summary>
        /// It is filled by Initialize and supplies the enterprise, project and business unit Ids to
        /// every selection modal and to the send request.
        /// </summary>
        private ProjectIdentifier _projectIdentifier;

        #endregion

        #region Project/Enterprise Properties
        
        /// <summary>
        /// Both names are loaded in Initialize and copied into the request by Send.
        /// </summary>
        private string _projectName;
        private string _enterpriseName;

        #endregion

        #region Organization Properties

        public Organization SelectedOrganization
        {
            get => _selectedOrganization;
            set
            {
                // Only on a real change, the display text is updated (null when cleared) and
                // sending is re-evaluated.
                if (SetProperty(ref _selectedOrganization, value))
                {
                    SelectedOrganizationText = _selectedOrganization?.OrganizationName;
                    SetCanSend();
                }
            }
        }
        private Organization _selectedOrganization;

        public string SelectedOrganizationText
        {
            get => _selectedOrganizationText;
            set => SetProperty(ref _selectedOrganizationText, value);
        }
        private string _selectedOrganizationText;
        
        #endregion

        #region User Properties
        public Contact SelectedUser
        {
            get => _selectedUser;
            set
            {
                // As with the organization, the name shown and CanSend follow only actual changes.
                if (SetProperty(ref _selectedUser, value))
                {
                    SelectedUserText = _selectedUser?.Name;
                    SetCanSend();
                }
            }
        }
        private Contact _selectedUser;

        public string SelectedUserText
        {
            get => _selectedUserText;
            set => SetProperty(ref _selectedUserText, value);
        }
        private string _selectedUserText;

        public bool InviteUser
        {
            get => _inviteUser;
            set
            {
                // The equality check keeps SetCanSend from running when nothing changed. Turning
                // the flag on with no role disables sending and switches the text to Invite.
                if (_inviteUser == value)
                    return;

                _inviteUser = value;
                RaisePropertyChanged();
                SetCanSend();
            }
        }
        private bool _inviteUser;



        public ContactRoles? Role
        {
            get => _role;
            set
            {
                // For nullable enums, null equals null, so clearing an already empty role does
                // nothing.
                if (Role == value)
                    return;

                _role = value;
                RaisePropertyChanged();
                SetCanSend();
            }
        }
        private ContactRoles? _role;

        /// <summary>
        /// Only OnNavigatedTo sets this text, so setting Role by other means leaves it unchanged.
        /// </summary>
        public string ContactRoleText
        {
            get => _contactRoleText;
            set => SetProperty(ref _contactRoleText, value);
        }
        private string _contactRoleText;

        public bool CanSend
        {
            get => _canSend;
            set => SetProperty(ref _canSend, value);
        }
        private bool _canSend;
        
        public string SendText
        {
            get => _sendText;
            set => SetProperty(ref _sendText, value);
        }
        private string _sendText;

        #endregion

        public InviteProjectContactViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The commands are built once here and stay for the view model's lifetime.
            OpenOrganizationSelectionCommand = new Command(async () => await OpenOrganizationSelection());
            OpenUserSelectionCommand = new Command(async () => await OpenUserSelection());
            OpenRoleSelectionCommand = new Command(async () => await OpenRoleSelection());
            SendCommand = new Command(async () => await Send());
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // The identifier must be read before the two lookups below, which use its enterprise
            // and project Ids.
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            
            // The two lookups run one after the other; Send later copies both names into the
            // request.
            var enterprise = await EnterpriseService.GetEnterpriseById(_projectIdentifier.EnterpriseId);
            _projectName = await ProjectService.GetProjectName(_projectIdentifier.ProjectId);
            _enterpriseName = enterprise.Name;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // The else-if chain handles one key per navigation, checked in the order organization,
            // contact, role; any later key present in the same parameters is ignored.
            if (parameters.TryGetParameter<Organization>("SelectedOrganization", out var organization))
            {
                this.SelectedOrganization = organization;
            }
            else if(parameters.TryGetParameter<Contact>("SelectedToContact", out var contact))
            {
                this.SelectedUser = contact;
            }
            else if(parameters.TryGetParameter<ContactRoles>("SelectedContactRole", out var contactRole))
            {
                this.Role = contactRole;
                // The role text is set together with the role only here.
                this.ContactRoleText = contactRole.ContactRoleToString();
            }
        }

        private async Task OpenRoleSelection()
        {
            // The modal is preloaded with the current role, or with an empty list when there is
            // none.
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.ContactsRoles, Role.HasValue ? new List<ContactRoles> { Role.Value } : new List<ContactRoles>());
        }

        private async Task OpenUserSelection()
        {
            // The organization Id is passed as the list parameter, or 0 when there is none. For
            // example, organization 12 gives 12. The current user is preloaded only when an
            // organization is selected.
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.OrganizationContacts, SelectedOrganization != null ? new List<Contact> { SelectedUser } : new List<Contact>(), listParameter: SelectedOrganization?.Id ?? 0);
        }

        private async Task OpenOrganizationSelection()
        {
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.Organization, SelectedOrganization != null ? new List<Organization> { SelectedOrganization } : new List<Organization>());
        }

        /// <summary>
        /// Sending needs an organization and a user, plus a role when inviting. For example, inviting with an
        /// organization but no role disables sending, while adding with an organization and a user enables it.
        /// </summary>
        private void SetCanSend()
        {
            CanSend = _selectedOrganization != null && _selectedUser != null && (!_inviteUser || _role.HasValue);
            // The button text follows the invite flag, whether or not sending is enabled.
            SendText = _inviteUser ? Strings.FieldLocalization.Invite : Strings.FieldLocalization.Add;
        }

        /// <summary>
        /// CanSend covers the selected user, which this method dereferences along with
        /// SelectedOrganization.
        /// </summary>
        private async Task Send()
        {
            // After the mapping, the global Id, user account Id and enterprise Id are overwritten
            // with the contact's client Id, its global user Id and the project's enterprise.
            var createContactDto = TeamMapper.Instance.Map<CreateContactDto>(_selectedUser);
            createContactDto.GlobalId = _selectedUser.ClientId;
            createContactDto.UserAccountGlobalId = _selectedUser.GlobalUserId;
            createContactDto.EnterpriseId = _projectIdentifier.EnterpriseId;
            // Casting the nullable role gives a null RoleId when no role is chosen. For example,
            // adding without a role sends RoleId null and Invite false.
            var createDto = new CreateProjectContactDto
            {
                Contact = createContactDto,
                ContactId = _selectedUser.ClientId,
                EnterpriseId = _projectIdentifier.EnterpriseId,
                ProjectId = _projectIdentifier.ProjectId,
                BusinessUnitId = _projectIdentifier.BusinessUnitId,
                RoleId = (long?)Role,
                Invite = InviteUser,
                OrganizationName = SelectedOrganization.OrganizationName,
                EnterpriseName = _enterpriseName,
                ProjectName = _projectName
            };

            await ContactService.SendAddInviteContact(createDto, _projectIdentifier);
            // The page pops only after the send call completes; if that call throws, the pop is
            // not reached.
            await TeamNavigationService.Pop(null, true);
        }
    }
}
