// Stand-in for the native engine's licence manager, which stands for a licence server and always refuses.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ILicenseManager
  {
    private LicenseManagerState S { get { return (LicenseManagerState)Native.Target(data); } }
  }

  internal sealed class LicenseManagerState : NativeState
  {
  }
}
