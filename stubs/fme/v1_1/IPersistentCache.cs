// Stand-in for the native engine's persistent cache.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IPersistentCache
  {
    private PersistentCacheState S { get { return (PersistentCacheState)Native.Target(data); } }

    public void setProperty(string name, string value) { S.Properties[name] = value; }

    public string getProperty(string name)
    {
      string value;
      return S.Properties.TryGetValue(name, out value) ? value : "";
    }

    /// <summary>
    /// Drops the entries of the formats named; all when none is named.
    /// </summary>
    public void clear(StringCollection constraints)
    {
      S.Entries.RemoveAll(e => PersistentCacheState.Matches(e, constraints));
    }

    public int entries(StringCollection readerNames)
    {
      return S.Entries.Count(e => PersistentCacheState.Matches(e, readerNames));
    }
  }

  internal sealed class PersistentCacheState : NativeState
  {
    public List<string> Directives = new List<string>();
    public Dictionary<string, string> Properties = new Dictionary<string, string>();

    /// <summary>
    /// The datasets that caching readers have cached, each as {format, dataset}.
    /// </summary>
    internal List<string[]> Entries = new List<string[]>();

    internal static bool Matches(string[] entry, StringCollection names)
    {
      return names == null || names.Count == 0 || names.Contains(entry[0]);
    }
  }
}
