// Stand-in for the native engine's persistent cache.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IPersistentCache
  {
    private PersistentCacheState S { get { return (PersistentCacheState)Native.Target(data); } }
  }

  internal sealed class PersistentCacheState : NativeState
  {
    public List<string> Directives = new List<string>();

    /// <summary>
    /// The datasets that caching readers have cached, each as {format, dataset}.
    /// </summary>
    internal List<string[]> Entries = new List<string[]>();
  }
}
