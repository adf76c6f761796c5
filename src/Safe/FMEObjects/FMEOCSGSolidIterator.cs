using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOCSGSolidIterator
    {
        public FMEOCSGBooleanOperator GetOperator() { throw new NotImplementedException(); }
        public bool IsBranch() { throw new NotImplementedException(); }
        public bool IsLeftLeaf() { throw new NotImplementedException(); }
        public bool IsRightLeaf() { throw new NotImplementedException(); }
        public bool Next() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public IFMEOSolid GetPart() { throw new NotImplementedException(); }
        public IFMEOSolid GetPartAtInLocalCoordinates() { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            Native.Destroy(fmeCSGSolidIterator_);
            fmeCSGSolidIterator_ = null;
        }
    }
}
