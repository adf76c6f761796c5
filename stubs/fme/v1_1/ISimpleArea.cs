// Stand-in for the native engine's simple area (an area with one boundary).
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ISimpleArea
  {
    private SimpleAreaState S { get { return (SimpleAreaState)Native.Target(data); } }
  }

  internal abstract class SimpleAreaState : AreaState
  {
  }
}
