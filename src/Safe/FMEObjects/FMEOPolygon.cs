using System;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOPolygon : IFMEOPolygon
 {
    #region IFMEOPolygon Members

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
        
        visitor.VisitPolygon( this ); 
   }

   public void AcceptAreaVisitor(IFMEOAreaVisitor visitor)
   {
        if ( visitor == null )
        {
         throw new FMEOException("AcceptAreaVisitor(): The supplied IFMEOAreaVisitor was NULL."); 
        }
         
        if ( visitor.Version != IFMEOAreaVisitor.IFMEOAREAVISITOR_VERSION_1 )
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder("Incorrect visitor version for IFMEOAreaVisitor.");
            msg.Append(" Version ");
            msg.Append(IFMEOAreaVisitor.IFMEOAREAVISITOR_VERSION_1);
            msg.Append(" expected. Version ");
            msg.Append(visitor.Version);
            msg.Append(" received");
            throw new FMEOException(msg.ToString());
        }
        
        visitor.VisitPolygon( this ); 
   }

   public void AcceptSimpleAreaVisitor(IFMEOSimpleAreaVisitor visitor)
   {
        if ( visitor == null )
        {
         throw new FMEOException("AcceptSimpleAreaVisitor(): The supplied IFMEOSimpleAreaVisitor was NULL."); 
        }
         
        if ( visitor.Version != IFMEOSimpleAreaVisitor.IFMEOSIMPLEAREAVISITOR_VERSION_1 )
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder("Incorrect visitor version for IFMEOSimpleAreaVisitor.");
            msg.Append(" Version ");
            msg.Append(IFMEOSimpleAreaVisitor.IFMEOSIMPLEAREAVISITOR_VERSION_1);
            msg.Append(" expected. Version ");
            msg.Append(visitor.Version);
            msg.Append(" received");
            throw new FMEOException(msg.ToString());
        }
        
        visitor.VisitPolygon( this ); 
    }
        #endregion IFMEOPolygon Members

        #region internal methods

        internal FMEOPolygon(FMEOSession session, fme.v1_1.IPolygon* fmePolygon, bool ownsNative)
        {
            dotNetSession_ = session;
            fmePolygon_ = fmePolygon;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddPolygonReference(this);
        }

        internal fme.v1_1.IPolygon* NativeFMEPolygon 
        {
            get
            {
                return fmePolygon_;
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

        private fme.v1_1.IPolygon* fmePolygon_;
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

 internal sealed unsafe partial class FMEOPolygon : FMEOAreaBase
 {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
       get
       {
          return (fme.v1_1.IGeometry*)fmePolygon_;
       }
    }

    internal override FMEOSession DotNetSession
    {
       get
       {
          return dotNetSession_;
       }
    }

    public void SetBoundary(IFMEOCurve boundary)
    {
       Check(fmePolygon_->setBoundary((fme.v1_1.ICurve*)NativeGeometry(boundary, "SetBoundary")));
       FMEOGeometryTools.ChangeGeometryOwnership(boundary, false);
    }

    private void ThisDispose()
    {
       if (ownsNative_)
       {
          Native.Destroy(fmePolygon_);
       }
       ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemovePolygonReference(this);
       fmePolygon_ = null;
    }
 }
}
