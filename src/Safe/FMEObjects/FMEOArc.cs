/*
 * Wraps a native arc and lets callers read or set it in several forms: centre with radii and
 * angles, three points, or start and end points with a bulge. The same native pointer is viewed as
 * a geometry, as a curve through FMEOCurveBase, and as a segment for measure values. Read methods
 * fill caller-supplied point wrappers and raw double pointers instead of returning values. The
 * composite read forms are assembled from the simpler calls.
 */
namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOArc : FMEOCurveBase
  {
  internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
    get
      {
      return (fme.v1_1.IGeometry*)fmeArc_;
      }
    }

  internal override FMEOSession DotNetSession
    {
    get
      {
      return dotNetSession_;
      }
    }

  /// <summary>
  /// Measure values are handled through the segment view of the arc, so the measure calls cast the
  /// same pointer to a segment.
  /// </summary>
  private fme.v1_1.ISegment* NativeSegment
    {
    get
      {
      return (fme.v1_1.ISegment*)fmeArc_;
      }
    }

  public unsafe void GetPropertiesAsCentered(IFMEOPoint centerPoint, double* rotation, double* primaryRadius,
                                             double* secondaryRadius, double* startAngle, double* sweepAngle)
    {
    // Results are written through the caller's pointers, which must point to valid storage for all
    // five values. The centre is written into the native object of the supplied point.
    fmeArc_->getPropertiesAsCentered(NativePoint(centerPoint, "GetPropertiesAsCentered"), out *rotation,
                                     out *primaryRadius, out *secondaryRadius, out *startAngle, out *sweepAngle);
    }

  public unsafe void GetPropertiesAsCenteredWithEnds(IFMEOPoint centerPoint, double* rotation, double* primaryRadius,
                                                     double* secondaryRadius, double* startAngle, double* sweepAngle,
                                                     IFMEOPoint startPoint, IFMEOPoint endPoint)
    {
    // Combines the centred read with the curve base's start and end point reads, filling the
    // outputs in that order.
    GetPropertiesAsCentered(centerPoint, rotation, primaryRadius, secondaryRadius, startAngle, sweepAngle);
    GetStartPoint(startPoint);
    GetEndPoint(endPoint);
    }

  public void GetPropertiesAs3Points(IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint)
    {
    GetStartPoint(startPoint);
    // The curve base offers no mid point, so it is read straight from the native arc, between the
    // two endpoint reads.
    fmeArc_->getMidPoint(NativePoint(midPoint, "GetPropertiesAs3Points"));
    GetEndPoint(endPoint);
    }

  public unsafe void GetPropertiesAsBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, double* bulge)
    {
    *bulge = Bulge;
    // The bulge comes from the Bulge property, whose native status is checked, and is written
    // before the endpoints.
    GetStartPoint(startPoint);
    GetEndPoint(endPoint);
    }

  public unsafe void GetNamedMeasureValues(string measureName, double* startPointValue, double* endPointValue)
    {
    double mid;
    // The segment always returns start, middle and end values. The middle value goes into a local
    // and is dropped, because this form reports only the endpoints.
    Check(NativeSegment->getNamedMeasureValues(measureName, out *startPointValue, out mid, out *endPointValue));
    }

  public void SetNamedMeasure(string measureName, double startPointValue, double endPointValue)
    {
    NativeSegment->setNamedMeasure(measureName, startPointValue, endPointValue);
    }

  public unsafe void GetNamedMeasureValuesAs3Points(string measureName, double* startPointValue, double* midPointValue,
                                                    double* endPointValue)
    {
    Check(NativeSegment->getNamedMeasureValues(measureName, out *startPointValue, out *midPointValue,
                                               out *endPointValue));
    }

  public void SetNamedMeasureAs3Points(string measureName, double startPointValue, double midPointValue,
                                       double endPointValue)
    {
    NativeSegment->setNamedMeasureAs3Points(measureName, startPointValue, midPointValue, endPointValue);
    }

  public unsafe void GetDefaultMeasureValues(double* startPointValue, double* endPointValue)
    {
    GetNamedMeasureValues("", startPointValue, endPointValue);
    }

  public void SetDefaultMeasure(double startPointValue, double endPointValue)
    {
    SetNamedMeasure("", startPointValue, endPointValue);
    }

  public unsafe void GetDefaultMeasureValuesAs3Points(double* startPointValue, double* midPointValue,
                                                      double* endPointValue)
    {
    GetNamedMeasureValuesAs3Points("", startPointValue, midPointValue, endPointValue);
    }

  public void SetDefaultMeasureAs3Points(double startPointValue, double midPointValue, double endPointValue)
    {
    SetNamedMeasureAs3Points("", startPointValue, midPointValue, endPointValue);
    }

  public IFMEOPath BisectArc()
    {
    // The bisected result is a new path owned by the returned wrapper.
    return new FMEOPath(dotNetSession_, fmeArc_->bisectArc(), true);
    }

  public bool IsCW()
    {
    return fmeArc_->isCW();
    }

  public bool IsCircular()
    {
    return fmeArc_->isCircular();
    }

  public bool HasExplicitEndpoints()
    {
    return fmeArc_->hasExplicitEndpoints();
    }

  public double Bulge
    {
    get
      {
      double bulge;
      Check(fmeArc_->getBulge(out bulge));
      return bulge;
      }
    }

  public FMEOArcType OptimalArcTypeRetrieval
    {
    get
      {
      return (FMEOArcType)fmeArc_->getOptimalArcTypeRetrieval();
      }
    }

  public double Rotation
    {
    get
      {
      return fmeArc_->getRotation();
      }
    }

  public double StartAngle
    {
    get
      {
      return fmeArc_->getStartAngle();
      }
    set
      {
      fmeArc_->setStartAngle(value);
      }
    }

  public double SweepAngle
    {
    get
      {
      return fmeArc_->getSweepAngle();
      }
    }

  public double PrimaryRadius
    {
    get
      {
      return fmeArc_->getPrimaryRadius();
      }
    }

  public double SecondaryRadius
    {
    get
      {
      return fmeArc_->getSecondaryRadius();
      }
    }

  public IFMEOPoint CenterPoint
    {
    get
      {
      // A fresh point is created through the session's geometry tools, and the native arc writes
      // the centre into it, so each read returns a new point rather than a shared one.
      IFMEOPoint center = dotNetSession_.GeometryTools().CreatePoint();
      fmeArc_->getCenterPoint(NativePoint(center, "CenterPoint"));
      return center;
      }
    set
      {
      // The value's native point is passed directly, and the caller's wrapper keeps its ownership
      // flag.
      fmeArc_->setCenterPoint(NativePoint(value, "CenterPoint"));
      }
    }

  public IFMEOPoint MidPoint
    {
    get
      {
      IFMEOPoint mid = dotNetSession_.GeometryTools().CreatePoint();
      // Built the same way as CenterPoint. Unlike the centre setter, the mid point setter has its
      // status checked.
      fmeArc_->getMidPoint(NativePoint(mid, "MidPoint"));
      return mid;
      }
    set
      {
      Check(fmeArc_->setMidPoint(NativePoint(value, "MidPoint")));
      }
    }

  public void SetSweepAngle(double sweepAngle)
    {
    fmeArc_->setSweepAngle(sweepAngle);
    }

  public void ConvertToArcByCenterPoint()
    {
    Check(fmeArc_->convertToArcByCenterPoint());
    }

  public void ConvertToArcBy3Points()
    {
    Check(fmeArc_->convertToArcBy3Points());
    }

  public void ConvertToArcByBulge()
    {
    Check(fmeArc_->convertToArcByBulge());
    }

  public void SetPrimaryRadius(double primaryRadius)
    {
    fmeArc_->setPrimaryRadius(primaryRadius);
    }

  public void SetSecondaryRadius(double secondaryRadius)
    {
    fmeArc_->setSecondaryRadius(secondaryRadius);
    }

  public void SetRotation(double rotation)
    {
    fmeArc_->setRotation(rotation);
    }

  private void DestroyNative()
    {
    if (ownsNative_)
      {
      Native.Destroy(fmeArc_);
      }
    ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveArcReference(this);
    fmeArc_ = null;
    }
  }
}
