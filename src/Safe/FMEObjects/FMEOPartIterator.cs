using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOPartIterator : IFMEOPartIterator
 {
  
        #region internal methods

        /// <param name="session">A. FME Objects Dot Net Session</param>
        /// <param name="parentFeature">A. Parent Feature of the iterator, null if no feature</param>
        /// <param name="parentIterator">A. Parent Iterator of the iterator, null if no iterator</param>
        /// <param name="fmePartIterator">A. Native FME OPart Iterator</param>
        internal FMEOPartIterator(FMEOSession session, FMEOFeature parentFeature,
                                FMEOPartIterator parentIterator, fme.v1_1.IPartIterator* fmePartIterator)
        {
            dotNetSession_ = session;
            parentFeature_ = parentFeature;
            parentIterator_ = parentIterator;
            fmePartIterator_ = fmePartIterator;
            iterators_ = new System.Collections.Hashtable(5,1.0f);
        }

        internal FMEOFeature ParentFeature
        {
            get
            {
                return parentFeature_;
            }
        }

        internal FMEOPartIterator ParentIterator
        {
            get
            {
                return parentIterator_;
            }
        }

        internal fme.v1_1.IPartIterator* NativeFMEPartIterator 
        {
            get
            {
                return fmePartIterator_;
            }
        }
       
        #endregion internal methods

        #region private fields
        private FMEOSession dotNetSession_;
        private FMEOFeature parentFeature_;
        private FMEOPartIterator parentIterator_;
        private System.Collections.Hashtable iterators_;

        private fme.v1_1.IPartIterator* fmePartIterator_;
        #endregion private fields

        #region Automatically generated dispose patterns code. Do not edit.

       /// <summary>
       /// This method implements the dispose of the IDisposable interface.
       /// The method calls the dispose of the actual implementation class.
       /// </summary>
        [SuppressMessage("Microsoft.Usage","CA2213:DisposableFieldsShouldBeDisposed")]
        [SuppressMessage("Microsoft.Portability","CA1903:UseOnlyApiFromTargetedFramework",MessageId = "System.Object.Finalize()")]
        [SuppressMessage("Microsoft.Usage","CA1816:CallGCSuppressFinalizeCorrectly",MessageId = "System.GC.SuppressFinalize(System.Object)")]
        [SuppressMessage("Microsoft.Usage","CA1816:CallGCSuppressFinalizeCorrectly",MessageId = "System.GC.KeepAlive(System.Object)")]
        public void Dispose()
        {
         Dispose( true );
         System.GC.SuppressFinalize(this);
         System.GC.KeepAlive(this);
        }

       /// <summary>
       /// This method implements the actual dispose method.
       /// </summary>
       /// <param name="disposing">A. Boolean Value set to True to dispose</param>
       [SuppressMessage("Microsoft.Portability","CA1903:UseOnlyApiFromTargetedFramework",MessageId = "System.Object.Finalize()")]
        protected void Dispose(bool disposing)
        {
         if( disposing )
         {  
              ThisDispose();
         }
        }
        #endregion
    }

 internal sealed unsafe partial class FMEOPartIterator
 {
        public int NoOfVertices { get { throw new NotImplementedException(); } }
        public FMEODimension Dimension { get { throw new NotImplementedException(); } }
        public FMEOGeometry GeometryType { get { throw new NotImplementedException(); } }
        public bool Next() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public FMEOCoord2D GetXYCoordinate(int index) { throw new NotImplementedException(); }
        public FMEOCoord3D GetXYZCoordinate(int index) { throw new NotImplementedException(); }
        public void SetXYCoordinate(int index, FMEOCoord2D coords) { throw new NotImplementedException(); }
        public void SetXYZCoordinate(int index, FMEOCoord3D coords) { throw new NotImplementedException(); }
        public double GetXCoordinate(int index) { throw new NotImplementedException(); }
        public double[] GetXCoordinates() { throw new NotImplementedException(); }
        public double GetYCoordinate(int index) { throw new NotImplementedException(); }
        public double[] GetYCoordinates() { throw new NotImplementedException(); }
        public double GetZCoordinate(int index) { throw new NotImplementedException(); }
        public double[] GetZCoordinates() { throw new NotImplementedException(); }
        public void SetXCoordinate(int index, double value) { throw new NotImplementedException(); }
        public void SetYCoordinate(int index, double value) { throw new NotImplementedException(); }
        public void SetZCoordinate(int index, double value) { throw new NotImplementedException(); }
        public IFMEOPartIterator GetPartIterator(bool flatten, bool splitDonuts) { throw new NotImplementedException(); }

        private void ThisDispose()
        {
               Native.Destroy(fmePartIterator_);
               fmePartIterator_ = null;
        }
 }
}
