// Stand-in for the native engine's simple solid (a solid that is not a collection of solids).
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ISimpleSolid
  {
    private SimpleSolidState S { get { return (SimpleSolidState)Native.Target(data); } }
  }

  internal abstract class SimpleSolidState : SolidState
  {
  }
}
