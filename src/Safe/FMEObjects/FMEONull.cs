using System;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEONull : IFMEONull
 {
    #region IFMEONull Members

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
        
        visitor.VisitNull( this ); 
   }
        #endregion IFMEONull Members

        #region internal methods

        internal FMEONull(FMEOSession session, fme.v1_1.INull* fmeNull, bool ownsNative)
        {
            dotNetSession_ = session;
            fmeNull_ = fmeNull;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddNullReference(this);
        }

        internal fme.v1_1.INull* NativeFMENull 
        {
            get
            {
                return fmeNull_;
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

        private fme.v1_1.INull* fmeNull_;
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

 internal sealed unsafe partial class FMEONull : FMEOGeometryBase
 {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
       get
       {
          return (fme.v1_1.IGeometry*)fmeNull_;
       }
    }

    internal override FMEOSession DotNetSession
    {
       get
       {
          return dotNetSession_;
       }
    }

    private void ThisDispose()
    {
       if (ownsNative_)
       {
          Native.Destroy(fmeNull_);
       }
       ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveNullReference(this);
       fmeNull_ = null;
    }
 }
}
