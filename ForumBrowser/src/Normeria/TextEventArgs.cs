/*
 * Carries a single string to event handlers; the constructor sets it and GetText returns it.
 */
using System;

namespace Normeria
{
    /// <summary>
    /// Event Arguments for events.
    /// </summary>
    public sealed class TextEventArgs : EventArgs
    {
        private string text = string.Empty;
        public TextEventArgs(string text)
        {
            this.text = text;
        }
        public string GetText()
        {
            return text;
        }
    }
}
