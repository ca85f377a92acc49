namespace Newtonsoft.Json
{
    /// <summary>
    /// Specifies how object creation is handled while deserializing.
    /// </summary>
    public enum ObjectCreationHandling
    {
        /// <summary>
        /// Reuse object properties and fields and create new instances when necessary.
        /// For example, it is necessary when deserializing into a non-empty collection items that are value types or strings.
        /// That's because they cannot be modified in-place and have to be reassigned. 
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Reuse properties and fields of objects referenced by a property and do not create new instances.
        /// Runtime errors could occur when deserializing into a non-empty item with fixed size or read-only property.
        /// </summary>
        Reuse = 1,
        /// <summary>
        /// Always create new objects when deserializing.
        /// </summary>
        Replace = 2
    }
}
