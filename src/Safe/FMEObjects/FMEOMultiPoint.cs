using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOMultiPoint : IFMEOMultiPoint
 {
    #region IFMEOMultiPoint Members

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
        
        visitor.VisitMultiPoint( this ); 
   }
        #endregion IFMEOMultiPoint Members

        #region internal methods

        internal FMEOMultiPoint(FMEOSession session, fme.v1_1.IMultiPoint* fmeMultiPoint, bool ownsNative)
        {
            dotNetSession_ = session;
            fmeMultiPoint_ = fmeMultiPoint;
            ownsNative_ = ownsNative;
            iterators_ = new System.Collections.Hashtable(5,1.0f);
            ((FMEOGeometryTools)session.GeometryTools()).AddMultiPointReference(this);
        }

        internal fme.v1_1.IMultiPoint* NativeFMEMultiPoint 
        {
            get
            {
                return fmeMultiPoint_;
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

        private fme.v1_1.IMultiPoint* fmeMultiPoint_;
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

 internal sealed unsafe partial class FMEOMultiPoint : FMEOGeometryBase
 {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
       get
       {
          return (fme.v1_1.IGeometry*)fmeMultiPoint_;
       }
    }

    internal override FMEOSession DotNetSession
    {
       get
       {
          return dotNetSession_;
       }
    }

    public int NoOfParts
    {
       get
       {
          return fmeMultiPoint_->noOfParts();
       }
    }

    public void AppendPart(IFMEOPoint point)
    {
       Check(fmeMultiPoint_->appendPart(NativePoint(point, "AppendPart")));
       FMEOGeometryTools.ChangeGeometryOwnership(point, false);
    }

    public IFMEOPoint GetPartAt(uint index)
    {
       return (IFMEOPoint)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeMultiPoint_->getPartAt(index),
                                                 false);
    }

    public IFMEOPoint RemoveLastPart()
    {
       return (IFMEOPoint)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeMultiPoint_->removeLastPart(),
                                                 true);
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

    public IFMEOPointIterator GetIterator()
    {
       FMEOPointIterator iterator = new FMEOPointIterator(dotNetSession_, this, fmeMultiPoint_->getIterator());
       iterators_.Add(iterator, iterator);
       return iterator;
    }

    private void ThisDispose()
    {
       if (ownsNative_)
       {
          Native.Destroy(fmeMultiPoint_);
       }
       ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiPointReference(this);
       fmeMultiPoint_ = null;
    }
 }
}
