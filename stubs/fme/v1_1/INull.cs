// Stand-in for the native engine's null geometry: it keeps only what every geometry keeps.

namespace fme.v1_1
{
  internal unsafe partial struct IGeometryTools
  {
    public INull* createNull() { return Native.Create<INull>(new NullState()); }
  }

  internal sealed class NullState : GeometryState
  {
    internal override int GeometryClass { get { return 0; } }
  }
}
