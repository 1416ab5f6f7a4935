/*
 * Rewrites an XDocument in place so every element from the root down keeps only its local name.
 * Each element's attributes are swapped for namespace-free copies. A document without a root is
 * left unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Zenrira.Nav.Core.Extensions
{ 
    public static class XmlExtensions
    {
        public static void StripNamespace(this XDocument document)
        {
            if (document.Root == null) return;

            foreach (var element in document.Root.DescendantsAndSelf())
            {
                element.Name = element.Name.LocalName;
                element.ReplaceAttributes(GetAttributesWithoutNamespace(element));
            }
        }

        private static IEnumerable GetAttributesWithoutNamespace(XElement xElement)
        {
            // Namespace declarations such as xmlns are dropped, and every other attribute is
            // rebuilt under its local name with the same value.
            return xElement.Attributes().Where(x => !x.IsNamespaceDeclaration).Select(x => new XAttribute(x.Name.LocalName, x.Value));
        }
    }
}
