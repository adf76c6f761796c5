// Stand-in for the native engine's spatial index.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ISpatialIndex
  {
    private SpatialIndexState S { get { return (SpatialIndexState)Native.Target(data); } }
  }

  internal sealed class SpatialIndexState : NativeState
  {
    public string FileName;
    public string AccessMode;
    public List<string> Directives;

    internal SpatialIndexState(string fileName, string accessMode, StringCollection directives)
    {
      FileName = fileName;
      AccessMode = accessMode;
      Directives = directives == null ? new List<string>() : directives.Cast<string>().ToList();
    }
  }
}
