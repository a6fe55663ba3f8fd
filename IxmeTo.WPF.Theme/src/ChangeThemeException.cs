/*
 * Defines an exception that pairs a message with its underlying cause.
 */
using System;

namespace IxmeTo.WPF.Theme
{
    [Serializable]
    public class ChangeThemeException : Exception
    {
        /// <summary>
        /// Passes both to Exception, so InnerException holds the cause.
        /// </summary>
        public ChangeThemeException(string message, Exception inner)
            : base(message, inner)
        { }
    }
}
