using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;

namespace Field.Mobile.FormModule.Sync.Interfaces
{
    /// <summary>
    /// The sync processors of the forms module, resolved by interface. Forms are pulled per
    /// project or one at a time and pushed; templates and lookup lists are only pulled, per
    /// project; the files attached to answers are only pushed.
    /// </summary>
    public interface IFormSyncProcessor : ISyncProcessor<Form>, IPushRecords, IPullIndividualRecords<Form, ProjectItemIdentifier> { }

    public interface ITemplateSyncProcessor : ISyncProcessor<FormTemplate> { }

    public interface IFormElementLookupListItemSyncProcessor : ISyncProcessor<FormElementLookupListItem> { }

    public interface IFormElementAttachmentSyncProcessor : IPushRecords { }
}
