// Stand-in for the native engine's dialogs.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IDialog
  {
    private DialogState S { get { return (DialogState)Native.Target(data); } }
  }

  internal sealed class DialogState : NativeState
  {
  }
}
