/*
 * Wraps a native composite surface made of surface parts. Appended parts pass to the native
 * object, and their wrappers stop owning them. Parts read by index are borrowed, while a removed
 * end part is owned by the caller. Three kinds of iterator are handed out, each tied to this
 * surface and kept in its own table, and the face iterator table is exposed to the surface base
 * class.
 */
namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOCompositeSurface : FMEOSurfaceBase
    {
        internal override fme.v1_1.IGeometry* NativeFMEGeometry
        {
            get
            {
                return (fme.v1_1.IGeometry*)fmeCompositeSurface_;
            }
        }

        internal override FMEOSession DotNetSession
        {
            get
            {
                return dotNetSession_;
            }
        }

        internal override System.Collections.Hashtable FaceIterators
        {
            get
            {
                return faceIterators_;
            }
        }

        public IFMEOSimpleSurfaceIterator SimpleSurfaceIterator
        {
            get
            {
                // Every read of this property makes and records a new iterator, so repeated reads
                // do not share iteration state.
                FMEOSimpleSurfaceIterator iterator = new FMEOSimpleSurfaceIterator(dotNetSession_, this,
                  fmeCompositeSurface_->simpleSurfaceIterator());
                simpleSurfaceIterators_.Add(iterator, iterator);
                return iterator;
            }
        }

        public void AppendPart(IFMEOSurface surface)
        {
            fmeCompositeSurface_->appendPart((fme.v1_1.ISurface*)NativeGeometry(surface, "AppendPart"));
            FMEOGeometryTools.ChangeGeometryOwnership(surface, false);
        }

        public IFMEOSurfaceIterator GetIterator()
        {
            FMEOSurfaceIterator iterator = new FMEOSurfaceIterator(dotNetSession_, this,
                                                                   fmeCompositeSurface_->getIterator());
            surfaceIterators_.Add(iterator, iterator);
            return iterator;
        }

        public IFMEOSurface GetPartAt(uint index)
        {
            // Parts read by index remain inside the composite, so the wrapper does not own them.
            return Part(fmeCompositeSurface_->getPartAt(index), false);
        }

        public IFMEOSurface RemoveEndPart()
        {
            return Part(fmeCompositeSurface_->removeEndPart(), true);
        }

        public void ResolvePartDefaults()
        {
            fmeCompositeSurface_->resolvePartDefaults();
        }

        /// <summary>
        /// Shared wrapping helper. The flag says whether the returned wrapper frees the native
        /// part.
        /// </summary>
        private IFMEOSurface Part(fme.v1_1.ISurface* part, bool ownsNative)
        {
            return (IFMEOSurface)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)part, ownsNative);
        }

        private void ReleaseNative()
        {
            if (ownsNative_)
            {
                Native.Destroy(fmeCompositeSurface_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveCompositeSurfaceReference(this);
            fmeCompositeSurface_ = null;
        }
    }
}
