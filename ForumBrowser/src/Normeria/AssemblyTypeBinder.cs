/*
 * Rewrites assembly and type names during deserialization so every "ForumTools" becomes
 * "ForumTypes", then loads the type by its rewritten name.
 */
using System;
using System.Text.RegularExpressions;

namespace Normeria
{
    #region SerializationBinder
    /// <summary>
    /// The Serialization Binder. Redirects types from the older ForumTools assembly to ForumTypes.
    /// </summary>
    internal sealed class AssemblyTypeBinder : System.Runtime.Serialization.SerializationBinder
    {
        public AssemblyTypeBinder() { }
        static readonly Regex reg = new Regex(@"ForumTools\S+?PublicKeyToken=null", RegexOptions.Singleline | RegexOptions.CultureInvariant);
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            string assembN = assemblyName.Replace("ForumTools", "ForumTypes");
            string theTypeName = typeName.Replace("ForumTools", "ForumTypes");

            System.Reflection.AssemblyName asn = new System.Reflection.AssemblyName(assembN);
            // Only the short assembly name is appended, dropping version, culture and key token;
            // Type.GetType returns null when nothing matches.
            return Type.GetType(theTypeName + ", " + asn.Name);
        }
    }
    #endregion
}
