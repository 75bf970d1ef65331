using System;

namespace Field.Models
{
    public class TemplateCategory : OfflineModelBase, IEquatable<TemplateCategory>
    {
        string name;
        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        /// <summary>
        /// Equality uses ClientId alone, so two categories with different names but the same
        /// ClientId count as equal.
        /// </summary>
        public bool Equals(TemplateCategory other)
        {
            // Not checking equality of other fields due to recursion /
            // stack overflow problems introduced by ClientId check in OfflineModelBase.
            return other != null && ClientId == other.ClientId;
        }
    }
}
