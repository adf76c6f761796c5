using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOTriangleStrip : IFMEOTriangleStrip
 {
    #region IFMEOTriangleStrip Members

   public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
   {
        if ( visitor == null )
        {
         throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL."); 
        }
         
        if ( visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1 )
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor.");
            msg.Append(" Version ");
            msg.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
            msg.Append(" expected. Version ");
            msg.Append(visitor.Version);
            msg.Append(" received");
            throw new FMEOException(msg.ToString());
        }
        
        visitor.VisitTriangleStrip( this ); 
   }

   public void AcceptSimpleSurfaceVisitor(IFMEOSimpleSurfaceVisitor visitor)
    {
        if ( visitor == null )
        {
         throw new FMEOException("AcceptSimpleSurfaceVisitor(): The supplied IFMEOSimpleSurfaceVisitor was NULL."); 
        }
         
        if ( visitor.Version != IFMEOSimpleSurfaceVisitor.IFMEOSIMPLESURFACEVISITOR_VERSION_2 )
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder("Incorrect visitor version for IFMEOSimpleSurfaceVisitor.");
            msg.Append(" Version ");
            msg.Append(IFMEOSimpleSurfaceVisitor.IFMEOSIMPLESURFACEVISITOR_VERSION_2);
            msg.Append(" expected. Version ");
            msg.Append(visitor.Version);
            msg.Append(" received");
            throw new FMEOException(msg.ToString());
        }
        
        visitor.VisitTriangleStrip( this ); 
    }

   public void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor)
   {
        if ( visitor == null )
        {
         throw new FMEOException("AcceptSurfaceVisitor(): The supplied IFMEOSurfaceVisitor was NULL."); 
        }
         
        if ( visitor.Version != IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1 )
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder("Incorrect visitor version for IFMEOSurfaceVisitor.");
            msg.Append(" Version ");
            msg.Append(IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1);
            msg.Append(" expected. Version ");
            msg.Append(visitor.Version);
            msg.Append(" received");
            throw new FMEOException(msg.ToString());
        }
        
        visitor.VisitTriangleStrip( this ); 
    }
        #endregion IFMEOTriangleStrip Members

        #region internal methods

        internal FMEOTriangleStrip(FMEOSession session, fme.v1_1.ITriangleStrip* fmeTriangleStrip, bool ownsNative)
        {
            dotNetSession_ = session;
            fmeTriangleStrip_ = fmeTriangleStrip;
            ownsNative_ = ownsNative;
            iterators_ = new System.Collections.Hashtable(5,1.0f);
            ((FMEOGeometryTools)session.GeometryTools()).AddTriangleStripReference(this);
        }

        internal fme.v1_1.ITriangleStrip* NativeFMETriangleStrip 
        {
            get
            {
                return fmeTriangleStrip_;
            }
        }

        internal bool OwnsNative 
        {
            get
            {
                return ownsNative_;
            }
            set
            {
                ownsNative_ = value;
            }
        }
       
        #endregion internal methods

        #region private fields
        private FMEOSession dotNetSession_;
        private System.Collections.Hashtable iterators_;

        private fme.v1_1.ITriangleStrip* fmeTriangleStrip_;
        private bool ownsNative_;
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

 internal sealed unsafe partial class FMEOTriangleStrip : FMEOSurfaceBase
 {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
       get
       {
          return (fme.v1_1.IGeometry*)fmeTriangleStrip_;
       }
    }

    internal override FMEOSession DotNetSession
    {
       get
       {
          return dotNetSession_;
       }
    }

    internal override System.Collections.Hashtable FaceIterators
    {
       get
       {
          return iterators_;
       }
    }

    public FMEOCoord3D[] PointsXYZ
    {
       get
       {
          return Array.ConvertAll(fmeTriangleStrip_->pointsXYZ(), p => new FMEOCoord3D(p[0], p[1], p[2]));
       }
    }

    public IFMEOLine PointsAsLineCopy
    {
       get
       {
          return new FMEOLine(dotNetSession_, fmeTriangleStrip_->pointsAsLineCopy(), true);
       }
    }

    public FMEOCoord3D GetPointAtXYZ(uint index)
    {
       double[] point;
       Check(fmeTriangleStrip_->getPointAtXYZ(index, out point));
       return new FMEOCoord3D(point[0], point[1], point[2]);
    }

    public IFMEOFace GetAsFaceCopyAt(uint index)
    {
       return (IFMEOFace)FMEOGeometryTools.Wrap(dotNetSession_,
                                                (fme.v1_1.IGeometry*)fmeTriangleStrip_->getAsFaceCopyAt(index), true);
    }

    public double[] GetDefaultMeasureValues()
    {
       return GetNamedMeasureValues("");
    }

    public void SetDefaultMeasure(double[] measureValues)
    {
       SetNamedMeasure("", measureValues);
    }

    public double GetDefaultMeasureValueAt(uint index)
    {
       return GetNamedMeasureValueAt("", index);
    }

    public void SetDefaultMeasureAt(uint index, double value)
    {
       SetNamedMeasureAt("", index, value);
    }

    public double[] GetNamedMeasureValues(string measurename)
    {
       double[] values;
       Check(fmeTriangleStrip_->getMeasures(measurename, out values));
       return values;
    }

    public void SetNamedMeasure(string measureName, double[] measureValues)
    {
       fmeTriangleStrip_->setMeasures(measureName, measureValues);
    }

    public double GetNamedMeasureValueAt(string measureName, uint index)
    {
       double value;
       Check(fmeTriangleStrip_->getMeasureAt(measureName, index, out value));
       return value;
    }

    public void SetNamedMeasureAt(string measureName, uint index, double value)
    {
       Check(fmeTriangleStrip_->setMeasureAt(measureName, index, value));
    }

    public uint NumPoints()
    {
       return fmeTriangleStrip_->numPoints();
    }

    public bool IsFlipped()
    {
       return fmeTriangleStrip_->isFlipped();
    }

    public IFMEOLine GetPointsAsLineCopyWithOrientationResolved(string resolutionMethod)
    {
       return new FMEOLine(dotNetSession_,
                           fmeTriangleStrip_->getPointsAsLineCopyWithOrientationResolved(resolutionMethod), true);
    }

    public void AppendPointXYZ(double x, double y, double z)
    {
       fmeTriangleStrip_->appendPointsXYZ(1, new double[] { x }, new double[] { y }, new double[] { z });
    }

    public void AppendPointsXYZ(int numPoints, double[] x, double[] y, double[] z)
    {
       fmeTriangleStrip_->appendPointsXYZ(numPoints, x, y, z);
    }

    private void ThisDispose()
    {
       if (ownsNative_)
       {
          Native.Destroy(fmeTriangleStrip_);
       }
       ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveTriangleStripReference(this);
       fmeTriangleStrip_ = null;
    }
 }
}
