// Stand-in for the native engine's library iterator: it walks the entries the library held when it was made.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ILibraryIterator
  {
    private LibraryIteratorState S { get { return (LibraryIteratorState)Native.Target(data); } }

    public bool next()
    {
      S.Index = Math.Min(S.Index + 1, S.Entries.Count);
      return S.On();
    }
    public bool getReference(out uint reference)
    {
      reference = S.On() ? S.Entries[S.Index].Key : 0;
      return S.On() || S.Off();
    }
    public bool type(out int type)
    {
      type = S.On() ? LibraryState.Type(S.Entries[S.Index].Value) : -1;
      return S.On() || S.Off();
    }
    public IAppearance* getAsAppearanceCopy() { return Native.Create<IAppearance>(S.Copy<AppearanceState>()); }
    public ITexture* getAsTextureCopy() { return Native.Create<ITexture>(S.Copy<TextureState>()); }
  }

  internal sealed class LibraryIteratorState : NativeState
  {
    internal List<KeyValuePair<uint, NativeState>> Entries;
    internal int Index = -1;

    internal bool On() { return Index >= 0 && Index < Entries.Count; }

    internal bool Off() { return Native.Fail("The iterator is not on an entry"); }

    internal T Copy<T>() where T : NativeState
    {
      if (On() && Entries[Index].Value is T)
        return Native.Copy((T)Entries[Index].Value);
      Native.Fail("The iterator is not on an entry of that kind");
      return null;
    }
  }
}
