/*
 * Declares a parameterless delegate returning object and an interface exposing a metadata class
 * type.
 */
using Newtonsoft.Json.Serialization;
using System;

namespace Newtonsoft.Json.Utilities
{
    public delegate object D1();
}

namespace Newtonsoft.Json.Serialization
{
    internal interface IMetadataTypeAttribute
    {
        Type MetadataClassType { get; }
    }
}
