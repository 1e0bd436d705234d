using OFV6_SP.Exceptions;
using System.IO;
using System.Xml;

namespace OFV6_SP.Providers
{
    public class XmlProvider
    {

        /// <summary>
        /// Returns an XmlDocument object.
        /// </summary>
        /// <param name="filePath">Path of Xml file.</param>
        /// <returns>Returns an XmlDocument object.</returns>
        public static XmlDocument GetDocument(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new OfvException("Cannot find Xml file");
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            doc.Load(filePath);

            return doc;
        }

        /// <summary>
        /// Returns the inner text of a node.
        /// </summary>
        /// <param name="nodePath">Path of requested node.</param>
        /// <param name="doc">Xml document to search.</param>
        /// <returns>Returns the inner text of the requested node.</returns>
        public static string GetNodeValue(string nodePath, XmlDocument doc)
        {
            return doc.DocumentElement.SelectSingleNode(nodePath).InnerText;
        }
    }
}
