using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOFaceIterator
    {
        public bool Next() { return fmeFaceIterator_->next(); }
        public void Reset() { fmeFaceIterator_->reset(); }

        public IFMEOFace GetPart()
        {
            fme.v1_1.IFace* face = fmeFaceIterator_->getPart();
            if (face == null)
                throw dotNetSession_.NativeError();
            return new FMEOFace(dotNetSession_, face, true);
        }

        private void ReleaseNative()
        {
            Native.Destroy(fmeFaceIterator_);
            fmeFaceIterator_ = null;
        }
    }
}
