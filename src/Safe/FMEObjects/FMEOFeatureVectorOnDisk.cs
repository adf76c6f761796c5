/*
 * Forwards a disk-backed native feature vector. Unlike FMEOFeatureVector it keeps no managed copy,
 * so Count comes from the native side. Every GetAt or Remove reads into a new session feature that
 * the caller then holds.
 */
namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOFeatureVectorOnDisk {
	public int Count {
		get {
			return fmeFeatureVectorOnDisk_->count();
		}
	}

	public void Append(IFMEOFeature feature) {
		fmeFeatureVectorOnDisk_->append(FMEOGeometryBase.NativeFeature(feature, "Append"));
	}

	public IFMEOFeature GetAt(int index) {
		return Read(index, false);
	}

	public void Clear() {
		fmeFeatureVectorOnDisk_->clear();
	}

	public void InsertAt(int index, IFMEOFeature feature) {
		if (!fmeFeatureVectorOnDisk_->insertAt(index, FMEOGeometryBase.NativeFeature(feature, "InsertAt"))) {
			throw dotNetSession_.NativeError();
		}
	}

	public IFMEOFeature Remove(int index) {
		return Read(index, true);
	}

	/// <summary>
	/// A new feature of the session, read from the file.
	/// </summary>
	private IFMEOFeature Read(int index, bool remove) {
		FMEOFeature feature = (FMEOFeature)dotNetSession_.CreateFeature();
		// GetAt passes remove as false and Remove passes it as true; otherwise the two read the
		// same way.
		if (!fmeFeatureVectorOnDisk_->getAt(index, feature.NativeFMEFeature, remove)) {
			// The unfilled feature is disposed before throwing, so a failed read returns nothing.
			feature.Dispose();
			throw dotNetSession_.NativeError();
		}
		return feature;
	}

	private void dispose() {
		Native.Destroy(fmeFeatureVectorOnDisk_);
		dotNetSession_.RemoveFeatureVectorOnDiskRef(this);
		fmeFeatureVectorOnDisk_ = null;
	}
}
}
