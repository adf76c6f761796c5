// Stand-in for the native engine's clothoid.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IClothoid
  {
    /// <summary>
    /// The geometry class number of a clothoid, which FMEOGeometryClass has no value for.
    /// </summary>
    internal const int ClothoidGeometryClass = 42;
  }
}
