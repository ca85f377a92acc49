using System.Collections;
using System.Collections.Generic;

namespace Newtonsoft.Json.Serialization
{
    /// <summary>
    /// Arguments arrive as a params array, so a call without arguments gets an empty array.
    /// </summary>
    public delegate object ObjectConstructor<T>(params object[] args);
}

namespace Newtonsoft.Json.Utilities
{
    /// <summary>
    /// Each wrapper exposes the object it wraps as a plain object.
    /// </summary>
    internal interface IWrappedCollection : ICollection, IEnumerable, IList
    {
        object UnderlyingCollection { get; }
    }

    internal interface IWrappedDictionary : ICollection, IEnumerable, IDictionary
    {
        object UnderlyingDictionary { get; }
    }

    internal interface IWrappedList : ICollection, IEnumerable, IList
    {
        object UnderlyingList { get; }
    }

    /// <param name="target">The target object on which the dynamic method is invoked.</param>
    /// <param name="args">The arguments used when invoking the dynamic method.</param>
    /// <returns> The result from invoking the dynamic method.</returns>
    internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);

    /// <summary>
    /// Takes no arguments, unlike ObjectConstructor.
    /// </summary>
    internal delegate T Creator<T>();
}
