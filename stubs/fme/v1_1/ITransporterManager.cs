// Stand-in for the native engine's transporter manager.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ITransporterManager
  {
    private TransporterManagerState S { get { return (TransporterManagerState)Native.Target(data); } }
  }

  internal sealed class TransporterManagerState : NativeState
  {
  }
}
