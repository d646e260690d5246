// Stand-in for Mvp.Xml, which the package registry does not serve.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace Mvp.Xml.XInclude
{
    /// <summary>
    /// An XmlReader over a document in which every xi:include element (namespace http://www.w3.org/2001/XInclude)
    /// has been replaced by what it points to:
    /// parse="xml" (the default): the top-level nodes of the document at href, its own inclusions done first;
    /// parse="text": the text of the resource at href (encoding attribute, else UTF-8).
    /// href is resolved against the location of the document that holds the include element. When the resource
    /// cannot be read, the children of the element's xi:fallback take its place; without a fallback that is an
    /// error. An include that leads back to a document being included, an empty href and xpointer are errors
    /// (XmlException). xml:base is neither read nor added. The whole document is read and resolved when the
    /// reader is made.
    /// </summary>
    public class XIncludingReader : XmlNodeReader
    {
        private const string XIncludeNamespace = "http://www.w3.org/2001/XInclude";

        /// <param name="uri">The location of the document (a path or a URI): the base for relative hrefs.</param>
        /// <param name="input">The document's content.</param>
        public XIncludingReader(string uri, Stream input)
            : base(LoadAndInclude(uri, input))
        {
        }

        private static XmlDocument LoadAndInclude(string uri, Stream input)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            Uri location = ToUri(uri);
            return Load(input, location, new Stack<Uri>());
        }

        private static Uri ToUri(string uri)
        {
            return Uri.TryCreate(uri, UriKind.Absolute, out Uri absolute)
                ? absolute
                : new Uri(Path.GetFullPath(uri));
        }

        /// <summary>Parses a document and resolves its inclusions; <paramref name="open"/> holds the documents being included.</summary>
        private static XmlDocument Load(Stream input, Uri location, Stack<Uri> open)
        {
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            var document = new XmlDocument { PreserveWhitespace = true };
            using (XmlReader reader = XmlReader.Create(input, settings, location.AbsoluteUri))
            {
                document.Load(reader);
            }

            open.Push(location);
            try
            {
                ResolveIncludes(document, location, open);
            }
            finally
            {
                open.Pop();
            }

            return document;
        }

        private static void ResolveIncludes(XmlNode parent, Uri location, Stack<Uri> open)
        {
            foreach (XmlNode child in parent.ChildNodes.Cast<XmlNode>().ToList())
            {
                if (!(child is XmlElement element))
                {
                    continue;
                }

                if (element.NamespaceURI == XIncludeNamespace && element.LocalName == "include")
                {
                    Include(element, location, open);
                }
                else
                {
                    ResolveIncludes(element, location, open);
                }
            }
        }

        /// <summary>Replaces the include element by the nodes it points to, or by its fallback.</summary>
        private static void Include(XmlElement include, Uri location, Stack<Uri> open)
        {
            string href = include.GetAttribute("href");
            string parse = include.HasAttribute("parse") ? include.GetAttribute("parse") : "xml";
            if (include.HasAttribute("xpointer"))
            {
                throw new XmlException("xi:include with xpointer is not supported (href '" + href + "').");
            }

            if (string.IsNullOrEmpty(href))
            {
                throw new XmlException("xi:include needs an href: a document cannot include itself.");
            }

            if (parse != "xml" && parse != "text")
            {
                throw new XmlException("xi:include parse must be 'xml' or 'text', not '" + parse + "'.");
            }

            Uri target = new Uri(location, href);
            if (parse == "xml" && open.Any(u => u.Equals(target)))
            {
                throw new XmlException("xi:include loop: '" + target + "' includes itself.");
            }

            XmlDocument owner = include.OwnerDocument;
            var replacement = new List<XmlNode>();
            Stream resource;
            try
            {
                resource = Open(target);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is WebException || e is NotSupportedException)
            {
                XmlElement fallback = include.ChildNodes.OfType<XmlElement>()
                    .FirstOrDefault(c => c.NamespaceURI == XIncludeNamespace && c.LocalName == "fallback");
                if (fallback == null)
                {
                    throw new XmlException("xi:include could not read '" + target + "' and has no xi:fallback: " + e.Message, e);
                }

                ResolveIncludes(fallback, location, open);
                replacement.AddRange(fallback.ChildNodes.Cast<XmlNode>());
                Replace(include, replacement);
                return;
            }

            using (resource)
            {
                if (parse == "text")
                {
                    string encodingName = include.GetAttribute("encoding");
                    Encoding encoding = string.IsNullOrEmpty(encodingName) ? Encoding.UTF8 : Encoding.GetEncoding(encodingName);
                    using (var reader = new StreamReader(resource, encoding))
                    {
                        replacement.Add(owner.CreateTextNode(reader.ReadToEnd()));
                    }
                }
                else
                {
                    XmlDocument included = Load(resource, target, open);
                    foreach (XmlNode node in included.ChildNodes)
                    {
                        if (node.NodeType != XmlNodeType.XmlDeclaration && node.NodeType != XmlNodeType.DocumentType)
                        {
                            replacement.Add(owner.ImportNode(node, true));
                        }
                    }
                }
            }

            Replace(include, replacement);
        }

        private static Stream Open(Uri target)
        {
            return target.IsFile
                ? File.OpenRead(target.LocalPath)
                : (Stream)new XmlUrlResolver().GetEntity(target, null, typeof(Stream));
        }

        private static void Replace(XmlElement include, List<XmlNode> nodes)
        {
            XmlNode parent = include.ParentNode;
            if (parent is XmlDocument && (nodes.Count(n => n is XmlElement) != 1 || nodes.Any(n => n is XmlText)))
            {
                throw new XmlException("An xi:include that is the document element must be replaced by exactly one element.");
            }

            XmlNode next = include.NextSibling;
            parent.RemoveChild(include);
            foreach (XmlNode node in nodes)
            {
                if (next != null)
                {
                    parent.InsertBefore(node, next);
                }
                else
                {
                    parent.AppendChild(node);
                }
            }
        }
    }
}
