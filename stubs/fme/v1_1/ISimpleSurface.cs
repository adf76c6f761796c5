// Stand-in for the native engine's simple surface (a surface that is not made of other surfaces).
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ISimpleSurface
  {
    private SimpleSurfaceState S { get { return (SimpleSurfaceState)Native.Target(data); } }
  }

  internal abstract class SimpleSurfaceState : SurfaceState
  {
  }
}
