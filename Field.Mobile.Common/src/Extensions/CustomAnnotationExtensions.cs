using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Extensions
{
    public static class CustomAnnotationExtensions
    {
        /// <summary>
        /// The ids (the name attribute) of the PDF annotations that the markup's XFDF holds; none
        /// for an empty or unreadable XFDF.
        /// </summary>
        public static List<string> GetUniqueIdList(this CustomAnnotation annotation)
        {
            if (string.IsNullOrWhiteSpace(annotation?.XFDF))
            {
                return new List<string>();
            }

            try
            {
                return XDocument.Parse(annotation.XFDF).Descendants()
                    .Where(element => element.Parent?.Name.LocalName == "annots")
                    .Select(element => (string)element.Attribute("name"))
                    .Where(name => !string.IsNullOrEmpty(name))
                    .Distinct()
                    .ToList();
            }
            catch (System.Xml.XmlException)
            {
                return new List<string>();
            }
        }
    }
}
