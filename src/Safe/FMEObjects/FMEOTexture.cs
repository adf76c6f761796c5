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
        public bool HasBorderColor() { throw new NotImplementedException(); }
        public double[] GetBorderColor() { throw new NotImplementedException(); }
        public double[] GetCenter() { throw new NotImplementedException(); }
        public bool HasNonIdentityTransform() { throw new NotImplementedException(); }
        public double[] GetOffset() { throw new NotImplementedException(); }
        public double GetAngle() { throw new NotImplementedException(); }
        public double[] GetScaling() { throw new NotImplementedException(); }
        public double[] GetShear() { throw new NotImplementedException(); }
        public FMEOTextureWrap GetWrapStyle() { throw new NotImplementedException(); }
        public double[,] GetTransformationMatrix() { throw new NotImplementedException(); }
        public double[,] GetTransformationMatrixReverse() { throw new NotImplementedException(); }
        public IFMEOTexture Clone() { throw new NotImplementedException(); }
        public void SetBorderColor(double red, double green, double blue) { throw new NotImplementedException(); }
        public void SetCenter(double u, double v) { throw new NotImplementedException(); }
        public void SetOffset(double u, double v) { throw new NotImplementedException(); }
        public void SetRotation(double angle) { throw new NotImplementedException(); }
        public void SetScaling(double u, double v) { throw new NotImplementedException(); }
        public void SetShear(double u, double v) { throw new NotImplementedException(); }
        public void SetTextureWrap(FMEOTextureWrap wrapStyle) { throw new NotImplementedException(); }
        public void SetTransformationMatrix(double[, ] transformationMatrix) { throw new NotImplementedException(); }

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
