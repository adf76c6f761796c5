// Stand-in for the native engine's point.
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IPoint
  {
    private PointState S { get { return (PointState)Native.Target(data); } }

    public double getX() { return S.P[0]; }
    public double getY() { return S.P[1]; }
    public double getZ() { return S.P[2]; }
    public void setX(double x) { S.P[0] = x; }
    public void setY(double y) { S.P[1] = y; }
    public void setZ(double z)
    {
      S.P[2] = z;
      S.Dim3 = true;
    }
    public void reset(IPoint* point)
    {
      PointState p = Native.Copy(Native.State<PointState>(point));
      S.Set(p.P, p.Dim3);
      S.Measures = p.Measures;
    }
    public bool getNamedMeasureValue(string name, out double value)
    {
      List<double> values;
      value = S.Measures.TryGetValue(name, out values) ? values[0] : 0;
      return values != null || Native.Fail("Measure '" + name + "' does not exist");
    }
    public void setNamedMeasure(string name, double value) { S.Measures[name] = new List<double> { value }; }
    public bool equalCoordinates(IPoint* other, bool checkZ) { return GeometryState.Same(S.P, Native.State<PointState>(other).P, checkZ); }

    /// <summary>
    /// The stand-in's points keep no orientation, so any two have the same.
    /// </summary>
    public bool equalOrientation(IPoint* other) { return true; }
  }

  internal sealed class PointState : GeometryState
  {
    public double[] P = new double[3];

    internal override int GeometryClass { get { return 11; } }
    internal override int ClassicType { get { return 1; } }

    internal override IEnumerable<double[]> OwnCoords()
    {
      yield return P;
    }

    internal void Set(double[] p, bool dim3)
    {
      P = new[] { p[0], p[1], dim3 ? p[2] : 0 };
      Dim3 = dim3;
    }
  }
}
