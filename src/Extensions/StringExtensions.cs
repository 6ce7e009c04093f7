using System;

namespace Melrinix.Common.Extensions
{
    /// <summary>
    /// Checks on string values shared by the models.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Returns the value unchanged when it parses as a GUID; otherwise throws an
        /// ArgumentException for the named parameter.
        /// </summary>
        public static string GetGuidOrThrowException(this string value, string name) =>
            Guid.TryParse(value, out _) ? value : throw new ArgumentException("The value is not a GUID.", name);
    }
}
