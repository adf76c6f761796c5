/*
 * Declares a disposable, index-addressed feature list with the same Count, Append, GetAt, InsertAt
 * and Clear shape as IFMEOFeatureVector. It removes by index and returns the removed feature, and
 * it has no Contains or ClearAndDispose. It is the collection type taken by
 * IFMEOFeature.ProcessFeaturesOnDisk.
 */
using System;

namespace Safe.FMEObjects
{
    public interface IFMEOFeatureVectorOnDisk : IDisposable
    {
        int Count { get; }
        void Append(IFMEOFeature feature);
        IFMEOFeature GetAt(int index);
        void Clear();
        void InsertAt(int index, IFMEOFeature feature);
        /// <summary>
        /// Unlike IFMEOFeatureVector, which only removes its last element, this removes at any
        /// index and hands back the removed feature.
        /// </summary>
        IFMEOFeature Remove(int index);
    }
}
