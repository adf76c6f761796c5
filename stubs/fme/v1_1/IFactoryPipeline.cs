// Stand-in for the native engine's factory pipeline.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IFactoryPipeline
  {
    private PipelineState S { get { return (PipelineState)Native.Target(data); } }
  }

  internal sealed class PipelineState : NativeState
  {
    public string Name;
    public List<string> Directives;

    internal PipelineState(string name, StringCollection directives)
    {
      Name = name;
      Directives = directives == null ? new List<string>() : directives.Cast<string>().ToList();
    }
  }
}
