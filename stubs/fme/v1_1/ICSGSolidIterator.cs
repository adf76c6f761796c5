// Stand-in for the native engine's CSG solid iterator: it walks the tree in preorder, each CSG node (a branch) before its operands.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ICSGSolidIterator
  {
    private CSGWalkState S { get { return (CSGWalkState)Native.Target(data); } }

    public bool next()
    {
      S.Index = Math.Min(S.Index + 1, S.Nodes.Count);
      return S.Index < S.Nodes.Count;
    }
    public void reset() { S.Index = -1; }
    public int getOperator() { return S.Kind(0) ? ((CSGSolidState)S.Node().Item1).Operator : 3; }
    public bool isBranch() { return S.Kind(0); }
    public bool isLeftLeaf() { return S.Kind(1); }
    public bool isRightLeaf() { return S.Kind(2); }
    public ISolid* getPartAtInLocalCoordinates() { return Native.Create<ISolid>(S.Node() == null ? null : S.Node().Item1); }

    /// <summary>
    /// A copy of the part with the matrices of the CSG nodes above it applied.
    /// </summary>
    public ISolid* getPart()
    {
      if (S.Node() == null)
        return null;
      SolidState part = Native.Copy(S.Node().Item1);
      if (S.Node().Item3 != null)
        part.Transform(S.Node().Item3);
      return Native.Create<ISolid>(part);
    }
  }

  /// <summary>
  /// The nodes in preorder: the solid, its kind (0 branch, 1 left leaf, 2 right leaf) and the
  /// matrix of the nodes above it (null for none).
  /// </summary>
  internal sealed class CSGWalkState : NativeState
  {
    internal List<Tuple<SolidState, int, double[]>> Nodes = new List<Tuple<SolidState, int, double[]>>();
    internal int Index = -1;

    internal CSGWalkState(CSGSolidState root)
    {
      Visit(root, 0, null);
    }

    private void Visit(SolidState node, int kind, double[] above)
    {
      CSGSolidState csg = node as CSGSolidState;
      Nodes.Add(Tuple.Create(node, csg == null ? kind : 0, above));
      if (csg == null)
        return;
      double[] inner = csg.Matrix == null ? above : above == null ? csg.Matrix : GeometryState.Compose(above, csg.Matrix);
      foreach (Tuple<SolidState, int> operand in new[] { Tuple.Create(csg.Left, 1), Tuple.Create(csg.Right, 2) }.Where(o => o.Item1 != null))
        Visit(operand.Item1, operand.Item2, inner);
    }

    internal Tuple<SolidState, int, double[]> Node()
    {
      if (Index >= 0 && Index < Nodes.Count)
        return Nodes[Index];
      Native.Fail("The iterator is not on a part");
      return null;
    }

    internal bool Kind(int kind) { return Index >= 0 && Index < Nodes.Count && Nodes[Index].Item2 == kind; }
  }
}
