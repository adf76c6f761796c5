using System;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOText : IFMEOText
 {
    #region IFMEOText Members

   public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
   {
        if ( visitor == null )
        {
         throw new FMEOException("AcceptGeometryVisitor() was supplied with a NULL IFMEOGeometryVisitor."); 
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
        
        visitor.VisitText( this ); 
   }
        #endregion IFMEOText Members

        #region internal methods

        internal FMEOText(FMEOSession session, fme.v1_1.IText* fmeText, bool ownsNative)
        {
            dotNetSession_ = session;
            fmeText_ = fmeText;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddTextReference(this);
        }

        internal fme.v1_1.IText* NativeFMEText 
        {
            get
            {
                return fmeText_;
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

        private fme.v1_1.IText* fmeText_;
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

 internal sealed unsafe partial class FMEOText : FMEOGeometryBase
 {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
       get
       {
          return (fme.v1_1.IGeometry*)fmeText_;
       }
    }

    internal override FMEOSession DotNetSession
    {
       get
       {
          return dotNetSession_;
       }
    }

    public IFMEOGeometry Location
    {
       get
       {
          return FMEOGeometryTools.Wrap(dotNetSession_, fmeText_->getLocation(), false);
       }
       set
       {
          fmeText_->setLocation(NativeGeometry(value, "Location"));
          FMEOGeometryTools.ChangeGeometryOwnership(value, false);
       }
    }

    public IFMEOPoint LocationAsPoint
    {
       get
       {
          return (IFMEOPoint)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeText_->getLocationAsPoint(),
                                                    false);
       }
    }

    public double TextRotation
    {
       get
       {
          return fmeText_->getTextRotation();
       }
       set
       {
          fmeText_->setTextRotation(value);
       }
    }

    public double TextSize
    {
       get
       {
          return fmeText_->getTextSize();
       }
       set
       {
          fmeText_->setTextSize(value);
       }
    }

    public string TextString
    {
       get
       {
          return fmeText_->getTextString();
       }
       set
       {
          fmeText_->setTextString(value);
       }
    }

    public void Offset(IFMEOPoint offsetPoint)
    {
       NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

    public void Reset(IFMEOText text)
    {
       fmeText_->reset((fme.v1_1.IText*)NativeGeometry(text, "Reset"));
    }

    public void Rotate2D(IFMEOPoint center, double angle)
    {
       NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

    public void ScaleXYZ(double xScale, double yScale, double zScale)
    {
       fmeText_->scale(xScale, yScale, zScale, true);
    }

    public void ScaleXYZT(double xScale, double yScale, double zScale, bool scaleText)
    {
       fmeText_->scale(xScale, yScale, zScale, scaleText);
    }

    private void ThisDispose()
    {
       if (ownsNative_)
       {
          Native.Destroy(fmeText_);
       }
       ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveTextReference(this);
       fmeText_ = null;
    }
 }
}
