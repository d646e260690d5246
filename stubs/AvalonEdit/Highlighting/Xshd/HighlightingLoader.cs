// Stand-in for AvalonEdit (ICSharpCode.AvalonEdit), which the package registry does not serve.
using System;
using System.Xml;

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
    /// <summary>Reads a highlighting definition from an .xshd document (root element SyntaxDefinition).</summary>
    public static class HighlightingLoader
    {
        /// <summary>
        /// Reads the whole document (so a malformed file fails here) and returns a definition with the document's
        /// name. The rule sets are not kept: the TextBox-based editor draws the text in one colour.
        /// </summary>
        public static IHighlightingDefinition Load(XmlReader reader, HighlightingManager resolver)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element || reader.LocalName != "SyntaxDefinition")
            {
                throw new XmlException("A highlighting definition must have the root element SyntaxDefinition, not '" + reader.LocalName + "'.");
            }

            string name = reader.GetAttribute("name");
            while (reader.Read())
            {
            }

            return new XshdDefinition(name);
        }

        private sealed class XshdDefinition : IHighlightingDefinition
        {
            internal XshdDefinition(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public override string ToString() => Name;
        }
    }
}
