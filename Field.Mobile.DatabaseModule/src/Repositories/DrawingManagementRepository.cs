/*
 * Reads DrawingItem rows from the local database, joining each to its current version, current
 * revision, discipline and, for the project-wide queries, area. Callers get drawings that already
 * carry version and revision numbers, issue date and grouping keys. Joined queries read into the
 * nested JoinedDrawingItem, whose extra properties take the aliased columns. A per-row pass then
 * copies those values into the DrawingItem fields and builds GroupKey values, and
 * ForceConversionToDrawingItem turns each row into a plain DrawingItem before return. Lookups by
 * file name or sheet number and the project delete read the table alone.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Drawings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DrawingManagementRepository : BaseRepository<DrawingItem, long>, IDrawingManagementRepository
    {
        /// <summary>
        /// Read target for the joined queries: each property takes the column whose AS alias has
        /// the same name, so renaming a property or an alias without the other leaves that value at
        /// its default. Every public method converts these rows back to DrawingItem before
        /// returning them.
        /// </summary>
        internal class JoinedDrawingItem : DrawingItem
        {
            public int? VersionNumber { get; set; }
            public int? RevisionNumber { get; set; }
            public string RevisionReference { get; set; }
            public string DisciplineName { get; set; }
            public int DisciplineOrder { get; set; }
            public string DrawingAreaName { get; set; }
            public int DrawingAreaOrder { get; set; }
            public DateTimeOffset? RevisionIssuedDateTime { get; set; }
        }

        /// <summary>
        /// Fetches one drawing by Id with its current version number, revision number, issue date
        /// and discipline key. No revision reference or area columns are selected here, so unlike
        /// the project-wide queries this method sets neither CurrentRevisionReference nor
        /// DrawingAreaKey. It returns null when the query result is null or has no row.
        /// </summary>
        public async Task<DrawingItem> GetDrawingByIdAsync(long drawingId, CancellationToken token)
        {
            var sql = @"SELECT DrawingItem.*, 
                                DrawingVersion.VersionNumber AS VersionNumber,
                                DrawingRevision.RevisionNumber AS RevisionNumber,
                                DrawingRevision.IssuedDateTime AS RevisionIssuedDateTime,
                                DrawingDiscipline.Name AS DisciplineName,
                                DrawingDiscipline.SortOrder AS DisciplineOrder
                      FROM DrawingItem
                        LEFT JOIN DrawingVersion ON DrawingItem.CurrentVersionId = DrawingVersion.Id
                        LEFT JOIN DrawingRevision ON DrawingItem.CurrentRevisionId = DrawingRevision.Id
                        LEFT JOIN DrawingDiscipline ON DrawingItem.DrawingDisciplineId = DrawingDiscipline.Id
                      WHERE DrawingItem.Id == ?";
            var results = await Query<JoinedDrawingItem>(sql, token, drawingId).ConfigureAwait(false);
            if (results == null) return null;
            results.ForEach(d =>
            {
                // Each joined value is moved onto the DrawingItem property that callers read; a
                // drawing with no current revision gets no matching row from the LEFT JOIN, so its
                // revision values come through empty.
                d.IssuedDateTime = d.RevisionIssuedDateTime;
                d.CurrentVersionNumber = d.VersionNumber;
                d.CurrentRevisionNumber = d.RevisionNumber;
                d.DrawingDisciplineKey = GetGroupKey(d.DisciplineName, d.DisciplineOrder);
            });
            // The assignments above run before the conversion, so the values are already on the
            // joined row when it is copied; FirstOrDefault takes the single row matched by Id.
            return results.Select(ForceConversionToDrawingItem).FirstOrDefault();
        }

        /// <summary>
        /// Returns every drawing in the project with version, revision number and reference, issue
        /// date and discipline key, in whatever order the database yields, since there is no ORDER
        /// BY. A null query result becomes an empty list, so callers can enumerate without a check.
        /// </summary>
        public async Task<List<DrawingItem>> GetDrawings(long projectId, CancellationToken token)
        {
            var sql = @"SELECT DrawingItem.*, 
                                DrawingVersion.VersionNumber AS VersionNumber,
                                DrawingRevision.Reference AS RevisionReference,
                                DrawingRevision.RevisionNumber AS RevisionNumber,
                                DrawingRevision.IssuedDateTime AS RevisionIssuedDateTime,
                                DrawingDiscipline.Name AS DisciplineName,
                                DrawingDiscipline.SortOrder AS DisciplineOrder,
                                DrawingArea.Name AS DrawingAreaName
                      FROM DrawingItem
                        LEFT JOIN DrawingVersion ON DrawingItem.CurrentVersionId = DrawingVersion.Id
                        LEFT JOIN DrawingRevision ON DrawingItem.CurrentRevisionId = DrawingRevision.Id
                        LEFT JOIN DrawingDiscipline ON DrawingItem.DrawingDisciplineId = DrawingDiscipline.Id
                        LEFT JOIN DrawingArea ON DrawingItem.DrawingAreaId = DrawingArea.Id
                      WHERE DrawingItem.ProjectId == ?";
            var results = await Query<JoinedDrawingItem>(sql, token, projectId).ConfigureAwait(false);
            if (results == null) return new List<DrawingItem>();
            results.ForEach(d =>
            {
                d.IssuedDateTime = d.RevisionIssuedDateTime;
                d.CurrentVersionNumber = d.VersionNumber;
                d.CurrentRevisionNumber = d.RevisionNumber;
                d.CurrentRevisionReference = d.RevisionReference;
                d.DrawingDisciplineKey = GetGroupKey(d.DisciplineName, d.DisciplineOrder);
            });
            return results.Select(ForceConversionToDrawingItem).ToList();
        }

        /// <summary>
        /// Same projection as GetDrawings plus the area sort order, ordered by area and then by
        /// discipline sort order so that rows of one area arrive together. The CASE gives drawings
        /// with no area the name 'UNASSIGNED', so they share one area name. In SQLite, NULL sorts
        /// before any value in ascending order, so drawings with no area come first.
        /// </summary>
        public async Task<List<DrawingItem>> GetDrawingsByAreas(long projectId, CancellationToken token)
        {
            var sql = @"SELECT DrawingItem.*, 
                                DrawingVersion.VersionNumber AS VersionNumber,
                                DrawingRevision.Reference AS RevisionReference,
                                DrawingRevision.RevisionNumber AS RevisionNumber,
                                DrawingRevision.IssuedDateTime AS RevisionIssuedDateTime,
                                DrawingDiscipline.Name AS DisciplineName,
                                DrawingDiscipline.SortOrder AS DisciplineOrder,
                                CASE WHEN DrawingArea.Name IS NULL THEN 'UNASSIGNED' ELSE DrawingArea.Name END AS DrawingAreaName,
                                DrawingArea.SortOrder AS DrawingAreaOrder
                      FROM DrawingItem
                        LEFT JOIN DrawingVersion ON DrawingItem.CurrentVersionId = DrawingVersion.Id
                        LEFT JOIN DrawingRevision ON DrawingItem.CurrentRevisionId = DrawingRevision.Id
                        LEFT JOIN DrawingDiscipline ON DrawingItem.DrawingDisciplineId = DrawingDiscipline.Id
                        LEFT JOIN DrawingArea ON DrawingItem.DrawingAreaId = DrawingArea.Id
                      WHERE DrawingItem.ProjectId == ?
                      ORDER BY DrawingArea.SortOrder asc, DrawingDiscipline.SortOrder asc";
            var results = await Query<JoinedDrawingItem>(sql, token, projectId).ConfigureAwait(false);
            if (results == null) return new List<DrawingItem>();
            results.ForEach(d =>
            {
                d.IssuedDateTime = d.RevisionIssuedDateTime;
                d.CurrentVersionNumber = d.VersionNumber;
                d.CurrentRevisionNumber = d.RevisionNumber;
                d.CurrentRevisionReference = d.RevisionReference;
                d.DrawingDisciplineKey = GetGroupKey(d.DisciplineName, d.DisciplineOrder);
                // Only the area-ordered queries set DrawingAreaKey; it pairs the area name,
                // possibly 'UNASSIGNED', with the area sort order.
                d.DrawingAreaKey = GetGroupKey(d.DrawingAreaName, d.DrawingAreaOrder);
            });
            return results.Select(ForceConversionToDrawingItem).ToList();
        }

        /// <summary>
        /// Wraps a name and a sort order in a GroupKey; the queries use it to build both discipline
        /// keys and area keys.
        /// </summary>
        private static GroupKey GetGroupKey(string disciplineName, int disciplineOrder)
        {
            return new GroupKey(disciplineName, disciplineOrder);
        }

        /// <summary>
        /// Plain table read with no joins, so the returned items carry none of the version,
        /// revision or grouping values that the joined queries set. Matches the exact file name
        /// within the project given by ProjectIdentifier.ProjectId; a null result becomes an empty
        /// list.
        /// </summary>
        public async Task<List<DrawingItem>> GetDrawingsByFileName(string fileName, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            var sql = $@"SELECT * 
                        FROM {nameof(DrawingItem)}
                        WHERE {nameof(DrawingItem.FileName)} == ?
                        AND {nameof(DrawingItem.ProjectId)} == ?";
            var results = await Query<DrawingItem>(sql, token, fileName, projectIdentifier.ProjectId).ConfigureAwait(false);
            return results ?? new List<DrawingItem>();
        }

        /// <summary>
        /// Same lookup as by file name but on SheetNumber; the query result is returned as is,
        /// without turning a null into an empty list.
        /// </summary>
        public async Task<List<DrawingItem>> GetDrawingsBySheetNumber(string sheetNumber, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            var sql = $@"SELECT * 
                        FROM {nameof(DrawingItem)}
                        WHERE {nameof(DrawingItem.SheetNumber)} == ?
                        AND {nameof(DrawingItem.ProjectId)} == ?";
            return await Query<DrawingItem>(sql, token, sheetNumber, projectIdentifier.ProjectId).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds a fresh DrawingItem and has Copy fill it from the joined row, so callers receive
        /// the base type rather than the nested subclass with its extra properties.
        /// </summary>
        private DrawingItem ForceConversionToDrawingItem(JoinedDrawingItem joinedDrawing)
        {
            var drawing = new DrawingItem();
            drawing.Copy(joinedDrawing);
            return drawing;
        }

        /// <summary>
        /// Narrows the areas query to one area and one discipline within the project. Because the
        /// WHERE compares DrawingAreaId with ==, drawings with a null area id never match. All rows
        /// share one area and one discipline, so the ORDER BY leaves their relative order to the
        /// database.
        /// </summary>
        public async Task<List<DrawingItem>> GetDrawingsByDiscipline(long projectId, long drawingAreaId, long drawingDisciplineId, CancellationToken token)
        {
            var sql = @"SELECT DrawingItem.*, 
                                DrawingVersion.VersionNumber AS VersionNumber,
                                DrawingRevision.Reference AS RevisionReference,
                                DrawingRevision.RevisionNumber AS RevisionNumber,
                                DrawingRevision.IssuedDateTime AS RevisionIssuedDateTime,
                                DrawingDiscipline.Name AS DisciplineName,
                                DrawingDiscipline.SortOrder AS DisciplineOrder,
                                CASE WHEN DrawingArea.Name IS NULL THEN 'UNASSIGNED' ELSE DrawingArea.Name END AS DrawingAreaName,
                                DrawingArea.SortOrder AS DrawingAreaOrder
                      FROM DrawingItem
                        LEFT JOIN DrawingVersion ON DrawingItem.CurrentVersionId = DrawingVersion.Id
                        LEFT JOIN DrawingRevision ON DrawingItem.CurrentRevisionId = DrawingRevision.Id
                        LEFT JOIN DrawingDiscipline ON DrawingItem.DrawingDisciplineId = DrawingDiscipline.Id
                        LEFT JOIN DrawingArea ON DrawingItem.DrawingAreaId = DrawingArea.Id
                      WHERE DrawingItem.ProjectId == ? AND DrawingItem.DrawingAreaId == ? AND DrawingItem.DrawingDisciplineId == ?
                      ORDER BY DrawingArea.SortOrder asc, DrawingDiscipline.SortOrder asc";
            var results = await Query<JoinedDrawingItem>(sql, token, projectId, drawingAreaId, drawingDisciplineId).ConfigureAwait(false);
            if (results == null) return new List<DrawingItem>();
            results.ForEach(d =>
            {
                d.IssuedDateTime = d.RevisionIssuedDateTime;
                d.CurrentVersionNumber = d.VersionNumber;
                d.CurrentRevisionNumber = d.RevisionNumber;
                d.CurrentRevisionReference = d.RevisionReference;
                d.DrawingDisciplineKey = GetGroupKey(d.DisciplineName, d.DisciplineOrder);
                d.DrawingAreaKey = GetGroupKey(d.DrawingAreaName, d.DrawingAreaOrder);
            });
            return results.Select(ForceConversionToDrawingItem).ToList();
        }

        /// <summary>
        /// Loads every drawing of the project and deletes them one at a time through the base
        /// Delete, awaiting each deletion before starting the next.
        /// </summary>
        public async Task DeleteDrawingsByProject(int projectId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM {nameof(DrawingItem)}
                      WHERE {nameof(DrawingItem.ProjectId)} == ?";
            var records = await Query<DrawingItem>(sql, token, projectId);
            foreach (var record in records)
                await Delete(record, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Hooks for the base repository: an item is located by its Id alone, so two items with the
        /// same Id count as the same record.
        /// </summary>
        protected override Expression<Func<DrawingItem, bool>> FindQuery(DrawingItem item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DrawingItem, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }
    }
}
