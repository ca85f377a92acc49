namespace Newtonsoft.Json
{
    /// <summary>
    /// Provides line information for a position in JSON text.
    /// </summary>
    public interface IJsonLineInfo
    {
        /// <summary>
        /// Gets a value indicating whether line information is available.
        /// </summary>
        /// <returns><c>true</c> if line information is available; otherwise <c>false</c>.</returns>
        bool HasLineInfo();

        /// <summary>
        /// Gets the current line number.
        /// </summary>
        int LineNumber { get; }

        /// <summary>
        /// Gets the current line position.
        /// </summary>
        int LinePosition { get; }
    }
}
