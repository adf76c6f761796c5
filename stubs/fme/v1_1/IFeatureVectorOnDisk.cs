// Stand-in for the native engine's on-disk feature vector.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IFeatureVectorOnDisk
  {
    private FeatureVectorOnDiskState S { get { return (FeatureVectorOnDiskState)Native.Target(data); } }
  }

  internal sealed class FeatureVectorOnDiskState : NativeState
  {
    public int FileSuffix;

    internal FeatureVectorOnDiskState(int fileSuffix)
    {
      FileSuffix = fileSuffix;
    }
  }
}
