// Stand-in for the native engine's transformer manager, which knows the stand-in's one transformer.
using System.Collections.Specialized;

namespace fme.v1_1
{
  internal unsafe partial struct ITransformerManager
  {
    public bool getProperty(string category, string name, StringCollection values) { return TransformerState.Property(category, name, values); }
    /// <summary>
    /// This stub gives only the one transformer name, unlike the FME engine's transformer manager,
    /// which names its many transformers.
    /// </summary>
    public void getTransformerNames(StringCollection transformerNames) { transformerNames.Add(TransformerState.KnownName); }
    public bool isTransformerAvailable(string transformerName, int version) { return transformerName == TransformerState.KnownName && version == TransformerState.LatestVersion; }
    public bool isTransformerAvailable(string transformerName) { return transformerName == TransformerState.KnownName; }
    public ITransformer* createTransformer(string transformerName, int version) { return TransformerState.Create(transformerName, version); }
    public ITransformer* createTransformer(string transformerName) { return TransformerState.Create(transformerName, TransformerState.LatestVersion); }
    public ITransformer* deserializeTransformer(string serializedString, StringCollection directives) { return TransformerState.Deserialize(serializedString); }

    public void getTransformerVersions(string transformerName, StringCollection versions)
    {
      if (isTransformerAvailable(transformerName))
        versions.Add(TransformerState.LatestVersion.ToString());
    }

    /// <summary>
    /// Directives in pairs: NAME and the transformer's name, VERSION and its version (the latest
    /// when there is none).
    /// </summary>
    public ITransformer* createTransformer(StringCollection directives)
    {
      string name = null;
      int version = TransformerState.LatestVersion;
      for (int i = 0; directives != null && i + 1 < directives.Count; i += 2)
      {
        if (directives[i] == "NAME")
          name = directives[i + 1];
        else if (directives[i] == "VERSION" && !int.TryParse(directives[i + 1], out version))
          version = 0;
      }
      return TransformerState.Create(name, version);
    }
  }

  internal sealed class TransformerManagerState : NativeState
  {
  }
}
