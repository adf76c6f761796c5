// Stand-in for the native engine's feature: its type, attributes, geometry and coordinate system.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IFeature
  {
    private FeatureState S { get { return (FeatureState)Native.Target(data); } }
  }

  internal sealed class FeatureState : NativeState
  {
    public string FeatureType = "";
    public AttributeStore Attributes = new AttributeStore();
    public GeometryState Geometry = new NullState();
    public string CoordinateSystem = "";
  }
}
