/*
 * Gives a forum type that parses nothing: the last-page address is the given page itself, the page
 * reference is the raw address unchanged, and the post list is always a new empty list.
 */
using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    public class Template : ForumType
    {

        #region Constructor

        public Template()
        {
            this.IdentificationOrderIndex = ForumType.IdentificationOrder.Template;
        }

        #endregion

        public override System.Uri GetLastPageURL(string rawHtml, System.Uri pageURL)
        {
            return pageURL;
        }

        public override string GetPageReference(string rawAddress)
        {
            return rawAddress;
        }

        public override System.Collections.Generic.List<ForumPost> GetPosts(string rawHtml, System.Uri pageURL)
        {
            return new System.Collections.Generic.List<ForumPost>();
        }
    }
}
