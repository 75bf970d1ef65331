/*
 * Maps each module to the label an enterprise shows for it, and falls back to a default for any
 * label the enterprise did not set. SetModuleName fills the Names dictionary, and each label
 * property reads that dictionary through Get. The two GetModuleName overloads map a work item type
 * or a module enum value to the singular or plural property. Because the dictionary ignores case,
 * keys such as "rfis" and "RFIs" reach the same entry, and a later SetModuleName under either one
 * overwrites the earlier value.
 */
using System;
using System.Collections.Generic;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Defaults = Field.Mobile.Common.Constants.CustomResources.ModuleNames.DefaultValues;
using Keys = Field.Mobile.Common.Constants.CustomResources.ModuleNames;

namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// The module labels of one enterprise. An enterprise may rename its tools (custom resource
    /// strings of key "toolnames"); a module it did not rename keeps the default label. Names are
    /// kept by their identifier (Constants.CustomResources.ModuleNames, plural) or its singular,
    /// compared without case.
    /// </summary>
    public class EnterpriseModuleNames
    {
        /// <summary>
        /// Keys are the identifiers passed to SetModuleName. A dictionary assigned through the
        /// setter brings its own comparer, so case-insensitive lookup then depends on how that
        /// dictionary was created.
        /// </summary>
        public Dictionary<string, string> Names { get; set; } =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Singular labels use literal keys and literal defaults, while plural labels take both
        /// from the ModuleNames constants. With no entry under "RFI", RFI returns "RFI".
        /// </summary>
        public string RFI => Get("RFI", "RFI");
        public string RFIs => Get(Keys.Rfis, Defaults.Rfis);
        public string Submittal => Get("Submittal", "Submittal");
        public string Submittals => Get(Keys.Submittals, Defaults.Submittals);
        public string Issue => Get("Issue", "Issue");
        public string Issues => Get(Keys.Issues, Defaults.Issues);
        /// <summary>
        /// The key has no space but the default does. An entry stored under "DailyLog" (or
        /// "dailylog") replaces the text "Daily Log".
        /// </summary>
        public string DailyLog => Get("DailyLog", "Daily Log");
        public string DailyLogs => Get(Keys.DailyLogs, Defaults.DailyLogs);
        public string Document => Get("Document", "Document");
        public string Documents => Get(Keys.Documents, Defaults.Documents);
        public string Drawing => Get("Drawing", "Drawing");
        public string Drawings => Get(Keys.Drawings, Defaults.Drawings);
        public string Photo => Get("Photo", "Photo");
        public string Photos => Get(Keys.Photos, Defaults.Photos);
        public string Form => Get("Form", "Form");
        public string Forms => Get(Keys.Forms, Defaults.Forms);
        public string PCO => Get("PCO", "PCO");
        public string PCOs => Get(Keys.PCOs, Defaults.PCOs);

        /// <summary>
        /// An empty label leaves the default in place.
        /// </summary>
        public void SetModuleName(string propertyName, string customValue)
        {
            // Null, empty or whitespace input is ignored, so a label set earlier is kept rather
            // than cleared. For example, SetModuleName("Issues", " ") leaves Issues unchanged.
            if (string.IsNullOrWhiteSpace(propertyName) || string.IsNullOrWhiteSpace(customValue))
                return;

            // The indexer adds or overwrites, so when the same key is set twice, the last value is
            // kept.
            Names[propertyName] = customValue;
        }

        /// <summary>
        /// The label of a work item type; null for a type that is no module.
        /// </summary>
        public string GetModuleName(WorkItemEntityType entityType, bool isPlural = false)
        {
            // Several item types share one module label: a Folder reads as Document(s), drawing
            // versions and revisions read as Drawing(s), and an Album reads as Photo(s).
            switch (entityType)
            {
                case WorkItemEntityType.Rfi: return isPlural ? RFIs : RFI;
                case WorkItemEntityType.Submittal: return isPlural ? Submittals : Submittal;
                case WorkItemEntityType.Issue: return isPlural ? Issues : Issue;
                case WorkItemEntityType.DailyLog: return isPlural ? DailyLogs : DailyLog;
                case WorkItemEntityType.Document:
                case WorkItemEntityType.Folder: return isPlural ? Documents : Document;
                case WorkItemEntityType.Drawing:
                case WorkItemEntityType.DrawingVersion:
                case WorkItemEntityType.DrawingRevision: return isPlural ? Drawings : Drawing;
                case WorkItemEntityType.Photo:
                case WorkItemEntityType.Album: return isPlural ? Photos : Photo;
                case WorkItemEntityType.ProjectForm: return isPlural ? Forms : Form;
                case WorkItemEntityType.PCO: return isPlural ? PCOs : PCO;
                // Any other type gives null rather than a default text, so callers must handle
                // null before they display the result.
                default: return null;
            }
        }

        public string GetModuleName(ModuleName module, bool isPlural = false)
        {
            switch (module)
            {
                case ModuleName.Rfi: return isPlural ? RFIs : RFI;
                case ModuleName.Submittal: return isPlural ? Submittals : Submittal;
                case ModuleName.Issue: return isPlural ? Issues : Issue;
                case ModuleName.DailyLog: return isPlural ? DailyLogs : DailyLog;
                case ModuleName.DocumentControl: return isPlural ? Documents : Document;
                case ModuleName.Drawings: return isPlural ? Drawings : Drawing;
                case ModuleName.Photos: return isPlural ? Photos : Photo;
                case ModuleName.Forms: return isPlural ? Forms : Form;
                case ModuleName.ChangeMgmt:
                // ChangeMgmt and PCOs both resolve to the PCO labels.
                case ModuleName.PCOs: return isPlural ? PCOs : PCO;
                default: return null;
            }
        }

        string Get(string key, string defaultValue)
        {
            // A stored value wins even when its key differs only in case from the key asked for.
            return Names.TryGetValue(key, out var value) ? value : defaultValue;
        }
    }
}
