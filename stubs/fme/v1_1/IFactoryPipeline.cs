// Stand-in for the native engine's factory pipeline.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IFactoryPipeline
  {
    private PipelineState S { get { return (PipelineState)Native.Target(data); } }

    public void configureFunction(StringCollection configuration) { S.Functions.Add(configuration.Cast<string>().ToList()); }

    public bool addFactory(string definition, string delimiter)
    {
      return S.AddDefinition(definition.Split(new[] { delimiter }, StringSplitOptions.None).Select(t => t.Trim()).Where(t => t.Length > 0).ToList());
    }

    public bool addFactory(StringCollection definition) { return S.AddDefinition(definition.Cast<string>().ToList()); }

    public bool addFactories(string file)
    {
      if (!File.Exists(file))
        return Native.Fail("Factory definition file '" + file + "' does not exist");
      foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0))
        if (!S.AddDefinition(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).ToList()))
          return false;
      return true;
    }

    public bool processFeature(IFeature* feature) { return S.Process(Native.State<FeatureState>(feature)); }

    public bool getOutputFeature(IFeature* feature)
    {
      FeatureState next = S.NextOutput();
      if (next != null)
        Native.State<FeatureState>(feature).CopyFrom(next);
      return next != null;
    }

    public void allDone() { S.Done = true; }
  }

  /// <summary>
  /// Runs features through its factories in the order they were added; each factory that takes a
  /// feature's type passes it on with the output type and attributes. A feature leaves in the
  /// order it came.
  /// </summary>
  internal sealed class PipelineState : NativeState
  {
    private static readonly string[] Form = { "FACTORY_DEF", "*", null, "INPUT", "FEATURE_TYPE", null, "OUTPUT", "FEATURE_TYPE", null };

    public string Name;
    public List<string> Directives;
    public List<List<string>> Functions = new List<List<string>>();
    public List<List<string>> Factories = new List<List<string>>();
    public List<FeatureState> Output = new List<FeatureState>();
    public bool Done;

    internal PipelineState(string name, StringCollection directives)
    {
      Name = name;
      Directives = directives == null ? new List<string>() : directives.Cast<string>().ToList();
    }

    /// <summary>
    /// Adds a definition of the form FACTORY_DEF * name INPUT FEATURE_TYPE type OUTPUT
    /// FEATURE_TYPE type [attribute value ...]; another form fails.
    /// </summary>
    internal bool AddDefinition(List<string> tokens)
    {
      if (tokens.Count < Form.Length || tokens.Count % 2 == 0 || Form.Where((f, i) => f != null && f != tokens[i]).Any())
        return Native.Fail("The stand-in engine cannot run factory definition '" + string.Join(" ", tokens) + "'");
      Factories.Add(tokens);
      return true;
    }

    /// <summary>
    /// Runs a copy of the feature through the factories into the output.
    /// </summary>
    internal bool Process(FeatureState feature)
    {
      if (Done)
        return Native.Fail("Pipeline '" + Name + "' was told all features are done");
      FeatureState f = Native.Copy(feature);
      foreach (List<string> factory in Factories)
      {
        if (factory[5] != "*" && factory[5] != f.FeatureType)
          continue;
        if (factory[8] != "*")
          f.FeatureType = factory[8];
        for (int i = Form.Length; i < factory.Count; i += 2)
          f.Attributes.Set(factory[i], CsvFormat.StringType, factory[i + 1]);
      }
      Output.Add(f);
      return true;
    }

    internal FeatureState NextOutput()
    {
      FeatureState next = Output.FirstOrDefault();
      if (next != null)
        Output.RemoveAt(0);
      return next;
    }
  }
}
