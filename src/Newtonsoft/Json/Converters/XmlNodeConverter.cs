/*
 * Declares wrapper interfaces over XML nodes: a declaration that exposes version, encoding and
 * standalone, and an element that can take attribute nodes and resolve namespace prefixes.
 */
using System;
using System.Xml;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Utilities;

namespace Newtonsoft.Json.Converters
{
    #region XmlNode wrappers

    internal interface IXmlDeclaration : IXmlNode
    {
        string Version { get; }
        string Encoding { get; set; }
        string Standalone { get; set; }
    }

    internal interface IXmlElement : IXmlNode
    { 
        void SetAttributeNode(IXmlNode attribute);
        string GetPrefixOfNamespace(string namespaceURI);
    }
    #endregion
}
