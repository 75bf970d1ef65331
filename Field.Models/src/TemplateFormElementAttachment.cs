/*
 * Models a form-element attachment that belongs to a template. It adds a template id to the base
 * attachment and gives value equality over storage id, form element id and template id. The hash
 * code is built from the same three values, so objects that compare equal also hash equal, which
 * lets the type work as a dictionary or set key.
 */
namespace Field.Models
{
    using System;
    using System.Collections.Generic;

    public class TemplateFormElementAttachment : FormElementAttachment
    {
        public const string TableName = "TemplateFormElementAttachment";
        private Guid templateId;
        public Guid TemplateId
        {
            get => this.templateId;
            set
            {
                // Assigning the same id is a no-op, so change notification fires only on a real
                // change.
                if (this.templateId == value)
                    return;

                this.templateId = value;
                this.RaisePropertyChanged(nameof(TemplateId));
            }
        }
        
        /// <summary>
        /// A null argument gives false, and all three keys must match.
        /// </summary>
        public bool Equals(TemplateFormElementAttachment other)
        {
            return (
                other != null
                && this.StorageId == other.StorageId
                && this.FormElementId == other.FormElementId
                && this.TemplateId == other.TemplateId
            );
        }

        public override bool Equals(object obj)
        {
           // The `as` cast yields null for other types, which the typed overload turns into false.
           return this.Equals(obj as TemplateFormElementAttachment);
        }

        public override int GetHashCode()
        {
            int hashCode = -1813442848;
            hashCode = hashCode * -1521134295 + this.TemplateId.GetHashCode();
            hashCode = hashCode * -1521134295 + this.StorageId.GetHashCode();
            // The default string comparer accepts a null FormElementId, so hashing never throws
            // for it.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FormElementId);
            return hashCode;
        }
    }
}
