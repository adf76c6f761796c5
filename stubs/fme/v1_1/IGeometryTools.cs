// Stand-in for the native engine's geometry tools.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IGeometryTools
  {
    private GeometryToolsState S { get { return (GeometryToolsState)Native.Target(data); } }
  }

  internal sealed class GeometryToolsState : NativeState
  {
  }
}
