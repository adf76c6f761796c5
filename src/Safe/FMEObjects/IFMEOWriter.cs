/*
 * Declares a disposable writer that opens a dataset with parameters, writes features and schemas,
 * and runs transactions. It can abort or close.
 */
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
    public interface IFMEOWriter : IDisposable
    {
        void Open(string datasetName, StringCollection parameters);

        void Abort();

        void Close();

        void Write(IFMEOFeature feature);

        void AddSchema(IFMEOFeature schemaFeature);

        /// <summary>
        /// Start, commit and rollback take no arguments, so each applies to the writer as a whole.
        /// </summary>
        void StartTransaction();

        void CommitTransaction();

        void RollbackTransaction();

        /// <summary>
        /// Schema features are written into the caller's vector.
        /// </summary>
        void GetSchemaFeatures(IFMEOFeatureVector schemaFeatures);
    }
}
