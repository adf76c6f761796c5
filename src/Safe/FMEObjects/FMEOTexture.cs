using System;
using System.Diagnostics.CodeAnalysis;

namespace Safe.FMEObjects
{
 internal sealed unsafe partial class FMEOTexture : IFMEOTexture
 {
  
        #region internal methods

        internal FMEOTexture(FMEOSession session, fme.v1_1.ITexture* fmeTexture, bool ownsNative)
        {
            dotNetSession_ = session;
            fmeTexture_ = fmeTexture;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddTextureReference(this);
        }

        internal fme.v1_1.ITexture* NativeFMETexture 
        {
            get
            {
                return fmeTexture_;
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

        private fme.v1_1.ITexture* fmeTexture_;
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

 internal sealed unsafe partial class FMEOTexture
 {
        public bool HasBorderColor()
        {
               return fmeTexture_->hasBorderColor();
        }

        public double[] GetBorderColor()
        {
               double[] color;
               if (!fmeTexture_->getBorderColor(out color))
               {
                      throw dotNetSession_.NativeError();
               }
               return color;
        }

        public double[] GetCenter()
        {
               return fmeTexture_->getCenter();
        }

        public bool HasNonIdentityTransform()
        {
               return fmeTexture_->hasNonIdentityTransform();
        }

        public double[] GetOffset()
        {
               return fmeTexture_->getOffset();
        }

        public double GetAngle()
        {
               return fmeTexture_->getAngle();
        }

        public double[] GetScaling()
        {
               return fmeTexture_->getScaling();
        }

        public double[] GetShear()
        {
               return fmeTexture_->getShear();
        }

        public FMEOTextureWrap GetWrapStyle()
        {
               return (FMEOTextureWrap)fmeTexture_->getWrapStyle();
        }

        public double[,] GetTransformationMatrix()
        {
               return fmeTexture_->getTransformationMatrix(false);
        }

        public double[,] GetTransformationMatrixReverse()
        {
               return fmeTexture_->getTransformationMatrix(true);
        }

        public IFMEOTexture Clone()
        {
               return new FMEOTexture(dotNetSession_, fmeTexture_->clone(), true);
        }

        public void SetBorderColor(double red, double green, double blue)
        {
               fmeTexture_->setBorderColor(red, green, blue);
        }

        public void SetCenter(double u, double v)
        {
               fmeTexture_->setCenter(u, v);
        }

        public void SetOffset(double u, double v)
        {
               fmeTexture_->setOffset(u, v);
        }

        public void SetRotation(double angle)
        {
               fmeTexture_->setRotation(angle);
        }

        public void SetScaling(double u, double v)
        {
               fmeTexture_->setScaling(u, v);
        }

        public void SetShear(double u, double v)
        {
               fmeTexture_->setShear(u, v);
        }

        public void SetTextureWrap(FMEOTextureWrap wrapStyle)
        {
               fmeTexture_->setTextureWrap((int)wrapStyle);
        }

        public void SetTransformationMatrix(double[, ] transformationMatrix)
        {
               fmeTexture_->setTransformationMatrix(transformationMatrix);
        }

        private void ThisDispose()
        {
               if (ownsNative_)
               {
                      Native.Destroy(fmeTexture_);
               }
               ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveTextureReference(this);
               fmeTexture_ = null;
        }
 }
}
