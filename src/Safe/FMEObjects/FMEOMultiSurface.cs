using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOMultiSurface : IFMEOMultiSurface
 {
    #region IFMEOMultiSurface Members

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
        
        visitor.VisitMultiSurface( this ); 
   }
        #endregion IFMEOMultiSurface Members

        #region internal methods

        internal FMEOMultiSurface(FMEOSession session, fme.v1_1.IMultiSurface* fmeMultiSurface, bool ownsNative)
        {
            dotNetSession_ = session;
            fmeMultiSurface_ = fmeMultiSurface;
            ownsNative_ = ownsNative;
            iterators_ = new System.Collections.Hashtable(5,1.0f);
            ((FMEOGeometryTools)session.GeometryTools()).AddMultiSurfaceReference(this);
        }

        internal fme.v1_1.IMultiSurface* NativeFMEMultiSurface 
        {
            get
            {
                return fmeMultiSurface_;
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

        private fme.v1_1.IMultiSurface* fmeMultiSurface_;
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

 internal sealed unsafe partial class FMEOMultiSurface : FMEOGeometryBase
 {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
       get
       {
          return (fme.v1_1.IGeometry*)fmeMultiSurface_;
       }
    }

    internal override FMEOSession DotNetSession
    {
       get
       {
          return dotNetSession_;
       }
    }

    public IFMEOMultiCurve AsWireframe
    {
       get
       {
          return new FMEOMultiCurve(dotNetSession_, fmeMultiSurface_->asWireframe(), true);
       }
    }

    public void AppendPart(IFMEOSurface surface)
    {
       fmeMultiSurface_->appendPart((fme.v1_1.ISurface*)NativeGeometry(surface, "AppendPart"));
       FMEOGeometryTools.ChangeGeometryOwnership(surface, false);
    }

    public void AppendParts(IFMEOMultiSurface multiSurface)
    {
       fmeMultiSurface_->appendParts((fme.v1_1.IMultiSurface*)NativeGeometry(multiSurface, "AppendParts"));
    }

    public IFMEOSurfaceIterator GetIterator()
    {
       FMEOSurfaceIterator iterator = new FMEOSurfaceIterator(dotNetSession_, this, fmeMultiSurface_->getIterator());
       iterators_.Add(iterator, iterator);
       return iterator;
    }

    public IFMEOSurface GetPartAt(uint index)
    {
       return Part(fmeMultiSurface_->getPartAt(index), false);
    }

    public uint NumParts()
    {
       return fmeMultiSurface_->numParts();
    }

    public IFMEOSurface RemoveLastPart()
    {
       return Part(fmeMultiSurface_->removeLastPart(), true);
    }

    public void Offset(IFMEOPoint offsetPoint)
    {
       NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

    public void Rotate2D(IFMEOPoint center, double angle)
    {
       NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

    public void Scale(double xScale, double yScale, double zScale)
    {
       NativeFMEGeometry->scale(xScale, yScale, zScale);
    }

    public bool IsPlanar(double tolerance)
    {
       return fmeMultiSurface_->isPlanar(tolerance);
    }

    public bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD)
    {
       if (normalVector == null)
          throw new FMEOException(0, "IsInPlane()");
       return fmeMultiSurface_->isInPlane(tolerance, FMEOGeometryTools.Vector(normalVector), valD);
    }

    public double CalculateD(double tolerance, FMEOCoord3D normalVector)
    {
       double d;
       if (normalVector == null)
          throw new FMEOException(0, "CalculateD()");
       Check(fmeMultiSurface_->calculateD(tolerance, FMEOGeometryTools.Vector(normalVector), out d));
       return d;
    }

    public int GetAppearanceReference(bool front)
    {
       return fmeMultiSurface_->getAppearanceReference(front);
    }

    public void SetAppearanceReference(int appearanceRef, bool front)
    {
       fmeMultiSurface_->setAppearanceReference(appearanceRef, front);
    }

    public void ResolvePartDefaults()
    {
       fmeMultiSurface_->resolvePartDefaults();
    }

    public void RemoveAppearanceReference(bool front)
    {
       fmeMultiSurface_->removeAppearanceReference(front);
    }

    private IFMEOSurface Part(fme.v1_1.ISurface* part, bool ownsNative)
    {
       return (IFMEOSurface)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)part, ownsNative);
    }

    private void ThisDispose()
    {
       if (ownsNative_)
       {
          Native.Destroy(fmeMultiSurface_);
       }
       ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiSurfaceReference(this);
       fmeMultiSurface_ = null;
    }
 }
}
