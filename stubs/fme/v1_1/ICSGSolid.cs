// Stand-in for the native engine's CSG solid: a tree of operands joined by boolean operators. It keeps the tree; it does not compute the result.
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ICSGSolid
  {
    private CSGSolidState S { get { return (CSGSolidState)Native.Target(data); } }

    public bool addOperatorAndSolid(int op, ISolid* solid) { return S.Add(op, Native.State<SolidState>(solid)); }
    public IMultiSolid* getPrimitives() { return Native.Create<IMultiSolid>(new MultiSolidState { Parts = S.Primitives().Select(Native.Copy).ToList() }); }
    public double[,] getTransformationMatrix() { return Matrices.To(S.Matrix); }
    public void setTransformationMatrix(double[,] matrix) { S.Matrix = Matrices.From(matrix); }
    public bool hasTransformationMatrix() { return S.Matrix != null; }
    public void removeTransformationMatrix() { S.Matrix = null; }
    public void resolvePartDefaults() { SolidState.ResolveSides(S.Front, S.Back, S.Children()); }
    public ICSGSolidIterator* getPreorderIterator() { return Native.Create<ICSGSolidIterator>(new CSGWalkState(S)); }

    public IGeometry* evaluateCSG()
    {
      Native.Fail("The stand-in keeps the CSG tree; it does not compute its result");
      return null;
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public ICSGSolid* createCSGSolid(ISolid* left, int op, ISolid* right)
    {
      return Native.Create<ICSGSolid>(new CSGSolidState { Left = Native.State<SolidState>(left), Operator = op, Right = Native.State<SolidState>(right) });
    }
  }

  internal sealed class CSGSolidState : SimpleSolidState
  {
    public SolidState Left;
    /// <summary>
    /// The FMEOCSGBooleanOperator number; 3 (none) while there is no right operand.
    /// </summary>
    public int Operator = 3;
    public SolidState Right;
    public double[] Matrix;

    internal override int GeometryClass { get { return 34; } }

    internal override IEnumerable<GeometryState> Children() { return new[] { Left, Right }.Where(s => s != null); }

    internal override IEnumerable<FaceState> Faces()
    {
      return Solids().SelectMany(s => s.Faces()).Select(f => FaceState.Of(f.World().Select(r => Matrices.Applied(Matrix, r)), f.Front, f.Back));
    }

    internal override IEnumerable<List<double[]>> Wires() { return base.Wires().Select(r => Matrices.Applied(Matrix, r)); }

    internal override IEnumerable<double[]> Outline() { return Matrices.Applied(Matrix, base.Outline()); }

    internal override void Reverse() { Solids().ToList().ForEach(s => s.Reverse()); }

    internal override void Transform(double[] m)
    {
      if (Matrix != null)
        Matrix = Compose(m, Matrix);
      else
        base.Transform(m);
    }

    /// <summary>
    /// The operands that are not CSG solids themselves, left to right.
    /// </summary>
    internal IEnumerable<SolidState> Primitives()
    {
      return Solids().SelectMany(s => s is CSGSolidState ? ((CSGSolidState)s).Primitives() : new[] { s });
    }

    /// <summary>
    /// Joins another operand: the tree so far becomes the left operand once both are taken.
    /// </summary>
    internal bool Add(int op, SolidState solid)
    {
      if (solid == null)
        return Native.Fail("The CSG operand is not a solid");
      if (Right != null)
        Left = new CSGSolidState { Left = Left, Operator = Operator, Right = Right };
      Operator = op;
      Right = solid;
      return true;
    }
  }
}
