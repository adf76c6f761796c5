using System;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOOrientedArc : IFMEOOrientedArc
 {
    #region IFMEOOrientedArc Members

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
        
        visitor.VisitOrientedArc( this ); 
   }

   public void AcceptCurveVisitor(IFMEOCurveVisitor visitor)
   {
        if ( visitor == null )
        {
         throw new FMEOException("AcceptCurveVisitor(): The supplied IFMEOCurveVisitor was NULL."); 
        }
         
        if ( visitor.Version != IFMEOCurveVisitor.IFMEOCURVEVISITOR_VERSION_1 )
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder("Incorrect visitor version for IFMEOCurveVisitor.");
            msg.Append(" Version ");
            msg.Append(IFMEOCurveVisitor.IFMEOCURVEVISITOR_VERSION_1);
            msg.Append(" expected. Version ");
            msg.Append(visitor.Version);
            msg.Append(" received");
            throw new FMEOException(msg.ToString());
        }
        
        visitor.VisitOrientedArc( this ); 
   }

   public void AcceptSegmentVisitor(IFMEOSegmentVisitor visitor)
   {
        if ( visitor == null )
        {
         throw new FMEOException("AcceptSegmentVisitor(): The supplied IFMEOSegmentVisitor was NULL."); 
        }
         
        if ( visitor.Version != IFMEOSegmentVisitor.IFMEOSEGMENTVISITOR_VERSION_1 )
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder("Incorrect visitor version for IFMEOSegmentVisitor.");
            msg.Append(" Version ");
            msg.Append(IFMEOSegmentVisitor.IFMEOSEGMENTVISITOR_VERSION_1);
            msg.Append(" expected. Version ");
            msg.Append(visitor.Version);
            msg.Append(" received");
            throw new FMEOException(msg.ToString());
        }
        
        visitor.VisitOrientedArc( this ); 
    }
        #endregion IFMEOOrientedArc Members

        #region internal methods

        internal FMEOOrientedArc(FMEOSession session, fme.v1_1.IOrientedArc* fmeOrientedArc, bool ownsNative)
        {
            dotNetSession_ = session;
            fmeOrientedArc_ = fmeOrientedArc;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddOrientedArcReference(this);
        }

        internal fme.v1_1.IOrientedArc* NativeFMEOrientedArc 
        {
            get
            {
                return fmeOrientedArc_;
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

        private fme.v1_1.IOrientedArc* fmeOrientedArc_;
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

 internal sealed unsafe partial class FMEOOrientedArc : FMEOCurveBase
 {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
       get
       {
          return (fme.v1_1.IGeometry*)fmeOrientedArc_;
       }
    }

    internal override FMEOSession DotNetSession
    {
       get
       {
          return dotNetSession_;
       }
    }

    public IFMEOArc GetArcInLocalCoordinates()
    {
       return new FMEOArc(dotNetSession_, fmeOrientedArc_->getArcInLocalCoordinates(), true);
    }

    public void SetArc(IFMEOArc arc, double[, ] transformationMatrix)
    {
       Check(fmeOrientedArc_->setArc((fme.v1_1.IArc*)NativeGeometry(arc, "SetArc"), transformationMatrix));
    }

    public void SetArcInLocalCoordinates(IFMEOArc arc)
    {
       fmeOrientedArc_->setArcInLocalCoordinates((fme.v1_1.IArc*)NativeGeometry(arc, "SetArcInLocalCoordinates"));
    }

    public bool HasTransformationMatrix()
    {
       return fmeOrientedArc_->hasTransformationMatrix();
    }

    public void RemoveTransformationMatrix()
    {
       Check(fmeOrientedArc_->removeTransformationMatrix());
    }

    public void GetNamedMeasureValues(string measureName, ref double startPointValue, ref double endPointValue)
    {
       double mid;
       Check(((fme.v1_1.ISegment*)fmeOrientedArc_)->getNamedMeasureValues(measureName, out startPointValue, out mid,
                                                                          out endPointValue));
    }

    public void SetNamedMeasure(string measureName, double startPointValue, double endPointValue)
    {
       ((fme.v1_1.ISegment*)fmeOrientedArc_)->setNamedMeasure(measureName, startPointValue, endPointValue);
    }

    public double[,] TransformationMatrix
    {
       get
       {
          return fmeOrientedArc_->getTransformationMatrix();
       }
       set
       {
          Check(fmeOrientedArc_->setTransformationMatrix(value));
       }
    }

    private void ThisDispose()
    {
       if (ownsNative_)
       {
          Native.Destroy(fmeOrientedArc_);
       }
       ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveOrientedArcReference(this);
       fmeOrientedArc_ = null;
    }
 }
}
