/*
 * Wraps a native point. X, Y and Z each read or write one native coordinate directly, and XY and
 * XYZ are built from those single-coordinate calls. Measures are read and written by name, with
 * the default measure going through the same native calls. Transforms go through the base class's
 * native pointer. DestroyNative frees the native point only when this wrapper owns it, and always
 * unregisters it from the session's geometry tools.
 */
namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOPoint : FMEOGeometryBase
  {
  internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
    get
      {
      return (fme.v1_1.IGeometry*)fmePoint_;
      }
    }

  internal override FMEOSession DotNetSession
    {
    get
      {
      return dotNetSession_;
      }
    }

  public double X
    {
    get
      {
      return fmePoint_->getX();
      }
    set
      {
      fmePoint_->setX(value);
      }
    }

  public double Y
    {
    get
      {
      return fmePoint_->getY();
      }
    set
      {
      fmePoint_->setY(value);
      }
    }

  public double Z
    {
    get
      {
      return fmePoint_->getZ();
      }
    set
      {
      fmePoint_->setZ(value);
      }
    }

  public FMEOCoord2D XY
    {
    get
      {
      // Each coordinate is a separate native read.
      return new FMEOCoord2D(X, Y);
      }
    set
      {
      // Writes X then Y and leaves Z as it was.
      X = value.X;
      Y = value.Y;
      }
    }

  public FMEOCoord3D XYZ
    {
    get
      {
      return new FMEOCoord3D(X, Y, Z);
      }
    set
      {
      // Makes three separate native writes, in X, Y, Z order.
      X = value.X;
      Y = value.Y;
      Z = value.Z;
      }
    }

  public void Reset(IFMEOPoint point)
    {
    fmePoint_->reset(NativePoint(point, "Reset"));
    }

  public double GetNamedMeasureValue(string measureName)
    {
    double value;
    // A failed native read throws the session's error instead of returning an unset value.
    Check(fmePoint_->getNamedMeasureValue(measureName, out value));
    return value;
    }

  public double GetDefaultMeasureValue()
    {
    return GetNamedMeasureValue("");
    }

  public void SetNamedMeasure(string measureName, double measureValue)
    {
    fmePoint_->setNamedMeasure(measureName, measureValue);
    }

  public void SetDefaultMeasure(double measureValue)
    {
    fmePoint_->setNamedMeasure("", measureValue);
    }

  public void Scale(double xScale, double yScale, double zScale)
    {
    NativeFMEGeometry->scale(xScale, yScale, zScale);
    }

  public void Rotate2D(IFMEOPoint center, double angle)
    {
    NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

  public void Offset(IFMEOPoint offsetPoint)
    {
    NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

  public bool EqualCoordinates(IFMEOPoint otherPoint, bool checkZCoord)
    {
    return fmePoint_->equalCoordinates(NativePoint(otherPoint, "EqualCoordinates"), checkZCoord);
    }

  public void RemoveNamedMeasure(string measureName)
    {
    NativeFMEGeometry->removeMeasure(measureName);
    }

  public bool EqualOrientation(IFMEOPoint point)
    {
    return fmePoint_->equalOrientation(NativePoint(point, "EqualOrientation"));
    }

  private void DestroyNative()
    {
    // A borrowed point is left to its owner; the wrapper is still unregistered and its pointer
    // cleared.
    if (ownsNative_)
      {
      Native.Destroy(fmePoint_);
      }
    ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemovePointReference(this);
    fmePoint_ = null;
    }
  }
}
