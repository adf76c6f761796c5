// Stand-in for the native engine's in-memory feature vector.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IFeatureVector
  {
    private FeatureVectorState S { get { return (FeatureVectorState)Native.Target(data); } }
  }

  internal sealed class FeatureVectorState : NativeState
  {
    public List<FeatureState> Features = new List<FeatureState>();
  }
}
