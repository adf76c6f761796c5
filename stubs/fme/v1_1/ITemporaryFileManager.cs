// Stand-in for the native engine's temporary file manager.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ITemporaryFileManager
  {
    private TemporaryFileManagerState S { get { return (TemporaryFileManagerState)Native.Target(data); } }

    public void registerTempFile(string filename) { S.Files.Add(Path.GetFullPath(filename)); }
    public void deregisterTempFile(string filename) { S.Files.Remove(Path.GetFullPath(filename)); }
  }

  internal sealed class TemporaryFileManagerState : NativeState
  {
    public HashSet<string> Files = new HashSet<string>();

    /// <summary>
    /// The files still registered that exist are deleted with the session.
    /// </summary>
    internal override void Release()
    {
      foreach (string file in Files.Where(File.Exists))
        File.Delete(file);
      Files.Clear();
    }
  }
}
