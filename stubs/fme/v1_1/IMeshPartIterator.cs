// Stand-in for the native engine's mesh part iterator.
using System;

namespace fme.v1_1
{
  internal unsafe partial struct IMeshPartIterator
  {
    private MeshPartIteratorState S { get { return (MeshPartIteratorState)Native.Target(data); } }

    public bool next() { return S.Seek(S.Index + 1); }
    public void reset() { S.Index = -1; }
    public bool seek(int index) { return S.Seek(index); }
    public bool getAppearanceReference(out int reference)
    {
      reference = S.Part == null ? 0 : S.Part.Front.Appearance;
      return S.Ok();
    }
    public bool getVertexIndices(int[] indices) { return S.Ok() && S.Fill(S.Part.Vertices, indices); }
    public bool getVertexNormalIndices(int[] indices) { return S.Ok() && S.Fill(S.Part.Normals, indices); }
    public bool getTextureCoordinateIndices(int[] indices, bool back) { return S.Ok() && S.Fill(back ? S.Part.BackTexture : S.Part.FrontTexture, indices); }
    public bool hasVertexNormals() { return S.Part != null && S.Part.Normals != null; }
    public bool hasTextureCoords(bool back) { return S.Part != null && (back ? S.Part.BackTexture : S.Part.FrontTexture) != null; }
    public bool sideExists(bool front) { return S.Part != null && (front ? S.Part.Front : S.Part.Back).Exists; }
    public bool numVertices(out int count)
    {
      count = S.Part == null ? 0 : S.Part.Vertices.Length;
      return S.Ok();
    }
  }

  internal sealed class MeshPartIteratorState : NativeState
  {
    internal MeshState Mesh;
    internal int Index = -1;

    internal MeshPart Part { get { return Index >= 0 && Index < Mesh.Parts.Count ? Mesh.Parts[Index] : null; } }

    internal bool Seek(int index)
    {
      Index = Math.Min(Math.Max(index, -1), Mesh.Parts.Count);
      return Part != null;
    }

    internal bool Ok()
    {
      return Part != null || Native.Fail("The iterator is not on a mesh part");
    }

    /// <summary>
    /// Copies the indices into the given array; an absent list leaves it as it is.
    /// </summary>
    internal bool Fill(int[] source, int[] target)
    {
      if (source != null)
        Array.Copy(source, target, Math.Min(source.Length, target.Length));
      return true;
    }
  }
}
