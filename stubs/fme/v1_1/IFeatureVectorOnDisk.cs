// Stand-in for the native engine's on-disk feature vector: serialized features in a temporary file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace fme.v1_1
{
  internal unsafe partial struct IFeatureVectorOnDisk
  {
    private FeatureVectorOnDiskState S { get { return (FeatureVectorOnDiskState)Native.Target(data); } }

    public int count() { return S.Offsets.Count; }
    public void append(IFeature* feature) { S.Offsets.Add(S.Write(Native.State<FeatureState>(feature))); }

    public void clear()
    {
      S.Offsets.Clear();
      File.Delete(S.FileName);
    }

    public bool insertAt(int index, IFeature* feature)
    {
      if (index < 0 || index > S.Offsets.Count)
        return Native.Fail("Index " + index + " is out of range: the vector has " + S.Offsets.Count + " features");
      S.Offsets.Insert(index, S.Write(Native.State<FeatureState>(feature)));
      return true;
    }

    /// <summary>
    /// Reads the feature at the index into the feature handed in, and takes it out when remove.
    /// </summary>
    public bool getAt(int index, IFeature* feature, bool remove)
    {
      if (index < 0 || index >= S.Offsets.Count)
        return Native.Fail("Index " + index + " is out of range: the vector has " + S.Offsets.Count + " features");
      Native.State<FeatureState>(feature).CopyFrom(S.Read(index));
      if (remove)
        S.Offsets.RemoveAt(index);
      return true;
    }
  }

  /// <summary>
  /// Each feature is a record of the file: its length, then its serialized form. A feature
  /// written again goes to the end of the file.
  /// </summary>
  internal sealed class FeatureVectorOnDiskState : NativeState
  {
    internal string FileName;
    internal List<long> Offsets = new List<long>();

    internal FeatureVectorOnDiskState(int fileSuffix)
    {
      FileName = Path.Combine(Path.GetTempPath(), "fmeo_vector_" + Guid.NewGuid().ToString("N") + "." + fileSuffix);
    }

    internal long Write(FeatureState feature)
    {
      byte[] bytes = Encoding.UTF8.GetBytes(Native.ToJson(feature));
      using (FileStream file = new FileStream(FileName, FileMode.Append))
      {
        long offset = file.Position;
        file.Write(BitConverter.GetBytes(bytes.Length));
        file.Write(bytes);
        return offset;
      }
    }

    internal FeatureState Read(int index)
    {
      using (FileStream file = File.OpenRead(FileName))
      {
        byte[] length = new byte[4];
        file.Position = Offsets[index];
        file.ReadExactly(length);
        byte[] bytes = new byte[BitConverter.ToInt32(length)];
        file.ReadExactly(bytes);
        return Native.FromJson<FeatureState>(Encoding.UTF8.GetString(bytes));
      }
    }

    internal override void Release()
    {
      File.Delete(FileName);
    }
  }
}
