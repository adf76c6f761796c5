// Stand-in for the native engine's mesh: pools of vertices, vertex normals and texture coordinates, and parts that index into them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IMesh
  {
    private MeshState S { get { return (MeshState)Native.Target(data); } }

    public bool addMeshPart(int[] vertices, int[] normals, int[] frontTexture, int[] backTexture, int frontAppearance, int backAppearance, bool hasFront, bool hasBack)
    {
      return S.AddPart(new MeshPart
      {
        Vertices = vertices, Normals = normals, FrontTexture = frontTexture, BackTexture = backTexture,
        Front = new SurfaceSide { Exists = hasFront, Appearance = frontAppearance },
        Back = new SurfaceSide { Exists = hasBack, Appearance = backAppearance }
      });
    }

    public void appendMesh(IMesh* other) { S.Append(Native.Copy(Native.State<MeshState>(other))); }
    public void appendTextureCoordinate(double u, double v, double w, double q) { S.TextureCoordinates.Add(new[] { u, v, w, q }); }
    public void appendVertex(double x, double y, double z) { S.Vertices.Add(new[] { x, y, z }); }
    public void appendVertexNormal(double x, double y, double z) { S.Normals.Add(new[] { x, y, z }); }
    public ICompositeSurface* getAsCompositeSurface() { return Native.Create<ICompositeSurface>(new CompositeSurfaceState { Parts = S.Faces().ToList<SurfaceState>() }); }
    public IMultiSurface* getAsMultiSurface() { return Native.Create<IMultiSurface>(new MultiSurfaceState { Parts = S.Faces().ToList<SurfaceState>() }); }
    public IMeshPartIterator* getPartIterator() { return Native.Create<IMeshPartIterator>(new MeshPartIteratorState { Mesh = S }); }
    public bool getTextureCoordinateAt(int index, out double[] value) { return MeshState.At(S.TextureCoordinates, index, out value); }
    public double[,] getTransformationMatrix() { return Matrices.To(S.Matrix); }
    public void setTransformationMatrix(double[,] matrix) { S.Matrix = Matrices.From(matrix); }
    public bool hasTransformationMatrix() { return S.Matrix != null; }
    public void removeTransformationMatrix() { S.Matrix = null; }
    public bool getVertexAt(int index, out double[] value) { return MeshState.At(Matrices.Applied(S.Matrix, S.Vertices), index, out value); }
    public bool getVertexNormalAt(int index, out double[] value) { return MeshState.At(Matrices.Directions(S.Matrix, S.Normals), index, out value); }
    public void getVertices(double[] x, double[] y, double[] z, bool local) { MeshState.Fill(local ? S.Vertices : Matrices.Applied(S.Matrix, S.Vertices), x, y, z, null); }
    public void getVertexNormals(double[] x, double[] y, double[] z, bool local) { MeshState.Fill(local ? S.Normals : Matrices.Directions(S.Matrix, S.Normals), x, y, z, null); }
    public void getTextureCoordinates(double[] u, double[] v, double[] w, double[] q) { MeshState.Fill(S.TextureCoordinates, u, v, w, q); }
    public int maxEdgeNumber() { return S.Parts.Select(p => p.Vertices.Length).DefaultIfEmpty().Max(); }
    public int numTextureCoordinates() { return S.TextureCoordinates.Count; }
    public int numVertexNormals() { return S.Normals.Count; }
    public int numVertices() { return S.Vertices.Count; }
    public bool removeDegenerateTriangleMeshParts() { return S.RemoveDegenerateTriangles(); }
    public void optimizeVertexPool() { S.OptimizeVertexPool(); }

    /// <summary>
    /// Components 0 to 3 are u, v, w and q; w counts once one is not 0, q once one is not 1.
    /// </summary>
    public bool hasTextureCoordinates(int component)
    {
      return S.TextureCoordinates.Any(t => component < 2 || t[component] != component - 2);
    }

    public void resolvePartDefaults()
    {
      foreach (MeshPart part in S.Parts)
      {
        Surfaces.Default(part.Front, S.Front);
        Surfaces.Default(part.Back, S.Back);
      }
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IMesh* createMesh() { return Native.Create<IMesh>(new MeshState()); }

    public IMesh* createTriangulatedMeshFromGeometry(IGeometry* geometry)
    {
      List<FaceState> triangles = Surfaces.Triangulate(Native.State<GeometryState>(geometry));
      if (triangles == null)
        return null;
      MeshState mesh = new MeshState();
      foreach (FaceState triangle in triangles)
      {
        int start = mesh.Vertices.Count;
        mesh.Vertices.AddRange(triangle.Rings[0].Take(3));
        mesh.Parts.Add(new MeshPart { Vertices = new[] { start, start + 1, start + 2 }, Front = triangle.Front, Back = triangle.Back });
      }
      return Native.Create<IMesh>(mesh);
    }

    public void calculateVertexNormals(bool repairOnlyMissing, int repairType, IGeometry* geometry)
    {
      foreach (MeshState mesh in MeshState.Meshes(Native.State<GeometryState>(geometry)))
        mesh.CalculateNormals(repairOnlyMissing);
    }

    /// <summary>
    /// A copy of the surface whose meshes have their texture coordinates moved by the transforms
    /// of the textures that their parts' appearances refer to in the library.
    /// </summary>
    public ISurface* applyTransformationToTextureCoordinates(ISurface* surface, bool applyOnlyIfShearExists)
    {
      SurfaceState copy = Native.Copy(Native.State<SurfaceState>(surface));
      foreach (MeshState mesh in MeshState.Meshes(copy))
        mesh.TransformTextures(SessionState.Current.Manager<LibraryState>(), applyOnlyIfShearExists);
      return Native.Create<ISurface>(copy);
    }
  }

  /// <summary>
  /// One part of a mesh: indices into the mesh's pools (normals and textures may be null) and its
  /// own sides.
  /// </summary>
  internal sealed class MeshPart
  {
    public int[] Vertices;
    public int[] Normals;
    public int[] FrontTexture;
    public int[] BackTexture;
    public SurfaceSide Front = new SurfaceSide();
    public SurfaceSide Back = new SurfaceSide();
  }

  internal sealed class MeshState : SimpleSurfaceState
  {
    public List<double[]> Vertices = new List<double[]>();
    public List<double[]> Normals = new List<double[]>();
    /// <summary>
    /// {u, v, w, q} each.
    /// </summary>
    public List<double[]> TextureCoordinates = new List<double[]>();
    public List<MeshPart> Parts = new List<MeshPart>();
    public double[] Matrix;

    internal override int GeometryClass { get { return 35; } }

    internal override int NumParts { get { return Parts.Count; } }

    internal override IEnumerable<double[]> OwnCoords() { return Vertices; }

    internal static IEnumerable<MeshState> Meshes(GeometryState g)
    {
      return g is MeshState ? new[] { (MeshState)g } : g.Children().SelectMany(Meshes);
    }

    internal static bool At(List<double[]> pool, int index, out double[] value)
    {
      value = index >= 0 && index < pool.Count ? (double[])pool[index].Clone() : null;
      return value != null || Native.Fail("There is no entry at index " + index);
    }

    /// <summary>
    /// Fills the given arrays (any may be null) with the pool's components.
    /// </summary>
    internal static void Fill(List<double[]> pool, params double[][] arrays)
    {
      for (int c = 0; c < arrays.Length; c++)
        for (int i = 0; arrays[c] != null && i < Math.Min(pool.Count, arrays[c].Length); i++)
          arrays[c][i] = pool[i][c];
    }

    internal bool AddPart(MeshPart part)
    {
      if (part.Vertices.Any(i => i < 0 || i >= Vertices.Count))
        return Native.Fail("A vertex index of the mesh part is out of range");
      Parts.Add(part);
      return true;
    }

    /// <summary>
    /// Takes the other mesh's pools and parts, its indices moved past this mesh's.
    /// </summary>
    internal void Append(MeshState other)
    {
      Func<int[], int, int[]> moved = (indices, by) => indices == null ? null : indices.Select(i => i + by).ToArray();
      foreach (MeshPart part in other.Parts)
      {
        part.Vertices = moved(part.Vertices, Vertices.Count);
        part.Normals = moved(part.Normals, Normals.Count);
        part.FrontTexture = moved(part.FrontTexture, TextureCoordinates.Count);
        part.BackTexture = moved(part.BackTexture, TextureCoordinates.Count);
      }
      Vertices.AddRange(Matrices.Applied(other.Matrix, other.Vertices));
      Normals.AddRange(other.Matrix == null ? other.Normals : Matrices.Directions(other.Matrix, other.Normals));
      TextureCoordinates.AddRange(other.TextureCoordinates);
      Parts.AddRange(other.Parts);
    }

    private List<double[]> Ring(MeshPart part)
    {
      return Surfaces.Ring(Matrices.Applied(Matrix, part.Vertices.Select(i => Vertices[i])), 1);
    }

    internal bool RemoveDegenerateTriangles()
    {
      return Parts.RemoveAll(p => p.Vertices.Length == 3 && Surfaces.Length(Surfaces.Newell(Ring(p))) == 0) > 0;
    }

    internal override IEnumerable<FaceState> Faces()
    {
      return Parts.Select(p => FaceState.Of(new[] { Ring(p) }, p.Front, p.Back));
    }

    internal override void Reverse()
    {
      foreach (MeshPart part in Parts)
        foreach (int[] indices in new[] { part.Vertices, part.Normals, part.FrontTexture, part.BackTexture }.Where(a => a != null))
          Array.Reverse(indices);
    }

    internal override void SwapSides()
    {
      base.SwapSides();
      foreach (MeshPart part in Parts)
      {
        SurfaceSide front = part.Front;
        part.Front = part.Back;
        part.Back = front;
      }
    }

    internal override void DeleteSide(bool front)
    {
      base.DeleteSide(front);
      Parts.ForEach(p => (front ? p.Front : p.Back).Exists = false);
      Parts.ForEach(p => (front ? p.Front : p.Back).Appearance = 0);
    }

    internal override bool Orient(bool apply)
    {
      return Surfaces.Orient(Parts.Count, i => new[] { Ring(Parts[i]) }, i => Array.Reverse(Parts[i].Vertices), apply);
    }

    internal override void Transform(double[] m)
    {
      if (Matrix != null)
      {
        Matrix = Compose(m, Matrix);
        return;
      }
      base.Transform(m);
      Normals = Matrices.Directions(m, Normals);
    }

    /// <summary>
    /// Divides u, v and w by a q other than 0 or 1, which becomes 1; true when any did.
    /// </summary>
    internal override bool ApplyAndClearQ()
    {
      bool applied = false;
      foreach (double[] t in TextureCoordinates.Where(t => t[3] != 0 && t[3] != 1))
      {
        for (int i = 0; i < 3; i++)
          t[i] /= t[3];
        t[3] = 1;
        applied = true;
      }
      return applied;
    }

    /// <summary>
    /// Each vertex gets the average of the normals of the parts that use it (parts that have
    /// normals keep them when only missing ones are repaired).
    /// </summary>
    internal void CalculateNormals(bool onlyMissing)
    {
      if (!onlyMissing)
        Normals.Clear();
      double[][] sums = Vertices.Select(v => new double[3]).ToArray();
      foreach (MeshPart part in Parts)
      {
        double[] n = Surfaces.Unit(Surfaces.Newell(part.Vertices.Select(i => Vertices[i]).ToList()));
        foreach (int i in part.Vertices)
          for (int c = 0; c < 3; c++)
            sums[i][c] += n[c];
      }
      int start = Normals.Count;
      Normals.AddRange(sums.Select(Surfaces.Unit));
      foreach (MeshPart part in Parts.Where(p => !onlyMissing || p.Normals == null))
        part.Normals = part.Vertices.Select(i => i + start).ToArray();
    }

    /// <summary>
    /// Merges vertices at the same place and drops the ones no part uses.
    /// </summary>
    internal void OptimizeVertexPool()
    {
      Dictionary<string, int> places = new Dictionary<string, int>();
      List<double[]> kept = new List<double[]>();
      foreach (MeshPart part in Parts)
        for (int k = 0; k < part.Vertices.Length; k++)
        {
          double[] v = Vertices[part.Vertices[k]];
          string place = string.Join(",", v);
          if (!places.ContainsKey(place))
          {
            places[place] = kept.Count;
            kept.Add(v);
          }
          part.Vertices[k] = places[place];
        }
      Vertices = kept;
    }

    internal void TransformTextures(LibraryState library, bool onlyIfShear)
    {
      HashSet<int> done = new HashSet<int>();
      foreach (MeshPart part in Parts)
        foreach (Tuple<int[], SurfaceSide> side in new[] { Tuple.Create(part.FrontTexture, part.Front), Tuple.Create(part.BackTexture, part.Back) })
        {
          TextureState texture = library.TextureOf(side.Item2.Appearance);
          if (side.Item1 == null || texture == null || (onlyIfShear && texture.Shear.All(s => s == 0)))
            continue;
          double[] m = texture.Transform();
          foreach (double[] t in side.Item1.Where(done.Add).Select(i => TextureCoordinates[i]))
          {
            double u = t[0], v = t[1];
            t[0] = m[0] * u + m[1] * v + m[2];
            t[1] = m[3] * u + m[4] * v + m[5];
          }
        }
    }
  }
}
