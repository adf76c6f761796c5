// Stand-in for the native engine's library of appearances, textures and geometry definitions.
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ILibrary
  {
    private LibraryState S { get { return (LibraryState)Native.Target(data); } }

    public IAppearance* getAppearanceCopy(uint reference) { return Native.Create<IAppearance>(Native.Copy(S.Entry<AppearanceState>(reference))); }
    public IGeometry* getGeometryDefinitionCopy(uint reference) { return Native.Create<IGeometry>(Native.Copy(S.Entry<GeometryState>(reference))); }
    public ITexture* getTextureCopy(uint reference) { return Native.Create<ITexture>(Native.Copy(S.Entry<TextureState>(reference))); }
    public ILibraryIterator* getIterator() { return Native.Create<ILibraryIterator>(new LibraryIteratorState { Entries = S.Entries.ToList() }); }
    public uint addAppearance(IAppearance* appearance) { return S.Add(Native.State<AppearanceState>(appearance)); }
    public uint addGeometryDefinition(IGeometry* geometry) { return S.Add(Native.State<GeometryState>(geometry)); }
    public uint addTexture(ITexture* texture) { return S.Add(Native.State<TextureState>(texture)); }
    public bool deleteAppearance(uint reference) { return S.Entry<AppearanceState>(reference) != null && S.Entries.Remove(reference); }
    public bool deleteGeometryDefinition(uint reference) { return S.Entry<GeometryState>(reference) != null && S.Entries.Remove(reference); }
    public bool deleteTexture(uint reference) { return S.Entry<TextureState>(reference) != null && S.Entries.Remove(reference); }
    public bool replaceAppearance(uint reference, IAppearance* appearance) { return S.Replace<AppearanceState>(reference, appearance); }
    public bool replaceGeometryDefinition(uint reference, IGeometry* geometry) { return S.Replace<GeometryState>(reference, geometry); }
    public bool replaceTexture(uint reference, ITexture* texture) { return S.Replace<TextureState>(reference, texture); }
    public bool hasEntry(uint reference) { return S.Entries.ContainsKey(reference); }
    public bool hasType(uint reference, int type) { return S.Entries.ContainsKey(reference) && LibraryState.Type(S.Entries[reference]) == type; }

    public bool getEntryType(uint reference, out int type)
    {
      type = S.Entries.ContainsKey(reference) ? LibraryState.Type(S.Entries[reference]) : -1;
      return type >= 0 || Native.Fail("The library holds no entry with reference " + reference);
    }
  }

  /// <summary>
  /// Copies of what it was given, by the reference number it gave out (from 1 up).
  /// </summary>
  internal sealed unsafe class LibraryState : NativeState
  {
    public uint LastReference;
    public Dictionary<uint, NativeState> Entries = new Dictionary<uint, NativeState>();

    /// <summary>
    /// The FMEOLibraryObjectType number of an entry.
    /// </summary>
    internal static int Type(NativeState entry)
    {
      return entry is AppearanceState ? 0 : entry is TextureState ? 1 : 3;
    }

    internal uint Add(NativeState entry)
    {
      Entries[++LastReference] = Native.Copy(entry);
      return LastReference;
    }

    /// <summary>
    /// The entry of a kind under a reference; null (failed) when there is none.
    /// </summary>
    internal T Entry<T>(uint reference) where T : NativeState
    {
      NativeState entry;
      if (Entries.TryGetValue(reference, out entry) && entry is T)
        return (T)entry;
      Native.Fail("The library holds no " + typeof(T).Name.Replace("State", "").ToLowerInvariant() + " with reference " + reference);
      return null;
    }

    internal bool Replace<T>(uint reference, void* replacement) where T : NativeState
    {
      if (Entry<T>(reference) == null)
        return false;
      Entries[reference] = Native.Copy(Native.State<T>(replacement));
      return true;
    }

    internal TextureState TextureOf(int appearance)
    {
      NativeState entry, texture;
      AppearanceState found = Entries.TryGetValue((uint)appearance, out entry) ? entry as AppearanceState : null;
      return found != null && found.Texture.HasValue && Entries.TryGetValue(found.Texture.Value, out texture) ? texture as TextureState : null;
    }
  }
}
