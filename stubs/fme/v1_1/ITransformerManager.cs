// Stand-in for the native engine's transformer manager.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ITransformerManager
  {
    private TransformerManagerState S { get { return (TransformerManagerState)Native.Target(data); } }
  }

  internal sealed class TransformerManagerState : NativeState
  {
  }
}
