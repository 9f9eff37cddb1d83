/*
 * Decides whether a link fits one page pattern and a set of query parameter rules. Callers set a
 * page-name regex, add ForumFingerPrintParameter rules with AddParameter and can set score limits,
 * then call AreParametersValid for each link. That check decodes HTML entities and tests the page
 * pattern against either the last path segment without its query or the whole link. It then
 * matches each rule against the name=value pairs after the '?' and sums the scores of the pairs
 * that pass. The result is stored in HasVerified as well as returned, so an instance shared by
 * several callers reports its most recent check.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System;

namespace ForumTypes
{
    public class ForumFingerPrint
    {
        #region Subtypes

        /// <summary>
        /// JustTheEnd tests only the last path segment with its query removed; EntireAddress tests
        /// the whole decoded link, which leaves no query pairs to examine.
        /// </summary>
        public enum SectionToCheck { JustTheEnd, EntireAddress }

        #endregion

        #region Private Variables

        private List<string> _foldersRegex;
        /// <summary>
        /// Left null by the parameterless constructor; building a Regex from null throws, and
        /// AreParametersValid catches that and returns false.
        /// </summary>
        private string _pageNameRegEx;
        private List<ForumFingerPrintParameter> _parameters;
        private bool _isRequired = true;
        /// <summary>
        /// Holds the result of the latest AreParametersValid call. It is reset to true when the
        /// call starts and cleared by any failed step.
        /// </summary>
        private bool _hasVerified = false;
        /// <summary>
        /// Lower bound on the summed parameter score. With the default 0, a rule carrying a
        /// negative score fails the link as soon as it matches.
        /// </summary>
        private int _minParameterScore = 0;
        /// <summary>
        /// int.MinValue means no exact score is required; any other value must equal the summed
        /// score.
        /// </summary>
        private int _exactParameterScore = int.MinValue;
        private SectionToCheck _uriSectionToCheck = SectionToCheck.JustTheEnd;
        private int _score;

        #endregion

        #region Constructors

        public ForumFingerPrint()
        { }

        public ForumFingerPrint(string pageNameRegEx)
        {
            _pageNameRegEx = pageNameRegEx;
        }

        public ForumFingerPrint(string pageNameRegEx, SectionToCheck uriSectionToCheck)
        {
            _pageNameRegEx = pageNameRegEx;
            _uriSectionToCheck = uriSectionToCheck;
        }

        #endregion

        #region Public

        #region Properties

            #region PageName
            public string PageName { set { _pageNameRegEx = value; } }
            #endregion

            #region HasVerified
            public bool HasVerified { get { return _hasVerified; } set { _hasVerified = value; } }
            #endregion

            #region IsRequired
            public bool IsRequired { get { return _isRequired; } set { _isRequired = value; } }
            #endregion

            #region MinimumParameterScore
            public int MinimumParameterScore { get { return _minParameterScore; } set { _minParameterScore = value; } }
            #endregion

            #region ExactParameterScore
            public int ExactParameterScore { get { return _exactParameterScore; } set { _exactParameterScore = value; } }
            #endregion

            #region UriSectionToCheck
            public SectionToCheck UriSectionToCheck { get { return _uriSectionToCheck; } set { _uriSectionToCheck = value; } }
            #endregion

            #region Score
            public int Score { get { return _score; } set { _score = value; } }
            #endregion

        #endregion

        #region Methods

            #region AddFolder
            public void AddFolder(string name)
            {
                if (this._foldersRegex == null)
                    this._foldersRegex = new List<string>();

                this._foldersRegex.Add(name);
            }
            #endregion

            #region AddParameter
            public void AddParameter(ForumFingerPrintParameter newParameter)
            {
                if (this._parameters == null)
                    this._parameters = new List<ForumFingerPrintParameter>();

                this._parameters.Add(newParameter);
            }
            #endregion

        #endregion

        #region Functions
            #region AreParametersValid
            /// <summary>
            /// Check the correctness of each parameters.
            /// </summary>
            public bool AreParametersValid(string linkToTest)
            {
                // Every later step can only set this to false, so the order of the checks does not
                // change the outcome.
                _hasVerified = true;

                try
                {
                    // Entities such as &amp; are decoded before splitting, so parameters split on
                    // a plain '&'.
                    linkToTest = HttpUtility.HtmlDecode(linkToTest);
                    string[] folderArray = linkToTest.Split(new char[] { '/' });

                    string lastFolder = folderArray[folderArray.Length - 1];
                    string pageToCheck = lastFolder;

                    //do we go deeper by testing against the whole URL?
                    if (_uriSectionToCheck == SectionToCheck.EntireAddress)
                    {
                        pageToCheck = linkToTest;
                    }
                    else
                    {
                        if (pageToCheck.IndexOf('?') > -1)
                        {
                            pageToCheck = pageToCheck.Substring(0, pageToCheck.IndexOf('?'));
                        }
                    }
                    
                    // Unless the pattern is anchored, IsMatch succeeds on a match anywhere in the
                    // string.
                    Regex rx = new Regex(_pageNameRegEx);
                    if (rx.IsMatch(pageToCheck))
                    {
                        // With no rules added, a page match alone decides the result, and the
                        // score limits are skipped.
                        if (_hasVerified && _parameters != null)
                        {
                            int actualParameterScore = 0;
                            string[] parametersSplitted = new string[] { string.Empty };
                            // Parameters are read only from the last segment. In EntireAddress
                            // mode the page part is the whole link, so the list keeps its single
                            // empty entry.
                            if (lastFolder.Length > pageToCheck.Length)
                            {
                                // Drops the page part plus its '?': 'index.php?showtopic=12&st=20'
                                // leaves 'showtopic=12&st=20', which splits into two pairs.
                                string parameters = lastFolder.Remove(0, pageToCheck.Length + 1);
                                parametersSplitted = parameters.Split(new char[] { '&' });
                            }

                            bool parameterOK;
                            foreach (ForumFingerPrintParameter parameter in _parameters)
                            {
                                parameterOK = false;
                                foreach (string parameterToTest in parametersSplitted)
                                {
                                    string[] valueSplitted = parameterToTest.Split(new char[] { '=' });

                                    // Rule names are tested unanchored against each key, so one
                                    // rule can match several keys and add its score each time; a
                                    // rule named 's' matches both 'showtopic' and 'st'.
                                    Regex paramRegex = new Regex(parameter.Name);

                                    if (paramRegex.IsMatch(valueSplitted[0]))
                                    {
                                        // A pair without '=' counts as a bare flag. Value patterns
                                        // are unanchored too, so \d accepts any value containing a
                                        // digit. A matching key whose value fails rejects the
                                        // whole link, even for a rule that is not required.
                                        if (valueSplitted.Length == 1 || new Regex(parameter.RegEx).IsMatch(valueSplitted[1]))
                                        {
                                            actualParameterScore += parameter.Score;
                                            parameterOK = true;
                                        }
                                        else
                                        {
                                            _hasVerified = false;
                                            break;
                                        }
                                    }
                                }

                                if (_hasVerified == false || parameter.IsRequired == true && parameterOK == false)
                                {
                                    _hasVerified = false;
                                    break;
                                }
                            }

                            // Example: one matched rule scored -100 against the minimum 0 gives
                            // -100 < 0, so the link is rejected.
                            if (actualParameterScore < _minParameterScore)
                            {
                                _hasVerified = false;
                            }

                            if (_exactParameterScore > int.MinValue && actualParameterScore != _exactParameterScore)
                            {
                                _hasVerified = false;
                            }
                        }
                    }
                    else
                    {
                        _hasVerified = false;
                    }
                }
                catch
                {
                    // Any exception, such as an invalid page, name or value pattern, counts as a
                    // failed check instead of propagating.
                    _hasVerified = false;
                }

                return _hasVerified;
            }
            #endregion

        #endregion
        #endregion
    }
}
