using System;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOPipe : IFMEOPipe
 {
    #region IFMEOPipe Members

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
        
        visitor.VisitPipe( this ); 
   }

   public void AcceptSimpleSolidVisitor(IFMEOSimpleSolidVisitor simpleSolidVisitor)
   {
        if ( simpleSolidVisitor == null )
        {
         throw new FMEOException("AcceptSimpleSolidVisitor(): The supplied IFMEOSimpleSolidVisitor was NULL."); 
        }
         
        if ( simpleSolidVisitor.Version != IFMEOSimpleSolidVisitor.IFMEOSIMPLESOLIDVISITOR_VERSION_3 )
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder("Incorrect visitor version for IFMEOSimpleSolidVisitor.");
            msg.Append(" Version ");
            msg.Append(IFMEOSimpleSolidVisitor.IFMEOSIMPLESOLIDVISITOR_VERSION_3);
            msg.Append(" expected. Version ");
            msg.Append(simpleSolidVisitor.Version);
            msg.Append(" received");
            throw new FMEOException(msg.ToString());
        }
        
        simpleSolidVisitor.VisitPipe( this ); 
    }
        #endregion IFMEOPipe Members

        #region internal methods

        internal FMEOPipe(FMEOSession session, fme.v1_1.IPipe* fmePipe, bool ownsNative)
        {
            dotNetSession_ = session;
            fmePipe_ = fmePipe;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddPipeReference(this);
        }

        internal fme.v1_1.IPipe* NativeFMEPipe 
        {
            get
            {
                return fmePipe_;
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

        private fme.v1_1.IPipe* fmePipe_;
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

 internal sealed unsafe partial class FMEOPipe : FMEOSolidBase
 {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
       get
       {
          return (fme.v1_1.IGeometry*)fmePipe_;
       }
    }

    internal override FMEOSession DotNetSession
    {
       get
       {
          return dotNetSession_;
       }
    }

    public double LocalOuterRadius
    {
       get
       {
          return fmePipe_->getOuterRadius();
       }
       set
       {
          fmePipe_->setOuterRadius(value);
       }
    }

    public double LocalInnerRadius
    {
       get
       {
          return fmePipe_->getInnerRadius();
       }
       set
       {
          fmePipe_->setInnerRadius(value);
       }
    }

    public IFMEOCurve LocalSweepPath
    {
       get
       {
          return (IFMEOCurve)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmePipe_->getSweepPath(),
                                                    false);
       }
       set
       {
          if (value == null)
             throw new FMEOException(0, "LocalSweepPath");
          fmePipe_->setSweepPath(FMEOGeometryTools.ExtractNativeCurve(value));
          FMEOGeometryTools.ChangeGeometryOwnership(value, false);
       }
    }

    public double[,] TransformationMatrix
    {
       get
       {
          return fmePipe_->getTransformationMatrix();
       }
       set
       {
          fmePipe_->setTransformationMatrix(value);
       }
    }

    public bool HasTransformationMatrix()
    {
       return fmePipe_->hasTransformationMatrix();
    }

    public void RemoveTransformationMatrix()
    {
       fmePipe_->removeTransformationMatrix();
    }

    private void ThisDispose()
    {
       if (ownsNative_)
       {
          Native.Destroy(fmePipe_);
       }
       ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemovePipeReference(this);
       fmePipe_ = null;
    }
 }
}
