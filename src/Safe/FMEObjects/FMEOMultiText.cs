using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOMultiText : IFMEOMultiText
 {
    #region IFMEOMultiText Members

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
        
        visitor.VisitMultiText( this ); 
   }
        #endregion IFMEOMultiText Members

        #region internal methods

        internal FMEOMultiText(FMEOSession session, fme.v1_1.IMultiText* fmeMultiText, bool ownsNative)
        {
            dotNetSession_ = session;
            fmeMultiText_ = fmeMultiText;
            ownsNative_ = ownsNative;
            iterators_ = new System.Collections.Hashtable(5,1.0f);
            ((FMEOGeometryTools)session.GeometryTools()).AddMultiTextReference(this);
        }

        internal fme.v1_1.IMultiText* NativeFMEMultiText 
        {
            get
            {
                return fmeMultiText_;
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

        private fme.v1_1.IMultiText* fmeMultiText_;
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

 internal sealed unsafe partial class FMEOMultiText : FMEOGeometryBase
 {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
       get
       {
          return (fme.v1_1.IGeometry*)fmeMultiText_;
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
          return fmeMultiText_->noOfParts();
       }
    }

    public void AppendPart(IFMEOText text)
    {
       Check(fmeMultiText_->appendPart((fme.v1_1.IText*)NativeGeometry(text, "AppendPart")));
       FMEOGeometryTools.ChangeGeometryOwnership(text, false);
    }

    public IFMEOText GetPartAt(uint index)
    {
       return (IFMEOText)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeMultiText_->getPartAt(index),
                                                false);
    }

    public IFMEOText RemoveLastPart()
    {
       return (IFMEOText)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeMultiText_->removeLastPart(),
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

    public void ScaleXYZ(double xScale, double yScale, double zScale)
    {
       fmeMultiText_->scale(xScale, yScale, zScale, true);
    }

    public void ScaleXYZT(double xScale, double yScale, double zScale, bool scaleText)
    {
       fmeMultiText_->scale(xScale, yScale, zScale, scaleText);
    }

    public IFMEOTextIterator GetIterator()
    {
       FMEOTextIterator iterator = new FMEOTextIterator(dotNetSession_, this, fmeMultiText_->getIterator());
       iterators_.Add(iterator, iterator);
       return iterator;
    }

    private void ThisDispose()
    {
       if (ownsNative_)
       {
          Native.Destroy(fmeMultiText_);
       }
       ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiTextReference(this);
       fmeMultiText_ = null;
    }
 }
}
