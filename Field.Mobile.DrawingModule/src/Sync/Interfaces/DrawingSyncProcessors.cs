using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule.Sync.Interfaces
{
    /// <summary>
    /// The sync processors of the drawings module, resolved by interface. Areas and disciplines
    /// are pulled per project; drawings, revisions and sets can also be pulled per item, and
    /// versions are pulled per drawing and push annotation revisions.
    /// </summary>
    public interface IDrawingAreaSyncProcessor : ISyncProcessor<DrawingArea> { }

    public interface IDrawingDisciplineSyncProcessor : ISyncProcessor<DrawingDiscipline> { }

    public interface IDrawingManagementSyncProcessor : ISyncProcessor<DrawingItem>,
        IPullIndividualRecords<DrawingItem, ProjectItemIdentifier> { }

    public interface IDrawingRevisionSyncProcessor : ISyncProcessor<DrawingRevision>,
        IPullIndividualRecords<DrawingRevision, ProjectItemIdentifier> { }

    public interface IDrawingSetSyncProcessor : ISyncProcessor<DrawingSet>,
        IPullIndividualRecords<DrawingSet, ProjectItemIdentifier> { }

    public interface IDrawingVersionSyncProcessor : ISyncProcessor<DrawingVersion>,
        IPullIndividualRecords<DrawingVersion, ProjectItemIdentifier>, IPushRecords { }
}
