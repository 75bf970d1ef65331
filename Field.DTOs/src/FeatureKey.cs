/*
 * String keys for feature flags, held as constants so every caller shares one spelling of each
 * key. DrawingsEnabled carries an Obsolete attribute, so any use of it is flagged at build time.
 */
using System;

namespace Field.DTOs
{
    public static class FeatureKey
    {
        [Obsolete("Feature released, key should not be used")]
        public const string DrawingsEnabled = "DrawingsEnabled";
        public const string DocsMarkupEnabled = "DocsMarkupEnabled";
        public const string DrawingMarkupEnabled = "DrawingMarkupEnabled";
        public const string IssuesEnabled = "IssuesEnabled";
        public const string MicroDocsEnabled = "MicroDocsEnabled";
        public const string CustomAnnotationEnabled = "CustomAnnotationEnabled";
        /// <summary>
        /// These three DailyLogBot keys differ only by the numeric suffix in their string values,
        /// and each is a separate flag.
        /// </summary>
        public const string DailyLogBotEnabled10 = "DailyLogBotEnabled.2.10";
        public const string DailyLogBotEnabled11 = "DailyLogBotEnabled.2.11";
        public const string DailyLogBotEnabled12 = "DailyLogBotEnabled.2.12";
        public const string PhotosEnabled = "PhotosEnabled";

        public const string FormsEnabled = "FormsEnabled";
        public const string ChangePCOReadOnlyEnabled = "ChangePCOReadOnlyEnabled";
        public const string CustomCameraEnabled = "CustomCameraEnabled";
        public const string PCOCreateEnabled = "PCOCreateEnabled";
        public const string AnnotationToolEnabled = "AnnotationToolEnabled";
    }
}
