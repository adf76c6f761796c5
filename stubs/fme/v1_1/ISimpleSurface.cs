// Stand-in for the native engine's simple surface (a surface that is not made of other surfaces).
namespace fme.v1_1
{
  internal abstract class SimpleSurfaceState : SurfaceState
  {
  }
}
