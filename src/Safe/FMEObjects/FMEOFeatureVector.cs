using System;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOFeatureVector {
	public int Count { get { throw new NotImplementedException(); } }
	public void Append(IFMEOFeature feature) { throw new NotImplementedException(); }
	public void InsertAt(int index, IFMEOFeature feature) { throw new NotImplementedException(); }
	public IFMEOFeature GetAt(int index) { throw new NotImplementedException(); }
	public IFMEOFeature RemoveLast() { throw new NotImplementedException(); }
	public bool Contains(IFMEOFeature feature) { throw new NotImplementedException(); }
	public void Clear() { throw new NotImplementedException(); }
	public void ClearAndDispose() { throw new NotImplementedException(); }

	private void DoNotUse() {
		Native.Destroy(fmeFeatureVector_);
		dotNetSession_.RemoveFeatureVectorRef(this);
		fmeFeatureVector_ = null;
	}
}
}
