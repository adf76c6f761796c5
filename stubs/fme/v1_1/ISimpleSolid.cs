// Stand-in for the native engine's simple solid (a solid that is not a collection of solids).
namespace fme.v1_1
{
  internal abstract class SimpleSolidState : SolidState
  {
  }
}
