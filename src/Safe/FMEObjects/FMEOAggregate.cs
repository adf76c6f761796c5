/*
 * Wraps a native aggregate geometry, a collection of parts, behind the managed geometry
 * interfaces. Each member forwards to the native pointer held in fmeAggregate_, and the transforms
 * go through the generic geometry view of that pointer. Parts passed in are handed to the native
 * aggregate, and their wrappers give up ownership. Parts read back come wrapped with or without
 * ownership, depending on whether they stay in the aggregate or come out of it. DestroyNative
 * frees the native object only when this wrapper owns it, and in every case unregisters the
 * wrapper from the session's geometry tools.
 */
namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOAggregate : FMEOGeometryBase
  {
  /// <summary>
  /// Exposes the aggregate as the generic native geometry, so that the base class and the transform
  /// methods below can use it.
  /// </summary>
  internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
    get
      {
      return (fme.v1_1.IGeometry*)fmeAggregate_;
      }
    }

  internal override FMEOSession DotNetSession
    {
    get
      {
      return dotNetSession_;
      }
    }

  public int NoOfParts
    {
    get
      {
      return fmeAggregate_->noOfParts();
      }
    }

  public bool IsAMulti
    {
    get
      {
      return fmeAggregate_->isAMulti();
      }
    }

  public bool IsSimpleAggregate
    {
    get
      {
      return fmeAggregate_->isSimpleAggregate();
      }
    }

  public void AppendPart(IFMEOGeometry geometry)
    {
    Check(fmeAggregate_->appendPart(NativeGeometry(geometry, "AppendPart")));
    // Once appended, the part belongs to the aggregate, so the caller's wrapper is marked as not
    // owning it and disposing that wrapper later does not free a part the aggregate now holds.
    // This must stay after the native append.
    FMEOGeometryTools.ChangeGeometryOwnership(geometry, false);
    }

  public void AppendPartInLocalCoordinates(IFMEOGeometry geometry)
    {
    Check(fmeAggregate_->appendPartInLocalCoordinates(NativeGeometry(geometry, "AppendPartInLocalCoordinates")));
    FMEOGeometryTools.ChangeGeometryOwnership(geometry, false);
    }

  public IFMEOGeometry GetPartAt(uint index)
    {
    // The part stays inside the aggregate, so its wrapper is created without ownership. The
    // local-coordinates form and RemoveLastPart return owning wrappers instead.
    return FMEOGeometryTools.Wrap(dotNetSession_, fmeAggregate_->getPartAt(index), false);
    }

  public IFMEOGeometry GetPartAtInLocalCoordinates(uint index)
    {
    return FMEOGeometryTools.Wrap(dotNetSession_, fmeAggregate_->getPartAtInLocalCoordinates(index), true);
    }

  public IFMEOGeometry RemoveLastPart()
    {
    // The removed part no longer belongs to the aggregate, so the returned wrapper owns it and
    // frees it.
    return FMEOGeometryTools.Wrap(dotNetSession_, fmeAggregate_->removeLastPart(), true);
    }

  public void ResolvePartDefaults()
    {
    fmeAggregate_->resolvePartDefaults();
    }

  public void Offset(IFMEOPoint offsetPoint)
    {
    NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

  public void Rotate2D(IFMEOPoint center, double angle)
    {
    NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

  public void Scale(double xScale, double yScale, double zScale)
    {
    NativeFMEGeometry->scale(xScale, yScale, zScale);
    }

  public IFMEOGeometryIterator GetIterator()
    {
    // Each call makes a new iterator that is tied to this aggregate and recorded in iterators_,
    // keyed by itself.
    FMEOGeometryIterator iterator = new FMEOGeometryIterator(dotNetSession_, this, fmeAggregate_->getIterator());
    iterators_.Add(iterator, iterator);
    return iterator;
    }

  public bool GetMultipleGeometryFlag()
    {
    return fmeAggregate_->getMultipleGeometryFlag();
    }

  public void SetMultipleGeometryFlag(bool isMultipleGeometry)
    {
    fmeAggregate_->setMultipleGeometryFlag(isMultipleGeometry);
    }

  public bool HasGeometryInstance(bool recursive)
    {
    return fmeAggregate_->hasGeometryInstance(recursive);
    }

  public void SetGeometryDefinitionReference(int gdReference)
    {
    fmeAggregate_->setGeometryDefinitionReference(gdReference);
    }

  public int GetGeometryDefinitionReference()
    {
    return fmeAggregate_->getGeometryDefinitionReference();
    }

  public void SetGeometryInstanceLocalOrigin(double x, double y, double z)
    {
    fmeAggregate_->setGeometryInstanceLocalOrigin(x, y, z);
    }

  public FMEOCoord3D GetGeometryInstanceLocalOrigin()
    {
    // The native call yields an array whose first three entries are read as x, y and z.
    double[] origin = fmeAggregate_->getGeometryInstanceLocalOrigin();
    return new FMEOCoord3D(origin[0], origin[1], origin[2]);
    }

  public double[,] GetGeometryInstanceMatrix()
    {
    return fmeAggregate_->getGeometryInstanceMatrix();
    }

  public void SetGeometryInstanceMatrix(double[, ] matrix)
    {
    Check(fmeAggregate_->setGeometryInstanceMatrix(matrix));
    }

  public void SetAppearanceReference(uint appearanceRef, bool front)
    {
    fmeAggregate_->setAppearanceReference(appearanceRef, front);
    }

  public uint GetAppearanceReference(bool front)
    {
    return fmeAggregate_->getAppearanceReference(front);
    }

  public double[,] TransformationMatrix
    {
    get
      {
      return fmeAggregate_->getTransformationMatrix();
      }
    set
      {
      Check(fmeAggregate_->setTransformationMatrix(value));
      }
    }

  public bool HasTransformationMatrix()
    {
    return fmeAggregate_->hasTransformationMatrix();
    }

  public void RemoveTransformationMatrix()
    {
    fmeAggregate_->removeTransformationMatrix();
    }

  private void DestroyNative()
    {
    // Wrappers of borrowed parts skip the native destroy but still unregister. The pointer is
    // cleared last so that it is not used again after release.
    if (ownsNative_)
      {
      Native.Destroy(fmeAggregate_);
      }
    ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveAggregateReference(this);
    fmeAggregate_ = null;
    }
  }
}
