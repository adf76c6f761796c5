// Stand-in for the native engine's donut (an area with holes).
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IDonut
  {
    private DonutState S { get { return (DonutState)Native.Target(data); } }

    public ICurve* getOuterBoundaryAsCurve() { return Native.Create<ICurve>(S.Outer.BoundaryCurve()); }
    public ISimpleArea* getOuterBoundaryAsSimpleArea() { return Native.Create<ISimpleArea>(S.Outer); }
    public void setOuterBoundaryAsSimpleArea(ISimpleArea* outer) { S.Outer = Native.State<SimpleAreaState>(outer); }
    public int noOfInnerBoundaries() { return S.Inners.Count; }
    public void addInnerBoundaryAsSimpleArea(ISimpleArea* inner) { S.Inners.Add(Native.State<SimpleAreaState>(inner)); }
    public ISimpleArea* getInnerBoundaryAsSimpleAreaAt(uint index) { return (ISimpleArea*)Parts.At(S.Inners, index); }
    public ISimpleArea* removeLastInnerBoundaryAsSimpleArea() { return (ISimpleArea*)Parts.RemoveLast(S.Inners); }
    public ISimpleAreaIterator* getIterator() { return Native.Create<ISimpleAreaIterator>(new GeometryIteratorState(S.Inners)); }

    public bool setOuterBoundaryAsCurve(ICurve* outer)
    {
      PolygonState made = PolygonState.Of(Native.State<CurveState>(outer));
      if (made != null)
        S.Outer = made;
      return made != null;
    }

    public bool addInnerBoundaryAsCurve(ICurve* inner)
    {
      PolygonState made = PolygonState.Of(Native.State<CurveState>(inner));
      if (made != null)
        S.Inners.Add(made);
      return made != null;
    }

    public ICurve* getInnerBoundaryAsCurveAt(uint index)
    {
      SimpleAreaState inner = Native.State<SimpleAreaState>(Parts.At(S.Inners, index));
      return inner == null ? null : Native.Create<ICurve>(inner.BoundaryCurve());
    }

    public ICurve* removeLastInnerBoundaryAsCurve()
    {
      SimpleAreaState inner = Native.State<SimpleAreaState>(Parts.RemoveLast(S.Inners));
      return inner == null ? null : Native.Create<ICurve>(inner.BoundaryCurve());
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IDonut* createDonutByCurve(ICurve* outer)
    {
      PolygonState made = PolygonState.Of(Native.State<CurveState>(outer));
      return made == null ? null : Native.Create<IDonut>(new DonutState { Outer = made });
    }

    public IDonut* createDonutBySimpleArea(ISimpleArea* outer)
    {
      return Native.Create<IDonut>(new DonutState { Outer = Native.State<SimpleAreaState>(outer) });
    }

    /// <summary>
    /// Nests each part inside the smallest part that holds it (and none of its holes): the
    /// largest areas come first, so an island inside a hole starts a donut of its own.
    /// </summary>
    public void makeDonuts(IMultiArea* multiArea)
    {
      MultiAreaState multi = Native.State<MultiAreaState>(multiArea);
      List<DonutState> made = new List<DonutState>();
      foreach (AreaState part in multi.Parts.OrderByDescending(p => p.Area()))
      {
        DonutState host = made.LastOrDefault(d => part is SimpleAreaState && Holds(d.Outer, part) && !d.Inners.Any(h => Holds(h, part)));
        if (host != null)
          host.Inners.Add((SimpleAreaState)part);
        else
          made.Add(part as DonutState ?? new DonutState { Outer = (SimpleAreaState)part });
      }
      multi.Parts = made.Select(d => d.Inners.Count == 0 && d.Outer != null ? (AreaState)d.Outer : d).ToList();
    }

    private static bool Holds(SimpleAreaState outer, AreaState part)
    {
      List<double[]> ring = outer.Ring();
      return part.Outline().All(p => AreaState.Inside(p, ring));
    }
  }

  internal sealed class DonutState : AreaState
  {
    public SimpleAreaState Outer;
    public List<SimpleAreaState> Inners = new List<SimpleAreaState>();

    internal override int GeometryClass { get { return 3; } }
    internal override int ClassicType { get { return 8; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return (Outer == null ? Enumerable.Empty<GeometryState>() : new GeometryState[] { Outer }).Concat(Inners);
    }

    internal override double Area()
    {
      return (Outer == null ? 0 : Outer.Area()) - Inners.Sum(i => i.Area());
    }

    internal override IEnumerable<SimpleAreaState> Boundaries()
    {
      return Children().Cast<SimpleAreaState>();
    }
  }
}
