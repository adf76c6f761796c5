/*
 * Declares an ordered, index-addressed, disposable list of features, with Append, InsertAt, GetAt,
 * RemoveLast, membership test and two ways to empty it. Clear and ClearAndDispose are separate
 * members, so emptying the list and disposing its features are distinct requests.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOFeatureVector : IDisposable
    {
        int Count { get; }

        void Append(IFMEOFeature feature);

        void InsertAt(int index, IFMEOFeature feature);

        IFMEOFeature GetAt(int index);

        IFMEOFeature RemoveLast();

        /// <summary>
        /// Membership result crosses interop as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Contains(IFMEOFeature feature);

        void Clear();

        void ClearAndDispose();
    }
}
