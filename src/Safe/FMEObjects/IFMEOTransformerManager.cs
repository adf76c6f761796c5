/*
 * Declares a disposable manager that lists transformers and their versions, checks availability
 * and creates or deserializes transformers. Its property, name and version lookups return void or
 * bool and write into a caller-supplied StringCollection.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOTransformerManager : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty(string propertyCategory, string name, StringCollection values);
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty(string propertyCategory, StringCollection values);
        void GetTransformerNames(StringCollection transformerNames);

        /// <summary>
        /// Marked obsolete; its attribute message says the matched collection always comes back
        /// empty.
        /// </summary>
        [Obsolete("This method has been deprecated in 2022.0. This will always give back an empty array.")]
        void SearchTransformers(string searchString, StringCollection matched);

        void GetTransformerVersions(string transformerName, StringCollection versions);
        /// <summary>
        /// One overload takes a version and the other does not, mirroring the CreateTransformer
        /// overloads below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTransformerAvailable(string transformerName, int version);
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTransformerAvailable(string transformerName);

        /// <summary>
        /// Transformers can be created from directives, from a name and version, or from a name
        /// alone.
        /// </summary>
        IFMEOTransformer CreateTransformer(StringCollection directives);
        IFMEOTransformer CreateTransformer(string transformerName, int version);
        IFMEOTransformer CreateTransformer(string transformerName);
        /// <summary>
        /// Accepts the string produced by IFMEOTransformer.Serialize, together with directives.
        /// </summary>
        IFMEOTransformer DeserializeTransformer(string serializedString, StringCollection directives);
    }
}
