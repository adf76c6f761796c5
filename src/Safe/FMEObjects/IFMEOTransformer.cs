/*
 * Declares a disposable transformer: its name, version, identifier, error message and input and
 * output group lists, plus setters that bind feature types, attributes and schemas to named
 * groups. Most setters and getters return a one-byte bool instead of throwing on a result. A
 * transformer can turn itself into a pipeline or into a serialized string, which
 * IFMEOTransformerManager.DeserializeTransformer accepts back together with directives.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOTransformer : IDisposable
    {
        string Name { get; }
        int Version { get; }
        /// <summary>
        /// Identifier is the only property here that can be set; the rest are read-only.
        /// </summary>
        string Identifier { get; set; }
        string LastErrorMsg { get; }
        StringCollection InputGroups { get; }
        StringCollection OutputGroups { get; }

        /// <summary>
        /// Each input setter takes the group name first, then names, attributes or schemas, as a
        /// single value or as a collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetInputFeatureTypeNames(string inputGroup, StringCollection featureTypeNames);
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetInputFeatureTypeName(string inputGroup, string featureTypeName);
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetInputAttributeNames(string inputGroup, StringCollection attribNames);
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetInputSchemas(string inputGroup, IFMEOFeatureVector schemas);
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetInputSchema(string inputGroup, IFMEOFeature schema);

        [return: MarshalAs(UnmanagedType.U1)]
        bool SetOutputFeatureTypeName(string outputGroup, string featureTypeName);
        /// <summary>
        /// The output getters return bool and write into the passed collection or feature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetOutputAttributeNames(string outputGroup, StringCollection attribNames);
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetOutputSchema(string outputGroup, IFMEOFeature schema);

        /// <summary>
        /// Marked obsolete, and its attribute message states it always returns false.
        /// </summary>
        [Obsolete("This method is deprecated as of FME 2022.0 and will always return false.")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool EditPrompt(IntPtr parentWnd, StringCollection directives);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsValid();
        IFMEOPipeline CreatePipeline(StringCollection directives);
        /// <summary>
        /// The returned string is what IFMEOTransformerManager.DeserializeTransformer takes as
        /// serializedString.
        /// </summary>
        string Serialize(StringCollection directives);
        /// <summary>
        /// The two overloads differ only in whether a property name is given between the category
        /// and the values collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty(string propertyCategory, string name, StringCollection values);
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty(string propertyCategory, StringCollection values);
    }
}
