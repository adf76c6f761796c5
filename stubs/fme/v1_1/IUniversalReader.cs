// Stand-in for the native engine's reader.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IUniversalReader
  {
    private ReaderState S { get { return (ReaderState)Native.Target(data); } }
  }

  internal sealed class ReaderState : NativeState
  {
    public string Format;
    public bool Cache;
    public List<string> Directives;

    internal ReaderState(string format, bool cache, StringCollection directives)
    {
      Format = format;
      Cache = cache;
      Directives = directives == null ? new List<string>() : directives.Cast<string>().ToList();
    }
  }
}
