namespace ForumTypes
{
    /// <summary>
    /// A parameter of a fingerprint.
    /// </summary>
    public class ForumFingerPrintParameter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <param name="valueRegEx">Regular expression to match the value.</param>
        /// <param name="isRequired">Is the parameter required?</param>
        /// <param name="score">Matching score.</param>
        public ForumFingerPrintParameter(string name, string valueRegEx, bool isRequired)
            : this(name, valueRegEx, isRequired, 0)
        { }

        public ForumFingerPrintParameter(string name, string valueRegEx, bool isRequired, int score)
        {
            // Nothing is checked here, so null or empty values are stored as given, and the public
            // setters let any value change later.
            Name = name;
            // The pattern is kept as plain text and never compiled here, so an invalid pattern is
            // accepted without error.
            RegEx = valueRegEx;
            IsRequired = isRequired;
            Score = score;
        }
        /// <summary>
        /// Name of the parameter.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Regular expression to match the value.
        /// </summary>
        public string RegEx { get; set; }
        /// <summary>
        /// Is the parameter required?
        /// </summary>
        public bool IsRequired { get; set; }
        /// <summary>
        /// Matching score.
        /// </summary>
        public int Score { get; set; }

    }
}
