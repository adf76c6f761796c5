// Stand-in for the native engine's transformer: the stand-in's one transformer, which passes features through with the output feature type set.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json;

namespace fme.v1_1
{
  internal unsafe partial struct ITransformer
  {
    private TransformerState S { get { return (TransformerState)Native.Target(data); } }

    public string name() { return S.Name; }
    public int version() { return S.Version; }
    public string identifier() { return S.Identifier; }
    public void setIdentifier(string identifier) { S.Identifier = identifier; }
    public void inputGroups(StringCollection groups) { groups.Add(TransformerState.Input); }
    public void outputGroups(StringCollection groups) { groups.Add(TransformerState.Output); }
    public bool isValid() { return S.OutputFeatureType != null; }
    public string serialize(StringCollection directives) { return Native.ToJson(S); }
    public bool getProperty(string category, string name, StringCollection values) { return TransformerState.Property(category, name, values); }

    /// <summary>
    /// Gives a pipeline one factory for each input feature type (all types when none is set)
    /// that gives the output feature type.
    /// </summary>
    public bool createPipeline(IFactoryPipeline* pipeline)
    {
      if (!isValid())
        return Native.Fail("Transformer '" + S.Identifier + "' has no output feature type");
      PipelineState state = Native.State<PipelineState>(pipeline);
      foreach (string type in S.InputFeatureTypes.DefaultIfEmpty("*"))
        state.AddDefinition(new List<string> { "FACTORY_DEF", "*", S.Identifier, "INPUT", "FEATURE_TYPE", type, "OUTPUT", "FEATURE_TYPE", S.OutputFeatureType });
      return true;
    }

    public bool setInputFeatureTypeNames(string inputGroup, StringCollection featureTypeNames)
    {
      if (!TransformerState.Group(inputGroup, TransformerState.Input))
        return false;
      S.InputFeatureTypes = featureTypeNames.Cast<string>().ToList();
      return true;
    }

    public bool setInputAttributeNames(string inputGroup, StringCollection attribNames)
    {
      if (!TransformerState.Group(inputGroup, TransformerState.Input))
        return false;
      foreach (string name in attribNames)
        S.Schema.Set(name, CsvFormat.StringType, null);
      return true;
    }

    public bool setInputSchemas(string inputGroup, IFeatureVector* schemas) { return SetSchemas(inputGroup, Native.State<FeatureVectorState>(schemas).Features); }
    public bool setInputSchema(string inputGroup, IFeature* schema) { return SetSchemas(inputGroup, new[] { Native.State<FeatureState>(schema) }); }

    /// <summary>
    /// A schema feature gives its feature type and its attributes, which pass through.
    /// </summary>
    private bool SetSchemas(string inputGroup, IEnumerable<FeatureState> schemas)
    {
      if (!TransformerState.Group(inputGroup, TransformerState.Input))
        return false;
      foreach (FeatureState schema in schemas)
      {
        if (!S.InputFeatureTypes.Contains(schema.FeatureType))
          S.InputFeatureTypes.Add(schema.FeatureType);
        schema.Attributes.CopyTo(S.Schema, true, null, null);
      }
      return true;
    }

    public bool setOutputFeatureTypeName(string outputGroup, string featureTypeName)
    {
      if (!TransformerState.Group(outputGroup, TransformerState.Output))
        return false;
      S.OutputFeatureType = featureTypeName;
      return true;
    }

    public bool getOutputAttributeNames(string outputGroup, StringCollection attribNames)
    {
      if (!TransformerState.Group(outputGroup, TransformerState.Output))
        return false;
      attribNames.AddRange(S.Schema.Names().ToArray());
      return true;
    }

    public bool getOutputSchema(string outputGroup, IFeature* schema)
    {
      if (!TransformerState.Group(outputGroup, TransformerState.Output))
        return false;
      FeatureState feature = Native.State<FeatureState>(schema);
      feature.FeatureType = S.OutputFeatureType ?? "";
      S.Schema.CopyTo(feature.Attributes, true, null, null);
      return true;
    }
  }

  internal sealed unsafe class TransformerState : NativeState
  {
    /// <summary>
    /// This stub knows one transformer, PassThrough, at a single version, unlike the FME engine,
    /// which offers many transformers.
    /// </summary>
    internal const string KnownName = "PassThrough", Input = "INPUT", Output = "OUTPUT";
    internal const int LatestVersion = 1;

    /// <summary>
    /// The known transformer's properties, asked for under its name as the category.
    /// </summary>
    private static readonly Dictionary<string, string> Properties = new Dictionary<string, string>
    {
      ["VERSION"] = "1", ["INPUT_GROUP"] = Input, ["OUTPUT_GROUP"] = Output,
      ["DESCRIPTION"] = "Passes features through and gives them the output feature type set"
    };

    public string Name = KnownName;
    public int Version = LatestVersion;
    public string Identifier = KnownName;
    public List<string> InputFeatureTypes = new List<string>();
    public AttributeStore Schema = new AttributeStore();
    public string OutputFeatureType;

    internal static bool Group(string group, string known)
    {
      return group == known || Native.Fail("Unknown group '" + group + "': the transformer has " + Input + " and " + Output);
    }

    /// <summary>
    /// One property's value, or with no name the whole category as name and value pairs.
    /// </summary>
    internal static bool Property(string category, string name, StringCollection values)
    {
      if (category != KnownName)
        return Native.Fail("Unknown property category '" + category + "'");
      if (name != null && !Properties.ContainsKey(name))
        return Native.Fail("Unknown property '" + name + "'");
      foreach (KeyValuePair<string, string> property in Properties.Where(p => name == null || p.Key == name))
        values.AddRange(name == null ? new[] { property.Key, property.Value } : new[] { property.Value });
      return true;
    }

    internal static ITransformer* Create(string name, int version)
    {
      if (name == KnownName && version == LatestVersion)
        return Native.Create<ITransformer>(new TransformerState());
      Native.Fail("Unknown transformer '" + name + "' version " + version);
      return null;
    }

    internal static ITransformer* Deserialize(string text)
    {
      TransformerState state = null;
      try
      {
        state = Native.FromJson<TransformerState>(text ?? "");
      }
      catch (Exception e) when (e is JsonException || e is InvalidCastException)
      {
      }
      if (state == null)
        Native.Fail("Not a serialized transformer");
      return Native.Create<ITransformer>(state);
    }
  }
}
