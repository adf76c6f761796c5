/*
 * Steps through a native constructive solid geometry tree in the order its native iterator gives.
 * At each position it reports the operator, whether the position is a branch or a left or right
 * leaf, and the solid part there. Parts are wrapped through one helper with an ownership flag, and
 * ReleaseNative always destroys the native iterator.
 */
namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOCSGSolidIterator
    {
        public FMEOCSGBooleanOperator GetOperator()
        {
            return (FMEOCSGBooleanOperator)fmeCSGSolidIterator_->getOperator();
        }

        public bool IsBranch()
        {
            return fmeCSGSolidIterator_->isBranch();
        }

        public bool IsLeftLeaf()
        {
            return fmeCSGSolidIterator_->isLeftLeaf();
        }

        public bool IsRightLeaf()
        {
            return fmeCSGSolidIterator_->isRightLeaf();
        }

        public bool Next()
        {
            return fmeCSGSolidIterator_->next();
        }

        public void Reset()
        {
            fmeCSGSolidIterator_->reset();
        }

        public IFMEOSolid GetPart()
        {
            // The solid from GetPart is owned by the returned wrapper, while the local-coordinates
            // form below is borrowed from the tree.
            return Part(fmeCSGSolidIterator_->getPart(), true);
        }

        public IFMEOSolid GetPartAtInLocalCoordinates()
        {
            return Part(fmeCSGSolidIterator_->getPartAtInLocalCoordinates(), false);
        }

        private IFMEOSolid Part(fme.v1_1.ISolid* part, bool ownsNative)
        {
            return (IFMEOSolid)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)part, ownsNative);
        }

        private void ReleaseNative()
        {
            Native.Destroy(fmeCSGSolidIterator_);
            fmeCSGSolidIterator_ = null;
        }
    }
}
