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

    public IFMEOMultiCurve AsWireframe { get { throw new NotImplementedException(); } }
    public void AppendPart(IFMEOSurface surface) { throw new NotImplementedException(); }
    public void AppendParts(IFMEOMultiSurface multiSurface) { throw new NotImplementedException(); }
    public IFMEOSurfaceIterator GetIterator() { throw new NotImplementedException(); }
    public IFMEOSurface GetPartAt(uint index) { throw new NotImplementedException(); }
    public uint NumParts() { throw new NotImplementedException(); }
    public IFMEOSurface RemoveLastPart() { throw new NotImplementedException(); }
    public void Offset(IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
    public void Rotate2D(IFMEOPoint center, double angle) { throw new NotImplementedException(); }
    public void Scale(double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
    public bool IsPlanar(double tolerance) { throw new NotImplementedException(); }
    public bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD) { throw new NotImplementedException(); }
    public double CalculateD(double tolerance, FMEOCoord3D normalVector) { throw new NotImplementedException(); }
    public int GetAppearanceReference(bool front) { throw new NotImplementedException(); }
    public void SetAppearanceReference(int appearanceRef, bool front) { throw new NotImplementedException(); }
    public void ResolvePartDefaults() { throw new NotImplementedException(); }
    public void RemoveAppearanceReference(bool front) { throw new NotImplementedException(); }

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
