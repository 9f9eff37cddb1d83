using ForumTypes.ForumStructure;

namespace ForumTypes.Forums
{
    /// <summary>
    /// Only sets its identification order; every pattern and fingerprint is left at the base class
    /// values.
    /// </summary>
    public class Template : ForumType
    {

        #region Constructor

        public Template()
        {
            this.IdentificationOrderIndex = ForumType.IdentificationOrder.Template;
        }

        #endregion

    }
}
