/*
 * Declares the disposable session contract from which readers, writers, pipelines, features,
 * feature vectors, spatial indexes, dialogs, rectangles and workspace runners are created. It also
 * hands out the managers for logging, coordinate systems, licensing, transporters, transformers,
 * geometry tools and temporary files. Many members take their options as a StringCollection of
 * directives, and several return void while taking a collection or feature vector argument.
 * Version, home and build number are read-only properties.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSession : IDisposable
    {
        /// <summary>
        /// Init takes its options as a StringCollection of directives and returns nothing.
        /// </summary>
        void Init(StringCollection directives);

        string FmeVersion { get; }

        string FmeHome { get; }

        int FmeBuildNumber { get; }


        /// <summary>
        /// cacheFeatures is marshaled as a one-byte bool; the reader name and directives are passed
        /// as given.
        /// </summary>
        IFMEOReader CreateReader(string readerName, [MarshalAs(UnmanagedType.U1)] bool cacheFeatures, StringCollection directives);

        IFMEOWriter CreateWriter(string writerName, StringCollection directives);

        IFMEOFeatureVector CreateFeatureVector();

        IFMEOFeature CreateFeature();

        IFMEOPipeline CreatePipeline(string pipelineName, StringCollection directives);

        IFMEOSpatialIndex CreateSpatialIndex(string fileName, string accessMode, StringCollection directives);

        IFMEODialog CreateDialogBox();

        /// <summary>
        /// The argument order pairs each axis's bounds, minX then maxX, then minY then maxY; for
        /// example, (0, 10, 5, 20) spans x 0 to 10 and y 5 to 20.
        /// </summary>
        IFMEORectangle CreateRectangle(double minX, double maxX, double minY, double maxY);

        IFMEORectangleVector CreateRectangleVector();

        IFMEOFeatureVectorOnDisk CreateFeatureVectorOnDisk(int fileSuffix);

        IFMEOLogFile LogFile();

        IFMEOCoordinateSystemManager CoordinateSystemManager();

        void UpdateSettings(string keyword, string value);

        /// <summary>
        /// GetSettings returns void, so any values for the keyword can only come back through the
        /// passed StringCollection.
        /// </summary>
        void GetSettings(string keyword, StringCollection values);

        void LogSettings(string keyword);


        void Configure(StringCollection configurationRow);

        /// <summary>
        /// The result goes into the schemaFeatures vector supplied by the caller, since the method
        /// itself returns nothing.
        /// </summary>
        void GetSchemaFeatures(StringCollection macros, string prefix, string schemaFile, IFMEOFeatureVector schemaFeatures);

        IFMEOLicenseManager LicenseManager();

        IFMEOTransporterManager TransporterManager();

        IFMEOTransformerManager TransformerManager();

        IFMEOGeometryTools GeometryTools();

        IFMEOPersistentCache PersistentCache(StringCollection directives);

        /// <summary>
        /// Like GetSettings, it returns void, so the passed properties collection is the only way
        /// results can reach the caller.
        /// </summary>
        void GetProperties(string propertyCategory, StringCollection properties);

        IFMEOLibrary GetLibrary();

        IFMEOWorkspaceRunner CreateWorkspaceRunner();

        string GuessFormat(string filename);

        IFMEOTemporaryFileManager GetTempFileManager();
    }
}
