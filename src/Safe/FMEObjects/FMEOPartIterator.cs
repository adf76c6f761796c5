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
        public int NoOfVertices
        {
            get
            {
                return Info(2);
            }
        }

        public FMEODimension Dimension
        {
            get
            {
                return (FMEODimension)Info(1);
            }
        }

        public FMEOGeometry GeometryType
        {
            get
            {
                return (FMEOGeometry)Info(0);
            }
        }

        public bool Next()
        {
            return fmePartIterator_->next();
        }

        public void Reset()
        {
            fmePartIterator_->reset();
        }

        public FMEOCoord2D GetXYCoordinate(int index)
        {
            double[] coordinate = Coordinate(index);
            return new FMEOCoord2D(coordinate[0], coordinate[1]);
        }

        public FMEOCoord3D GetXYZCoordinate(int index)
        {
            double[] coordinate = Coordinate(index);
            return new FMEOCoord3D(coordinate[0], coordinate[1], coordinate[2]);
        }

        public void SetXYCoordinate(int index, FMEOCoord2D coords)
        {
            if (coords == null)
                throw new FMEOException(0, "SetXYCoordinate()");
            Check(fmePartIterator_->setCoordinate(index, coords.X, coords.Y, null));
        }

        public void SetXYZCoordinate(int index, FMEOCoord3D coords)
        {
            if (coords == null)
                throw new FMEOException(0, "SetXYZCoordinate()");
            Check(fmePartIterator_->setCoordinate(index, coords.X, coords.Y, coords.Z));
        }

        public double GetXCoordinate(int index)
        {
            return Coordinate(index)[0];
        }

        public double[] GetXCoordinates()
        {
            return Coordinates(0);
        }

        public double GetYCoordinate(int index)
        {
            return Coordinate(index)[1];
        }

        public double[] GetYCoordinates()
        {
            return Coordinates(1);
        }

        public double GetZCoordinate(int index)
        {
            return Coordinate(index)[2];
        }

        public double[] GetZCoordinates()
        {
            return Coordinates(2);
        }

        public void SetXCoordinate(int index, double value)
        {
            Check(fmePartIterator_->setCoordinate(index, value, null, null));
        }

        public void SetYCoordinate(int index, double value)
        {
            Check(fmePartIterator_->setCoordinate(index, null, value, null));
        }

        public void SetZCoordinate(int index, double value)
        {
            Check(fmePartIterator_->setCoordinate(index, null, null, value));
        }

        public IFMEOPartIterator GetPartIterator(bool flatten, bool splitDonuts)
        {
            fme.v1_1.IPartIterator* native = fmePartIterator_->getPartIterator(flatten, splitDonuts);
            Check(native != null);
            FMEOPartIterator iterator = new FMEOPartIterator(dotNetSession_, null, this, native);
            iterators_.Add(iterator, iterator);
            return iterator;
        }

        private int Info(int item)
        {
            int[] info = new int[3];
            Check(fmePartIterator_->partInfo(info));
            return info[item];
        }

        private double[] Coordinate(int index)
        {
            double[] coordinate = new double[3];
            Check(fmePartIterator_->getCoordinate(index, coordinate));
            return coordinate;
        }

        private double[] Coordinates(int axis)
        {
            double[] values;
            Check(fmePartIterator_->getCoordinates(axis, out values));
            return values;
        }

        private void Check(bool succeeded)
        {
            if (!succeeded)
                throw dotNetSession_.NativeError();
        }

        private void ThisDispose()
        {
               foreach (IDisposable iterator in new ArrayList(iterators_.Values))
               {
                   iterator.Dispose();
               }
               iterators_.Clear();
               Native.Destroy(fmePartIterator_);
               fmePartIterator_ = null;
        }
 }
}
