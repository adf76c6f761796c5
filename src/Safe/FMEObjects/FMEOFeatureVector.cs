/*
 * Keeps a native feature vector and the managed list featureList_ in step. Each change goes to the
 * native vector first and reaches the list only if that succeeds. Count and GetAt answer from the
 * list, so the same wrapper comes back each time. Sync wraps features that the native side added
 * past the list's end.
 */
namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOFeatureVector {
	public int Count {
		get {
			return featureList_.Count;
		}
	}

	public void Append(IFMEOFeature feature) {
		fmeFeatureVector_->append(FMEOGeometryBase.NativeFeature(feature, "Append"));
		featureList_.Add(feature);
	}

	public void InsertAt(int index, IFMEOFeature feature) {
		// A failed native insert throws before featureList_ changes, so both keep the same length.
		if (!fmeFeatureVector_->insertAt(index, FMEOGeometryBase.NativeFeature(feature, "InsertAt"))) {
			throw dotNetSession_.NativeError();
		}
		featureList_.Insert(index, feature);
	}

	public IFMEOFeature GetAt(int index) {
		// The native lookup only decides success; the feature returned is the wrapper already held
		// in featureList_.
		if (!fmeFeatureVector_->getAt(index)) {
			throw dotNetSession_.NativeError();
		}
		return (IFMEOFeature)featureList_[index];
	}

	public IFMEOFeature RemoveLast() {
		if (!fmeFeatureVector_->removeLast()) {
			throw dotNetSession_.NativeError();
		}
		IFMEOFeature feature = (IFMEOFeature)featureList_[featureList_.Count - 1];
		featureList_.RemoveAt(featureList_.Count - 1);
		return feature;
	}

	public bool Contains(IFMEOFeature feature) {
		return fmeFeatureVector_->contains(FMEOGeometryBase.NativeFeature(feature, "Contains"));
	}

	public void Clear() {
		fmeFeatureVector_->clear();
		featureList_.Clear();
	}

	public void ClearAndDispose() {
		// Iterates a copy of the list, so the loop still works if a Dispose call changes the list.
		foreach (IFMEOFeature feature in featureList_.ToArray()) {
			feature.Dispose();
		}
		Clear();
	}

	/// <summary>
	/// Wraps the features the native side appended to the vector, each a feature of the session.
	/// </summary>
	internal void Sync() {
		// Only indices the list lacks are wrapped. With 2 wrappers and a native count of 5,
		// features 2, 3 and 4 are each adopted into a new session feature.
		for (int i = featureList_.Count; i < fmeFeatureVector_->count(); i++) {
			FMEOFeature feature = (FMEOFeature)dotNetSession_.CreateFeature();
			fmeFeatureVector_->adopt(i, feature.NativeFMEFeature);
			featureList_.Add(feature);
		}
	}

	private void dispose() {
		Native.Destroy(fmeFeatureVector_);
		dotNetSession_.RemoveFeatureVectorRef(this);
		fmeFeatureVector_ = null;
	}
}
}
