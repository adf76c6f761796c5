// Stand-in for the native engine's library of appearances, textures and geometry definitions.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ILibrary
  {
    private LibraryState S { get { return (LibraryState)Native.Target(data); } }
  }

  internal sealed class LibraryState : NativeState
  {
  }
}
