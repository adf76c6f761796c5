/*
 * Declares a disposable, file-backed spatial index obtained through
 * IFMEOSession.CreateSpatialIndex, which takes a file name, access mode and directives. Features
 * go in through Store. Every query method returns void, and Fetch fills a caller-supplied feature
 * while returning a one-byte bool, so query results can only be read through Fetch.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSpatialIndex : IDisposable
    {
        /// <summary>
        /// Write-only: the size limit can be set but not read back.
        /// </summary>
        int MaxFileSize { set; }

        int Count { get; }

        void Open();

        void Store(IFMEOFeature feature);

        /// <summary>
        /// The one-byte flag is passed to Close along with the request to close, and selects
        /// whether the index files are deleted.
        /// </summary>
        void Close([MarshalAs(UnmanagedType.U1)] bool deleteSpatialIndexFiles);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Fetch(IFMEOFeature feature);

        /// <summary>
        /// The distance queries take a point and a maxDistance, while the topological queries below
        /// take a query feature instead.
        /// </summary>
        void QueryClosest(double xCoordinate, double yCoordinate, double maxDistance);

        void QueryEnvelope(IFMEOFeature queryFeature);

        void QueryFarthest(double xCoordinate, double yCoordinate, double maxDistance);

        void QueryTotal(double xCoordinate, double yCoordinate, double maxDistance);

        void QueryCommonVertex(IFMEOFeature queryFeature);

        void QueryLinesCross(IFMEOFeature queryFeature);

        void QueryCommonSegment(IFMEOFeature queryFeature);

        void QueryCommonVertexOrSegment(IFMEOFeature queryFeature);

        void QueryAreaIntersect(IFMEOFeature queryFeature);

        void QueryContainedBy(IFMEOFeature queryFeature);

        void QueryContains(IFMEOFeature queryFeature);

        void QueryIdentical(IFMEOFeature queryFeature);

        /// <summary>
        /// QueryAll takes no arguments, so it has no point or feature to filter by.
        /// </summary>
        void QueryAll();

        double[] BoundingBox();
    }
}
