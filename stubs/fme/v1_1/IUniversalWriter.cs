// Stand-in for the native engine's writer.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IUniversalWriter
  {
    private WriterState S { get { return (WriterState)Native.Target(data); } }
  }

  internal sealed class WriterState : NativeState
  {
    public string Format;
    public List<string> Directives;

    internal WriterState(string format, StringCollection directives)
    {
      Format = format;
      Directives = directives == null ? new List<string>() : directives.Cast<string>().ToList();
    }
  }
}
