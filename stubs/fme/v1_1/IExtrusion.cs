// Stand-in for the native engine's extrusion: a face and the vector it is pushed along.
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IExtrusion
  {
    private ExtrusionState S { get { return (ExtrusionState)Native.Target(data); } }

    public IBRepSolid* asBRepSolidCopy() { return Native.Create<IBRepSolid>(S.AsBRep()); }
    public void setBase(IFace* face) { S.Base = Native.State<FaceState>(face); }
    public IFace* getBase() { return Native.Create<IFace>(S.Base); }
    public IFace* getBaseCopy() { return Native.Create<IFace>(Native.Copy(S.Base)); }
    public IFace* getEndCapCopy() { return Native.Create<IFace>(S.Faces().ElementAt(1)); }
    public double[] getVector() { return (double[])S.Vector.Clone(); }
    public void setVector(double x, double y, double z) { S.Vector = new[] { x, y, z }; }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IExtrusion* createExtrusion(IFace* face, double[] vector)
    {
      return Native.Create<IExtrusion>(new ExtrusionState { Base = Native.State<FaceState>(face), Vector = (double[])vector.Clone() });
    }
  }

  internal sealed class ExtrusionState : SimpleSolidState
  {
    public FaceState Base = new FaceState();
    public double[] Vector = new double[3];

    internal override int GeometryClass { get { return 26; } }

    internal override IEnumerable<FaceState> Faces() { return Prism(Base.World(), Vector); }

    internal override void Reverse() { Base.Reverse(); }

    internal override void SetDimension(bool dim3, double z)
    {
      base.SetDimension(dim3, z);
      Base.SetDimension(dim3, z);
    }

    internal override void Transform(double[] m)
    {
      Base.Transform(m);
      double[] linear = (double[])m.Clone();
      linear[3] = linear[7] = linear[11] = 0;
      Apply(linear, Vector);
    }
  }
}
