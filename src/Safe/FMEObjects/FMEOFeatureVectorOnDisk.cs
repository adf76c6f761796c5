using System;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOFeatureVectorOnDisk {
	public int Count { get { throw new NotImplementedException(); } }
	public void Append(IFMEOFeature feature) { throw new NotImplementedException(); }
	public IFMEOFeature GetAt(int index) { throw new NotImplementedException(); }
	public void Clear() { throw new NotImplementedException(); }
	public void InsertAt(int index, IFMEOFeature feature) { throw new NotImplementedException(); }
	public IFMEOFeature Remove(int index) { throw new NotImplementedException(); }

	private void DoNotUse() {
		Native.Destroy(fmeFeatureVectorOnDisk_);
		dotNetSession_.RemoveFeatureVectorOnDiskRef(this);
		fmeFeatureVectorOnDisk_ = null;
	}
}
}
