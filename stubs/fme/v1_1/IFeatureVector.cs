// Stand-in for the native engine's in-memory feature vector.
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IFeatureVector
  {
    private FeatureVectorState S { get { return (FeatureVectorState)Native.Target(data); } }

    public int count() { return S.Features.Count; }
    public void append(IFeature* feature) { S.Features.Add(Native.State<FeatureState>(feature)); }
    public bool contains(IFeature* feature) { return S.Features.Contains(Native.State<FeatureState>(feature)); }
    public void clear() { S.Features.Clear(); }

    public bool insertAt(int index, IFeature* feature)
    {
      if (index < 0 || index > S.Features.Count)
        return Native.Fail("Index " + index + " is out of range: the vector has " + S.Features.Count + " features");
      S.Features.Insert(index, Native.State<FeatureState>(feature));
      return true;
    }

    public bool getAt(int index)
    {
      return index >= 0 && index < S.Features.Count || Native.Fail("Index " + index + " is out of range: the vector has " + S.Features.Count + " features");
    }

    public bool removeLast()
    {
      if (!getAt(S.Features.Count - 1))
        return false;
      S.Features.RemoveAt(S.Features.Count - 1);
      return true;
    }

    /// <summary>
    /// A feature the vector was given by the engine takes the place of the new feature handed in:
    /// that one gets its content and stands in the vector from now on.
    /// </summary>
    public void adopt(int index, IFeature* feature)
    {
      S.Features[index] = Native.State<FeatureState>(feature).CopyFrom(S.Features[index]);
    }
  }

  internal sealed class FeatureVectorState : NativeState
  {
    public List<FeatureState> Features = new List<FeatureState>();
  }
}
