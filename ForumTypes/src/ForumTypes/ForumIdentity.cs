using System;
using System.Collections.Generic;

namespace ForumTypes {
	/// <summary>
	/// Identity objects hold the fingerprints a forum uses to identify itself.
	/// </summary>
	public class ForumIdentity {
		private int _id;
		private string _name;
		private List<ForumFingerPrint> _urlFingerPrints;
		private List<ForumFingerPrint> _fingerPrints;
		private int _overallExactScore;
		private int _overallMinimumScore;

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public ForumIdentity() {
		}

		/// <summary>
		/// Constructs an identity with the specified name.
		/// </summary>
		/// <param name="name">The name of the identity.</param>
		public ForumIdentity(string name) {
			_name = name;
		}
		/// <summary>
		/// Constructs an identity with the specified name and URL fingerprint.
		/// </summary>
		/// <param name="name">The name of the identity.</param>
		/// <param name="urlFingerPrint">The URL fingerprint.</param>
		public ForumIdentity(string name, ForumFingerPrint urlFingerPrint) {
			_name = name;
			_urlFingerPrints = new List<ForumFingerPrint>();
			_urlFingerPrints.Add(urlFingerPrint);
		}

		/// <summary>
		/// Gets or sets the ID.
		/// </summary>
		public int ID {
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name {
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Gets or sets the overall exact score, independent of individual scores.
		/// </summary>
		public int OverallExactScore {
			// Zero or less disables this check. Otherwise the total must equal it exactly; for
			// example, 5 rejects totals of 4 and 6.
			get { return _overallExactScore; }
			set { _overallExactScore = value; }
		}
		/// <summary>
		/// Gets or sets the overall minimum score, independent of individual scores.
		/// </summary>
		public int OverallMinimumScore {
			// Zero or less disables this check. Otherwise the total must reach it; for example, 5
			// accepts 5 and 7.
			get { return _overallMinimumScore; }
			set { _overallMinimumScore = value; }
		}

		/// <summary>
		/// Adds a new fingerprint.
		/// </summary>
		/// <param name="newPrint">The new fingerprint.</param>
		public void AddPrint(ForumFingerPrint newPrint) {
			if (_fingerPrints == null) _fingerPrints = new List<ForumFingerPrint>();
			_fingerPrints.Add(newPrint);
		}
		/// <summary>
		/// Adds a new URL fingerprint.
		/// </summary>
		/// <param name="newUrlPrint">The new URL fingerprint.</param>
		public void AddUrlPrint(ForumFingerPrint newUrlPrint) {
			if (_urlFingerPrints == null) _urlFingerPrints = new List<ForumFingerPrint>();
			_urlFingerPrints.Add(newUrlPrint);
		}

		/// <summary>
		/// Verifies the identity with the specified item to check and URL to check.
		/// </summary>
		/// <param name="itemsToCheck">Items to check for fingerprints each item must be trimmed.</param>
		/// <param name="urlToCheck">URL to check for fingerprints.</param>
		/// <returns><see langword="True" /> if the identity was verified.</returns>
		public bool VerifyIdentity(string[] itemsToCheck, Uri urlToCheck) {
			// Starts as verified, so an identity with no prints and no overall scores accepts any
			// page.
			bool identityFound = true;
			int identityScore = 0;

			// With no URL, URL prints are skipped, so even required ones cannot reject the page.
			if (urlToCheck != null) {
				if (_urlFingerPrints != null) {
					foreach (ForumFingerPrint urlFingerPrint in _urlFingerPrints) {
						if (urlFingerPrint.AreParametersValid(urlToCheck.AbsoluteUri)) {
							identityScore += urlFingerPrint.Score;
						}
						else {
							if (urlFingerPrint.IsRequired) {
								identityFound = false;
								// Stops all scoring. The content prints are never checked.
								break;
							}
						}
					}
				}
			}
			if (identityFound && _fingerPrints != null) {
				foreach (ForumFingerPrint fingerPrint in _fingerPrints) {
					fingerPrint.HasVerified = false;
					// itemsToCheck must not be null whenever content prints exist.
					foreach (string itemToCheck in itemsToCheck) {
						if (fingerPrint.AreParametersValid(itemToCheck)) {
							identityScore += fingerPrint.Score;
							// Each content print scores at most once, on the first item it
							// matches, however many items match.
							break;
						}
					}
					// HasVerified is cleared above, so it holds only this call's result. A
					// required print failing here rejects the identity and skips the remaining
					// content prints.
					if (!fingerPrint.HasVerified && fingerPrint.IsRequired) {
						identityFound = false;
						break;
					}
				}
			}
			// Final score check
			if (_overallExactScore > 0 && _overallExactScore != identityScore ||
			    _overallMinimumScore > 0 && _overallMinimumScore > identityScore)
				identityFound = false;
			return identityFound;
		}
	}
}
