/*
 * Holds metadata for a thumbnail image that is stored as a row of the Thumbnail SQLite table. The
 * owning enterprise, business unit and project ids and the source entity's type and client id tie
 * it to the item it was made from. Every setter ignores a value equal to the current one and
 * otherwise raises a property change notification. The raw image bytes live only in memory. The
 * static name generator builds a unique JPEG file name from the dimensions and an optional source
 * file name.
 */
using System;
using System.IO;
using Field.DTOs.Enums;
using Field.Models.Interfaces;
using Newtonsoft.Json;
using SQLite;

namespace Field.Models
{
    public class Thumbnail : ModelBase, IProjectItemModel
    {
        #region Public Fields

        /// <summary>
        /// The table name
        /// </summary>
        public const string TableName = "Thumbnail";

        #endregion Public Fields

        #region Private Fields

        private int enterpriseId;

        private long businessUnitId;

        private int projectId;
        private EntityType sourceEntityType;
        private Guid sourceClientId;
        private string fileName;
        private string filePath;
        private int fileSizeBytes;
        private int height;
        private int width;
        private DateTimeOffset? createdDateTime;
        private DateTimeOffset? lastViewedDateTime;

        private byte[] imageData;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Id of the Enterprise
        /// </summary>
        public int EnterpriseId
        {
            get { return this.enterpriseId; }
            set
            {
                if (this.enterpriseId == value)
                    return;

                this.enterpriseId = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Id of the Business Unit
        /// </summary>
        public long BusinessUnitId
        {
            get { return this.businessUnitId; }
            set
            {
                if (this.businessUnitId == value)
                    return;

                this.businessUnitId = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Id of the Project
        /// </summary>
        public int ProjectId
        {
            get { return this.projectId; }
            set
            {
                if (this.projectId == value)
                    return;

                this.projectId = value;
                this.RaisePropertyChanged();
            }
        }

        public EntityType SourceEntityType
        {
            get { return this.sourceEntityType; }
            set
            {
                if (this.sourceEntityType == value)
                    return;

                this.sourceEntityType = value;
                this.RaisePropertyChanged();
            }
        }

        public Guid SourceClientId
        {
            get { return this.sourceClientId; }
            set
            {
                if (this.sourceClientId == value)
                    return;

                this.sourceClientId = value;
                this.RaisePropertyChanged();
            }
        }

        public string FileName
        {
            get { return this.fileName; }
            set
            {
                // The comparison ignores case, so renaming "A.jpg" to "a.jpg" is treated as no
                // change and keeps the old casing.
                if (String.Equals(this.fileName, value, StringComparison.OrdinalIgnoreCase))
                    return;

                this.fileName = value;
                this.RaisePropertyChanged();
            }
        }

        public string FilePath
        {
            get { return this.filePath; }
            set
            {
                // As with FileName, a path that differs only in letter case does not replace the
                // stored value or notify.
                if (String.Equals(this.filePath, value, StringComparison.OrdinalIgnoreCase))
                    return;

                this.filePath = value;
                this.RaisePropertyChanged();
            }
        }

        public int FileSizeBytes
        {
            get { return this.fileSizeBytes; }
            set
            {
                if (this.fileSizeBytes == value)
                    return;

                this.fileSizeBytes = value;
                this.RaisePropertyChanged();
            }
        }

        public int Height
        {
            get { return this.height; }
            set
            {
                if (this.height == value)
                    return;

                this.height = value;
                this.RaisePropertyChanged();
            }
        }

        public int Width
        {
            get { return this.width; }
            set
            {
                if (this.width == value)
                    return;

                this.width = value;
                this.RaisePropertyChanged();
            }
        }

        public DateTimeOffset? CreatedDateTime
        {
            get { return this.createdDateTime; }
            set
            {
                // Nullable.Equals treats two nulls as equal and null versus a value as different,
                // so clearing the date still notifies.
                if (Nullable.Equals<DateTimeOffset>(CreatedDateTime, value))
                    return;

                this.createdDateTime = value;
                this.RaisePropertyChanged();
            }
        }

        public DateTimeOffset? LastViewedDateTime
        {
            get { return this.lastViewedDateTime; }
            set
            {
                if (Nullable.Equals<DateTimeOffset>(LastViewedDateTime, value))
                    return;

                this.lastViewedDateTime = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Ignore keeps this property out of the SQLite table's columns, so the bytes are not saved
        /// with the row and must be loaded or set separately.
        /// </summary>
        [Ignore]
        public byte[] ImageData
        {
            get
            {
                return this.imageData;
            }
            set
            {
                // For arrays Equals compares references, so assigning a new array with identical
                // bytes still counts as a change and notifies.
                if (Equals(this.ImageData, value))
                    return;

                this.imageData = value;
                this.RaisePropertyChanged();
            }
        }
        #endregion Public Properties
        /// <summary>
        /// File name, path, owner ids and dates are not compared. Two thumbnails of the same source
        /// with the same byte size and dimensions are equal, and a null argument gives false.
        /// </summary>
        public bool Equals(Thumbnail other)
        {
            return other != null
                && SourceClientId == other.SourceClientId
                && FileSizeBytes == other.FileSizeBytes
                && Height == other.Height
                && Width == other.Width;
        }
        /// <summary>
        /// Example: height 120, width 80 and "inspection_photo.png" give "inspection" (the stem cut
        /// to 10 characters), then "inspection_&lt;guid&gt;_120x80.jpg". With a null or blank
        /// source name the prefix is "thumb". Height comes before width in the suffix.
        /// </summary>
        public static string GenerateJPEGThumbnailName(int height, int width, string sourceFileName = null)
        {
            var name = "thumb";
            if (!string.IsNullOrWhiteSpace(sourceFileName))
            {
                // GetFileNameWithoutExtension also drops any directory part, leaving only the bare
                // stem.
                if (Path.HasExtension(sourceFileName))
                {
                    sourceFileName = Path.GetFileNameWithoutExtension(sourceFileName);
                }

                // Names up to 10 characters are used whole, and longer ones keep only their first
                // 10 characters.
                if (sourceFileName.Length > 10)
                {
                    name = sourceFileName.Substring(0, 10);
                }
                else
                {
                    name = sourceFileName;
                }
            }

            // A fresh GUID is used on each call, so repeated calls with the same arguments still
            // give distinct names.
            return $"{name}_{Guid.NewGuid()}_{height}x{width}.jpg";
        }
    }
}
