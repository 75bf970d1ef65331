/*
 * Defines the ordered schema migrations for the app's local SQLite database. SimpleMigrations
 * applies each one once, in ascending order of the number in its Migration attribute. Most steps
 * call SQLite-Net's CreateTable, which creates a table that is not there and adds any newly mapped
 * columns to one that is, so repeating a type in a later migration picks up model changes without
 * losing rows. Changes CreateTable cannot make are done by dropping and recreating the table,
 * which discards its rows, or by raw SQL through Execute inside try/catch. Every Down is empty.
 */
using Field.Models;
using Field.Models.Drawings;
using Field.Mobile.Common.Models;
using Microsoft.Data.Sqlite;
using SimpleMigrations;
using System;
using System.Diagnostics;

namespace Field.Mobile.DatabaseModule.Migrations
{
	/// <summary>
	/// The number in the attribute fixes when this runs relative to the others; the quoted text is
	/// only a label. Numbers must stay unique.
	/// </summary>
	[Migration(2, "Beta Release 0.0.7")]
	public class R007Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<WorkItem>();
			Connection.CreateTable<WorkItemProperty>();

			// Plain DROP TABLE without IF EXISTS throws when RfiWorkItem was never created, as on
			// a fresh install; the empty catch lets the migration still count as applied.
			var dropOldTableSql = "DROP TABLE RfiWorkItem";
			try
			{
				Execute(dropOldTableSql);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Empty, so migrating down past this version leaves WorkItem and WorkItemProperty in
		/// place; the same holds for every Down in this file.
		/// </summary>
		public override void Down()
		{
		}
	}

	[Migration(3, "Release 1.0.0")]
	public class R008Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<BackendVersion>();
		}
		public override void Down()
		{
		}
	}

	[Migration(4, "Release 1.1.0")]
	internal class R110Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<WorkflowActionUpdate>();
			Connection.CreateTable<WorkflowActionUpdateParticipant>();
			Connection.CreateTable<Participant>();
		}
		public override void Down()
		{
		}
	}

	[Migration(5, "Release 1.2.0")]
	public class R1200Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			//63857
			Connection.CreateTable<ActivityLog>();
			Connection.CreateTable<ChangeLog>();
			Connection.CreateTable<Comment>();
			Connection.CreateTable<ActivityLogProperty>();

		}
		public override void Down()
		{
		}
	}


	[Migration(6, "Release 1.3.0")]
	public class R1300Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<Enterprise>();
			Connection.CreateTable<DailyLog>();
		}
		public override void Down()
		{
		}
	}

	[Migration(7, "Release 1.4.0")]
	public class R1400Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<Attachment>();
			// DailyLog already exists from migration 6, so this call only adds columns the model
			// gained since; with no new columns it changes nothing.
			Connection.CreateTable<DailyLog>();
			Connection.CreateTable<DailyLogWork>();

			//team errors
			Connection.CreateTable<TeamError>();

			Connection.CreateTable<EnterpriseFeature>();
		}
		public override void Down()
		{
		}
	}

	[Migration(9, "Release 1.6.0")]
	public class R1600Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			//63857
			Connection.CreateTable<DailyLogCallLog>();
			Connection.CreateTable<DailyLogCapturedWeather>();
			Connection.CreateTable<DailyLogCapturedWeatherSettings>();
			Connection.CreateTable<DailyLogCapturedWeatherSummary>();
			Connection.CreateTable<DailyLogProjectSettings>();
			Connection.CreateTable<DailyLogWeather>();
			Connection.CreateTable<WeatherCaptureTime>();

			//64212
			Connection.CreateTable<Document>();
			Connection.CreateTable<DocumentVersion>();

			//64554
			Connection.CreateTable<Rfi>();

			// Attachment was created in migration 7; calling CreateTable again adds any new mapped
			// columns without touching existing rows.
			Connection.CreateTable<Attachment>();

		}

		public override void Down()
		{
		}
	}

	[Migration(10, "Release 1.7.0")]
	public class R1700Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			// try to clear tables for project list performance, ignore exceptions
			try
			{
				// Dropping ActivityLog and then creating it again empties the table and rebuilds
				// it from the current model. A single try covers every call in this block, so an
				// exception skips the remaining CreateTable calls and is only written to debug
				// output.
				Connection.DropTable<ActivityLog>();
				Connection.CreateTable<ActivityLog>();
				Connection.CreateTable<Enterprise>();
				Connection.CreateTable<Project>();
				Connection.CreateTable<ProjectAddress>();
				Connection.CreateTable<ProjectPhoneNumber>();
				Connection.CreateTable<DocumentVersion>();
				Connection.CreateTable<RecentRecord>();
				Connection.CreateTable<RfiAdditionalResponder>();
				Connection.CreateTable<Rfi>();
				Connection.CreateTable<ContactPhoneNumber>();
				Connection.CreateTable<ProjectContact>();
				Connection.CreateTable<DailyLogProjectSettings>();
			}
			catch (Exception e)
			{
				Debug.WriteLine(e);
			}


			//delete specific table data
			var deleteFolderContentItems = "DELETE FROM FolderContentItem";
			// Each DELETE has its own try, so a table that is not there only skips that statement.
			// The tables stay in place with no rows, and the following deletes still run.
			try
			{
				Execute(deleteFolderContentItems);
			}
			catch (Exception e)
			{
				Debug.WriteLine(e);
			}

			var deleteProjectDocumentNavItems = $"DELETE FROM ProjectDocumentsNavigationItem";
			try
			{
				Execute(deleteProjectDocumentNavItems);
			}
			catch (Exception e)
			{
				Debug.WriteLine(e);
			}

			var deleteDocuments = $"DELETE FROM Document";
			try
			{
				Execute(deleteDocuments);
			}
			catch (Exception e)
			{
				Debug.WriteLine(e);
			}

			var deleteDocumentVersions = $"DELETE FROM DocumentVersion";
			try
			{
				Execute(deleteDocumentVersions);
			}
			catch (Exception e)
			{
				Debug.WriteLine(e);
			}

			//indexes
			var createFolderContentIndexes = "CREATE INDEX index_FolderContentItem on FolderContentItem (ParentId, FolderId, DocumentId, ItemId)";
			// CREATE INDEX without IF NOT EXISTS throws when the index already exists or the table
			// is absent. The error is written to debug output and the next statement still runs.
			try
			{
				Execute(createFolderContentIndexes);
			}
			catch (Exception e)
			{
				Debug.WriteLine(e);
			}

			// The index covers ProjectId, the column that ProjectDocumentsNavigationItem rows are
			// filtered by in the DELETE-free lookups that follow.
			var createProjectDocumentNavItemIndexes = "CREATE INDEX index_ProjectDocumentsNavigationItem on ProjectDocumentsNavigationItem (ProjectId)";
			try
			{
				Execute(createProjectDocumentNavItemIndexes);
			}
			catch (Exception e)
			{
				Debug.WriteLine(e);
			}
		}

		public override void Down()
		{
		}
	}

	[Migration(11, "Release 1.8.0")]
	public class R1800Migration : SQLiteNetMigration
	{
		public override void Up()
		{
			//64922 Submittals
			Connection.CreateTable<Submittal>();

			Connection.CreateTable<SubmittalProjectSettings>();

			Connection.CreateTable<CustomResourceString>();

			Connection.CreateTable<DocumentType>();

		}
		public override void Down()
		{
		}
	}

	[Migration(12, "Release 1.9.0")]
	public class R1900Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			//63857
			var deleteDrawing = $"DROP TABLE Drawing";
			// The raw DROP throws when Drawing does not exist; the error is logged and the table
			// is then built again by CreateTable below, with the current definition and no rows.
			try
			{
				Execute(deleteDrawing);
			}
			catch (Exception e)
			{
				Debug.WriteLine(e);
			}

			Connection.CreateTable<RelatedRecord>();
			Connection.CreateTable<Models.Drawing>();
			Connection.CreateTable<DrawingItem>();
			Connection.CreateTable<DrawingDiscipline>();
			Connection.CreateTable<DrawingSet>();
			Connection.CreateTable<DrawingRevision>();
			Connection.CreateTable<DrawingVersion>();
			Connection.CreateTable<Participant>();

			Connection.CreateTable<Submittal>();

			Connection.CreateTable<AdditionalApprover>();
			Connection.CreateTable<AdditionalReviewer>();


			// Rfi is repeated from earlier migrations; CreateTable on an existing table only
			// appends columns the mapped type has gained.
			Connection.CreateTable<Rfi>();

			Connection.CreateTable<Comment>();
		}
		public override void Down()
		{
		}
	}


	[Migration(13, "Release 2.0.0")]
	public class R2000Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<ProjectSettings>();
			Connection.CreateTable<Rfi>();
			Connection.CreateTable<Submittal>();
		}

		public override void Down()
		{
		}
	}


	[Migration(14, "Release 2.1.0")]
	public class R2100Migration : SQLiteNetMigration
	{
		public override void Up()
		{
			Connection.CreateTable<ListFilter>();
			Connection.CreateTable<DrawingDiscipline>();
			Connection.CreateTable<Project>();
			Connection.CreateTable<DailyLog>();
			Connection.CreateTable<DailyLogSectionUse>();
			Connection.CreateTable<ProjectContact>();
			Connection.CreateTable<DrawingItem>();
			Connection.CreateTable<Issue>();
		}

		public override void Down()
		{
		}
	}

	[Migration(15, "Release 2.2.0")]
	public class R2200Migration : SQLiteNetMigration
	{
		public override void Up()
		{

			// there was a bug in the DDL code for DrawingVersion in the R211 Migration
			// drop the table and recreate it to correct the definition for DB's that applied the
			// old migration
			Connection.DropTable<DrawingVersion>();
			// Recreating right after the drop leaves DrawingVersion empty; no rows are copied
			// across.
			Connection.CreateTable<DrawingVersion>();

			Connection.CreateTable<IssueProjectSettings>();
		}
		public override void Down()
		{
		}
	}

	[Migration(16, "Release 2.3.0")]
	public class R2300Migration : SQLiteNetMigration
	{
		public override void Up()
		{
			Connection.CreateTable<Project>();

			Connection.CreateTable<UserByDocumentType>();
			Connection.CreateTable<RoleByDocumentType>();

			Connection.CreateTable<RfiProjectSettings>();
			Connection.CreateTable<IssueProjectSettings>();
			Connection.CreateTable<Issue>();

			//59262
			Connection.CreateTable<WorkflowActionUpdate>();
		}
		public override void Down()
		{
		}
	}


	[Migration(17, "Release 2.4.0")]
	public class R2400Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			var alterDrawingTable = "ALTER TABLE DrawingVersion ADD COLUMN Annotations TEXT";
			// ADD COLUMN fails when DrawingVersion already has Annotations, for example when
			// CreateTable built it from a model that maps that column. The empty catch ignores
			// this and any other error.
			try
			{
				Execute(alterDrawingTable);
			}
			catch
			{
			}
			//63857
			Connection.CreateTable<ActivityLog>();
			Connection.CreateTable<WorkflowActionUpdate>();
			Connection.CreateTable<DrawingBlob>();
			Connection.CreateTable<StatusCode>();
			Connection.CreateTable<Comment>();
		}


		public override void Down()
		{
		}
	}


	[Migration(18, "Release 2.5.0")]
	public class R2500Migration : SQLiteNetMigration
	{

		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<ProjectEntityMetrics>();
			Connection.CreateTable<ProjectEntitySubMetrics>();
			Connection.CreateTable<RfiProjectSettings>();

			Connection.CreateTable<IssueProjectSettings>();
			Connection.CreateTable<CustomAnnotation>();
		}

		public override void Down()
		{
		}
	}

	[Migration(19, "Release 2.6.0")]
	public class R192600Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<RelatedRecord>();
			Connection.CreateTable<ActivityLog>();

			try
			{
				// Removes every Organization row but keeps the table; if the table is absent, the
				// error is swallowed.
				var deleteOrganization = $"DELETE FROM Organization";
				Execute(deleteOrganization);
			}
			catch 
			{ 
				
			}
		}
		public override void Down()
		{
		}
	}

	[Migration(20, "Release 2.7.0")]
	public class R202700Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<Enterprise>();
			Connection.CreateTable<ActivityLog>();
		}
		public override void Down()
		{
		}
	}

	[Migration(22, "Release 2.9.0")]
	public class R222900Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<RelatedRecord>();
			Connection.CreateTable<DrawingProjectSettings>();
			Connection.CreateTable<DrawingArea>();
			Connection.CreateTable<DailyLog>();

			// Runs after the CreateTable calls above, so DrawingArea exists before DrawingItem
			// gains its DrawingAreaId column.
			UpdateDrawingArea();
		}

		public void UpdateDrawingArea()
		{
			var addAreaIdColumn = "ALTER TABLE DrawingItem ADD COLUMN DrawingAreaId integer";
			try
			{
				Execute(addAreaIdColumn);
			}
			catch (Exception e)
			{
				// Logger is null-checked, so a failure such as an already existing DrawingAreaId
				// column is dropped silently when no logger is set.
				Logger?.Info($"Exception [R222900Migration.UpdateDrawingArea] - {e.Message}");
			}


		}

		public override void Down()
		{
		}
	}

	[Migration(23, "Release 2.10.0")]
	public class R2321000Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<Profile>();

			Connection.CreateTable<GeneratePdfSession>();

			Connection.CreateTable<Bulletin>();
		}
		public override void Down()
		{
		}
	}

	[Migration(24, "Release 2.11.0")]
	public class R2421100Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			Connection.CreateTable<CustomAnnotation>();
			Connection.CreateTable<DrawingRevision>();
			Connection.CreateTable<ProjectEntityMetrics>();
		}
		public override void Down()
		{
		}
	}

	[Migration(25, "Release 2.14.0")]
	public class R2521400Migration : SQLiteNetMigration
	{
		/// <summary>
		/// Use for SQLite-Net
		/// </summary>
		public override void Up()
		{
			// file manager changes
			Connection.CreateTable<FolderMetaData>();
			Connection.CreateTable<FolderContentItem>();

			// drawings
			Connection.CreateTable<CustomAnnotation>();
			Connection.CreateTable<Drawing>();
			Connection.CreateTable<DocumentVersion>();

		}

		public override void Down()
		{
		}
	}

	[Migration(26, "Release 2.15.0")]
	public class R2621500Migration : SQLiteNetMigration
	{
		public override void Down()
		{
		}

		public override void Up()
		{
			Connection.CreateTable<CustomAnnotation>();
			Connection.CreateTable<DocumentVersion>();

			// drawing area: wake up asset and work area combined
			Connection.DropTable<DrawingArea>();
			// DrawingArea is dropped first so CreateTable rebuilds it from the current model
			// instead of only appending columns; all stored drawing areas are lost.
			Connection.CreateTable<DrawingArea>();

			// generating drawing noted the wrong id and name properties, correct the table to
			// resolve the problem
			Connection.CreateTable<Drawing>();
			Connection.CreateTable<DrawingItem>();

			// file access
			DropLegacyTable();
			// FolderMetaData and FolderContentItem date from migration 25; after DropLegacyTable
			// these calls only add columns the models gained since.
			Connection.CreateTable<FolderMetaData>();
			Connection.CreateTable<FolderContentItem>();
			Connection.CreateTable<Attachment>();
			Connection.CreateTable<Document>();
			Connection.CreateTable<DocumentVersion>();

			// adding file contacts
			Connection.CreateTable<ProjectContact>();
		}

		/// <summary>
		/// IF EXISTS keeps the DROP from failing when the table was never created. The catch logs
		/// any other failure through the optional Logger, and Up carries on with the remaining
		/// tables.
		/// </summary>
		private void DropLegacyTable()
		{
			// these tables where abandoned during development
			var tableName = "ProjectDocumentsNavigationItem";
			var deleteSql = $"DROP TABLE IF EXISTS {tableName}";

			try
			{
				Execute(deleteSql);
			}
			catch (Exception e)
			{
				Logger?.Info($"Exception [R2621500Migration.DropLegacyTable] - Failed to drop table {tableName} - {e.Message}");
			}
		}
	}
}
