using System;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOFeatureVectorOnDisk {
	public int Count { get { return fmeFeatureVectorOnDisk_->count(); } }

	public void Append(IFMEOFeature feature) {
		if (feature == null) {
			throw new FMEOException(0, "Append()");
		}
		fmeFeatureVectorOnDisk_->append(((FMEOFeature)feature).NativeFMEFeature);
	}

	public IFMEOFeature GetAt(int index) { return Read(index, false); }

	public void Clear() { fmeFeatureVectorOnDisk_->clear(); }

	public void InsertAt(int index, IFMEOFeature feature) {
		if (feature == null) {
			throw new FMEOException(0, "InsertAt()");
		}
		if (!fmeFeatureVectorOnDisk_->insertAt(index, ((FMEOFeature)feature).NativeFMEFeature)) {
			throw dotNetSession_.NativeError();
		}
	}

	public IFMEOFeature Remove(int index) { return Read(index, true); }

	/// <summary>
	/// A new feature of the session, read from the file.
	/// </summary>
	private IFMEOFeature Read(int index, bool remove) {
		FMEOFeature feature = (FMEOFeature)dotNetSession_.CreateFeature();
		if (!fmeFeatureVectorOnDisk_->getAt(index, feature.NativeFMEFeature, remove)) {
			feature.Dispose();
			throw dotNetSession_.NativeError();
		}
		return feature;
	}

	private void DoNotUse() {
		Native.Destroy(fmeFeatureVectorOnDisk_);
		dotNetSession_.RemoveFeatureVectorOnDiskRef(this);
		fmeFeatureVectorOnDisk_ = null;
	}
}
}
