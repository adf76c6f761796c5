/*
 * Supplies the operations shared by surface geometries by casting the base class's native geometry
 * pointer to ISurface and forwarding each call. Every face iterator handed out is recorded in a
 * Hashtable that the subclass supplies. Native calls that report a status separately pass it to
 * the inherited Check. For those calls the actual result comes back through an out parameter.
 * IsInPlane and CalculateD reject a null normal vector with an FMEOException before any native
 * call is made.
 */
using System.Collections;

namespace Safe.FMEObjects
{
  /// <summary>
  /// Subclasses must provide FaceIterators; FaceIterator writes into it on every read.
  /// </summary>
  internal abstract unsafe class FMEOSurfaceBase : FMEOGeometryBase
  {
    /// <summary>
    /// The subclass's table of the face iterators it handed out.
    /// </summary>
    internal abstract Hashtable FaceIterators
    {
      get;
    }

    /// <summary>
    /// This cast is unchecked and assumes the wrapped native geometry is a surface.
    /// </summary>
    private fme.v1_1.ISurface* NativeSurface
    {
      get { return (fme.v1_1.ISurface*)NativeFMEGeometry; }
    }

    public IFMEOMultiCurve AsWireframe
    {
      get { return new FMEOMultiCurve(DotNetSession, NativeSurface->asWireframe(), true); }
    }

    public IFMEOFaceIterator FaceIterator
    {
      get
      {
        // The cast of this to IFMEOSurface throws InvalidCastException if a subclass does not
        // implement that interface.
        FMEOFaceIterator iterator = new FMEOFaceIterator(DotNetSession, (IFMEOSurface)this,
                                                         NativeSurface->faceIterator());
        // Each read creates a new iterator and records it in the subclass's table before returning
        // it, with the iterator as both key and value.
        FaceIterators.Add(iterator, iterator);
        return iterator;
      }
    }

    public bool IsPlanar(double tolerance)
    {
      return NativeSurface->isPlanar(tolerance);
    }

    public void Offset(IFMEOPoint offsetPoint)
    {
      NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

    public void Reverse()
    {
      NativeSurface->reverse();
    }

    public void Rotate2D(IFMEOPoint center, double angle)
    {
      NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

    public void Scale(double xScale, double yScale, double zScale)
    {
      NativeFMEGeometry->scale(xScale, yScale, zScale);
    }

    public bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD)
    {
      // A null normal is rejected here, before FMEOGeometryTools.Vector or native code sees it.
      if (normalVector == null)
        throw new FMEOException(0, "IsInPlane()");
      return NativeSurface->isInPlane(tolerance, FMEOGeometryTools.Vector(normalVector), valD);
    }

    public double CalculateD(double tolerance, FMEOCoord3D normalVector)
    {
      double d;
      if (normalVector == null)
        throw new FMEOException(0, "CalculateD()");
      // The out value d is returned only if Check returns normally after the native call.
      Check(NativeSurface->calculateD(tolerance, FMEOGeometryTools.Vector(normalVector), out d));
      return d;
    }

    public void DeleteSide(bool front)
    {
      Check(NativeSurface->deleteSide(front));
    }

    public bool HasAppearanceReference(bool front)
    {
      return NativeSurface->hasAppearanceReference(front);
    }

    public int GetAppearanceReference(bool front)
    {
      int reference;
      // As in CalculateD, the reference comes back through the out parameter and is returned only
      // after Check accepts the native status.
      Check(NativeSurface->getAppearanceReference(front, out reference));
      return reference;
    }

    public void SetAppearanceReference(int appearanceRef, bool front)
    {
      NativeSurface->setAppearanceReference(appearanceRef, front);
    }

    public bool SideExists(bool front)
    {
      return NativeSurface->sideExists(front);
    }

    public void Reorient()
    {
      NativeSurface->reorient();
    }

    public bool ApplyAndClearQ()
    {
      return NativeSurface->applyAndClearQ();
    }

    public void Orient()
    {
      NativeSurface->orient();
    }

    public bool IsOriented()
    {
      return NativeSurface->isOriented();
    }

    public uint NumParts()
    {
      return NativeSurface->numParts();
    }
  }
}
