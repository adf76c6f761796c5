/*
 * Declares a disposable factory and toolset for geometry objects. It provides constructors for
 * each geometry kind from points, coordinate arrays, boundaries or aggregates, plus a copy
 * constructor per kind. It also declares operations that transform, extend, refine, join,
 * triangulate or split geometries and return the result. Every operation takes its input geometry
 * as an argument instead of acting on itself, so one tools instance can serve any number of
 * geometries. Booleans are marshaled as one byte. Coordinate input is given as parallel X, Y and
 * optional Z arrays with an explicit point count.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOGeometryTools : IDisposable
    {
        #region Generic Geometry Methods

        /// <summary>
        /// Returns a new IFMEOCurve rather than changing either argument in place.
        /// </summary>
        IFMEOCurve AppendCurve(IFMEOCurve startCurve, IFMEOCurve endCurve);
        
        /// <summary>
        /// The geometry is the last argument and the method returns void, so any change lands on
        /// the geometry passed in. repairOnlyMissing is marshaled as one byte.
        /// </summary>
        void CalculateVertexNormals(
            [MarshalAs(UnmanagedType.U1)]bool repairOnlyMissing, 
            FMEOCalculateVertexNormalType repairType, IFMEOGeometry geom);

        IFMEOArc CloseArcAsEllipse(IFMEOArc arc);
        
        IFMEOCurve CloseCurve(IFMEOCurve curve);
        
        IFMEOLine ConvertToLine(IFMEOCurve curve);
        
        IFMEOAggregate CreateAggregate();
        
        /// <summary>
        /// Each Create...Copy method takes an existing object of one kind and returns an object of
        /// the same interface type.
        /// </summary>
        IFMEOAggregate CreateAggregateCopy(IFMEOAggregate aggregate);
        
        /// <summary>
        /// Three construction routes for an arc exist: through three points, by a bulge between two
        /// end points, or by centre point with radii and angles. CreateArcByRadius further down
        /// adds a fourth.
        /// </summary>
        IFMEOArc CreateArcBy3Points(IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint);

        IFMEOAppearance CreateAppearance();

        IFMEOArc CreateArcByBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, double bulgeAngle);
        
        IFMEOArc CreateArcByCenterPoint(IFMEOPoint centerPoint, double rotation, double primaryRadius, 
                  double secondaryRadius, double startAngle, double sweepAngle);
        
        /// <summary>
        /// Same centre-based parameters as CreateArcByCenterPoint, plus explicit start and end
        /// points.
        /// </summary>
        IFMEOArc CreateArcByCenterPointSE(IFMEOPoint centerPoint, double rotation, double primaryRadius,
                  double secondaryRadius, double startAngle, double sweepAngle,
                  IFMEOPoint startPoint, IFMEOPoint endPoint);
        
        IFMEOArc CreateArcCopy(IFMEOArc arc);
        
        IFMEOArea CreateAreaCopy(IFMEOArea area);
        
        IFMEOCurve CreateCurveCopy(IFMEOCurve curve);
        
        IFMEODonut CreateDonutByCurve(IFMEOCurve outerBoundary);
        
        IFMEODonut CreateDonutBySimpleArea(IFMEOSimpleArea outerBoundary);
        
        IFMEODonut CreateDonutCopy(IFMEODonut donut);
        
        IFMEOEllipse CreateEllipseByArc(IFMEOArc boundary);
        
        /// <summary>
        /// Orientation is set at construction through an FMEOOrientationRule, the same enum the
        /// feature exposes as its Orientation property.
        /// </summary>
        IFMEOEllipse CreateEllipseByCenterPoint(IFMEOPoint centerPoint, double primaryRadius, 
                  double secondaryRadius, double rotation, FMEOOrientationRule orientation);
        
        IFMEOEllipse CreateEllipseCopy(IFMEOEllipse ellipse);

        IFMEOGeometry CreateGeometryCopy(IFMEOGeometry geometry);

        /// <summary>
        /// CreateXMLFromGeometry below is the reverse direction, taking a geometry and returning a
        /// string.
        /// </summary>
        IFMEOGeometry CreateGeometryFromXML(string geometryDef);
        
        IFMEOLine CreateLine();

        IFMEOLine CreateLineCopy(IFMEOLine line);

        /// <summary>
        /// is3D is marshaled as one byte and picks the line's dimension at creation.
        /// </summary>
        IFMEOLine CreateLineWithDimension([MarshalAs(UnmanagedType.U1)]bool is3D);
        
        /// <summary>
        /// noOfPoints is UInt32 here, while the triangle strip and fan factories below take int.
        /// The parallel arrays must each hold at least that many entries.
        /// </summary>
        IFMEOLine CreateLineXY(UInt32 noOfPoints, double[] xCoords, double[] yCoords);
        
        IFMEOLine CreateLineXYZ(UInt32 noOfPoints, double[] xCoords, double[] yCoords, double[] zCoords);
        
        IFMEOMultiArea CreateMultiArea();
        
        IFMEOMultiArea CreateMultiAreaCopy(IFMEOMultiArea multiArea);
        
        /// <summary>
        /// Multi-area, multi-curve, multi-point and multi-text each have an empty constructor, a
        /// copy constructor and a constructor from an aggregate.
        /// </summary>
        IFMEOMultiArea CreateMultiAreaFromAggregate(IFMEOAggregate aggregate);
        
        IFMEOMultiCurve CreateMultiCurve();
        
        IFMEOMultiCurve CreateMultiCurveCopy(IFMEOMultiCurve multiCurve);
        
        IFMEOMultiCurve CreateMultiCurveFromAggregate(IFMEOAggregate aggregate);
        
        IFMEOMultiPoint CreateMultiPoint();
        
        IFMEOMultiPoint CreateMultiPointCopy(IFMEOMultiPoint multiPoint);
        
        IFMEOMultiPoint CreateMultiPointFromAggregate(IFMEOAggregate aggregate);
        
        IFMEOMultiText CreateMultiText();
        
        IFMEOMultiText CreateMultiTextCopy(IFMEOMultiText multiText);
        
        IFMEOMultiText CreateMultiTextFromAggregate(IFMEOAggregate aggregate);
        
        IFMEONull CreateNull();
        
        IFMEONull CreateNullCopy(IFMEONull fmeNull);
        
        IFMEOPath CreatePath();
        
        IFMEOPath CreatePathCopy(IFMEOPath path);
        
        IFMEOPoint CreatePoint();
        
        IFMEOPoint CreatePointCopy(IFMEOPoint point);
        
        IFMEOPoint CreatePointXY(double x, double y);
        
        IFMEOPoint CreatePointXYZ(double x, double y, double z);

        IFMEOPolygon CreatePolygonByCurve(IFMEOCurve boundary);

        IFMEOPolygon CreatePolygonCopy(IFMEOPolygon polygon);

        IFMEOSegment CreateSegmentCopy(IFMEOSegment segment);
        
        IFMEOSimpleArea CreateSimpleAreaByCurve(IFMEOCurve boundary);
        
        IFMEOSimpleArea CreateSimpleAreaCopy(IFMEOSimpleArea simpleArea);
        
        IFMEOText CreateTextByLocation(IFMEOGeometry location, string textString, double textSize, 
                  double textRotation);

        IFMEOText CreateTextCopy(IFMEOText text);
        
        IFMEOTexture CreateTexture();

        string CreateXMLFromGeometry(IFMEOGeometry geometry);

        /// <summary>
        /// Destruction is requested through the tools object with the geometry as argument,
        /// separately from the geometry's own Dispose.
        /// </summary>
        void DestroyGeometry(IFMEOGeometry geometry);
        
        IFMEOCurve ExtendToCurve(IFMEOCurve startCurve, IFMEOCurve endCurve);
        
        /// <summary>
        /// Three forms extend a curve to a point: given as a point object, as X and Y, or as X, Y
        /// and Z.
        /// </summary>
        IFMEOCurve ExtendToPoint(IFMEOCurve curve, IFMEOPoint point);
        
        IFMEOCurve ExtendToPointXY(IFMEOCurve curve, double x, double y);
        
        IFMEOCurve ExtendToPointXYZ(IFMEOCurve curve, double x, double y, double z);
        
        IFMEOGeometry ExtractTextLocation(IFMEOText text);

        /// <summary>
        /// Three one-byte flags, recursive, splitDonuts and splitPaths, shape what is counted. The
        /// result is an int count.
        /// </summary>
        int GetPartCount(IFMEOGeometry geometry, [MarshalAs(UnmanagedType.U1)]bool recursive,
                  [MarshalAs(UnmanagedType.U1)]bool splitDonuts, [MarshalAs(UnmanagedType.U1)]bool splitPaths);

        /// <summary>
        /// aggregatable, a one-byte bool, is passed with the two input geometries. The joined
        /// result is returned as a general IFMEOGeometry.
        /// </summary>
        IFMEOGeometry Join(IFMEOGeometry firstGeom, IFMEOGeometry secondGeom,
                  [MarshalAs(UnmanagedType.U1)]bool aggregatable);

        /// <summary>
        /// Offset, Rotate2D and Scale return a geometry instead of returning void as the
        /// feature-level methods of the same names do. The offset here is given as a point rather
        /// than three numbers.
        /// </summary>
        IFMEOGeometry Offset(IFMEOGeometry geometry, IFMEOPoint offsetPoint);
        
        IFMEOGeometry Rotate2D(IFMEOGeometry geometry, IFMEOPoint centerPoint, double angle);
        
        IFMEOGeometry Scale(IFMEOGeometry geometry, double xScale, double yScale, double zScale);

        /// <summary>
        /// The three Refine methods take the same UInt32 refinementOptions and differ only in the
        /// geometry interface they accept and return.
        /// </summary>
        IFMEOCurve RefineCurve(IFMEOCurve sourceCurve, UInt32 refinementOptions);
        
        IFMEOArea RefineArea(IFMEOArea sourceArea, UInt32 refinementOptions);
        
        IFMEOGeometry RefineGeometry(IFMEOGeometry sourceGeometry, UInt32 refinementOptions);
        
        /// <summary>
        /// Each obsolete arc setter here names the IFMEOArc method to call instead. The compiler
        /// warns at every use, but the method remains callable.
        /// </summary>
        [Obsolete("Deprecated: Use the IFMEOArc::SetRotation method.")]
        IFMEOArc SetArcRotation(IFMEOArc arc, double rotation);
        
        [Obsolete("Deprecated: Use the IFMEOArc::SetPrimaryRadius method.")]
        IFMEOArc SetArcPrimaryRadius(IFMEOArc arc, double primaryRadius);
        
        [Obsolete("Deprecated: Use the IFMEOArc::SetSecondaryRadius method.")]
        IFMEOArc SetArcSecondaryRadius(IFMEOArc arc, double secondaryRadius);
        
        [Obsolete("Deprecated: Use the IFMEOArc::SetSweepAngle method.")]
        IFMEOArc SetArcSweepAngle(IFMEOArc arc, double sweepAngle);

        #endregion


        #region 3D Geometry Methods
        /// <summary>
        /// mode, an FMEOCloseCurve3D value, also appears on the face constructors below, where it
        /// governs how the boundary is closed.
        /// </summary>
        IFMEOCurve CloseCurve3D(IFMEOCurve curve, FMEOCloseCurve3D mode);

        IFMEOBox CreateBox();

        IFMEOBox CreateBoxCopy(IFMEOBox box);

        /// <summary>
        /// Takes two corner points as six separate coordinates rather than two point objects.
        /// </summary>
        IFMEOBox CreateBoxXYZ(double firstX, double firstY, double firstZ, double secondX, 
            double secondY, double secondZ);

        /// <summary>
        /// The WithTransformationMatrix variants add a double[,] matrix. The signature does not fix
        /// its dimensions, so the caller must supply the shape the implementation expects.
        /// </summary>
        IFMEOBox CreateBoxXYZWithTransformationMatrix(double firstX, double firstY, double firstZ, double secondX, 
            double secondY, double secondZ, double[,] transformationMatrix);
     
        IFMEOBRepSolid CreateBRepSolidBySurface(IFMEOSurface outerSurface);

        IFMEOBRepSolid CreateBRepSolidCopy(IFMEOBRepSolid bRepSolid);

        IFMEOCompositeSolid CreateCompositeSolid();

        IFMEOCompositeSolid CreateCompositeSolidCopy(IFMEOCompositeSolid compositeSolid);

        IFMEOCompositeSurface CreateCompositeSurface();

        IFMEOCompositeSurface CreateCompositeSurfaceCopy(IFMEOCompositeSurface compositeSurface);
        
        /// <summary>
        /// Builds a CSG solid from two solids and an FMEOCSGBooleanOperator. CreateCSGSolid wraps a
        /// single solid instead.
        /// </summary>
        IFMEOCSGSolid CreateCSGSolidBySolidsAndOperator(IFMEOSolid solid1, FMEOCSGBooleanOperator op, 
            IFMEOSolid solid2);
        
        IFMEOCSGSolid CreateCSGSolid(IFMEOSolid solid);

        IFMEOCSGSolid CreateCSGSolidCopy(IFMEOCSGSolid csgSolid);

        /// <summary>
        /// Encoded counterpart of CreateTextByLocation, with a textEncoding string next to the
        /// text.
        /// </summary>
        IFMEOText CreateTextByLocationEncoded(IFMEOGeometry location, string textString,
            string textEncoding, double textSize, double textRotation);
        
        /// <summary>
        /// The extrusion vector is a plain double[] with no length in the signature.
        /// </summary>
        IFMEOExtrusion CreateExtrusionByFace(IFMEOFace face, double[] extrusionVector);

        IFMEOExtrusion CreateExtrusionCopy(IFMEOExtrusion extrusion);
        
        IFMEOFace CreateFaceByArea(IFMEOArea boundary, FMEOCloseCurve3D mode);
        
        IFMEOFace CreateFaceByAreaWithTransformationMatrix(IFMEOArea boundary, FMEOCloseCurve3D mode, double[,] m);

        IFMEOFace CreateFaceByLine(IFMEOLine boundary, FMEOCloseCurve3D mode);

        IFMEOFace CreateFaceByLineWithTransformationMatrix(IFMEOLine boundary, FMEOCloseCurve3D mode, double[,] m);

        IFMEOFace CreateFaceCopy(IFMEOFace face);

        /// <summary>
        /// Takes parallel X, Y and Z arrays with a UInt32 point count plus the same closing mode as
        /// the other face constructors.
        /// </summary>
        IFMEOFace CreateFaceXYZ(UInt32 numPoints, double[] xCoords, double[] yCoords, double[] zCoords, 
            FMEOCloseCurve3D mode);

        IFMEOFace CreateFaceXYZWithTransformationMatrix(UInt32 numPoints, double[] xCoords, double[] yCoords, double[] zCoords, 
            FMEOCloseCurve3D mode, double[,] m);

        IFMEOMultiSolid CreateMultiSolid();

        IFMEOMultiSolid CreateMultiSolidCopy(IFMEOMultiSolid multiSolid);

        IFMEOMultiSurface CreateMultiSurface();

        IFMEOMultiSurface CreateMultiSurfaceCopy(IFMEOMultiSurface multiSurface);
        
        IFMEOPipe CreatePipe(IFMEOCurve sweepPath, double outerRadius, double innerRadius);
        
        IFMEOPipe CreatePipeWithTransformationMatrix(IFMEOCurve sweepPath, double outerRadius, 
            double innerRadius, double[,] transformationMatrix);

        IFMEOPipe CreatePipeCopy(IFMEOPipe pipe);
        
        IFMEORectangleFace CreateRectangleFace();

        IFMEORectangleFace CreateRectangleFaceCopy(IFMEORectangleFace rectangle);

        IFMEORectangleFace CreateRectangleFaceXYZ(double firstX, double firstY, double firstZ, double secondX, 
            double secondY, double secondZ);

        IFMEORectangleFace CreateRectangleFaceXYZWithTransformationMatrix(double firstX, double firstY, double firstZ, 
            double secondX, double secondY, double secondZ, double[,] transformationMatrix);
        
        IFMEOSimpleSolid CreateSimpleSolidCopy(IFMEOSimpleSolid simpleSolid);

        IFMEOSimpleSurface CreateSimpleSurfaceCopy(IFMEOSimpleSurface simpleSurface);
        
        IFMEOSolid CreateSolidCopy(IFMEOSolid solid);
        
        IFMEOSurface CreateSurfaceCopy(IFMEOSurface surface);
        
        IFMEOTriangleStrip CreateTriangleStrip();

        IFMEOTriangleStrip CreateTriangleStripCopy(IFMEOTriangleStrip triangleStrip);

        /// <summary>
        /// numPoints here is int, not UInt32 as in CreateLineXY and CreateFaceXYZ.
        /// </summary>
        IFMEOTriangleStrip CreateTriangleStripXYZ(int numPoints, double[] xCoords, double[] yCoords, double[] zCoords);
        
        IFMEOTriangleFan CreateTriangleFan();

        IFMEOTriangleFan CreateTriangleFanCopy(IFMEOTriangleFan triangleFan);

        IFMEOTriangleFan CreateTriangleFanXYZ(int numPoints, double[] xCoords, double[] yCoords, double[] zCoords);

        /// <summary>
        /// Returns a geometry, unlike IFMEOGeometry.Force2D, which returns void.
        /// </summary>
        IFMEOGeometry Force2D(IFMEOGeometry geometry);

        IFMEOGeometry TriangulateToSurface(IFMEOGeometry geometry);

        IFMEOMesh CreateMesh();
        
        IFMEOMesh CreateMeshCopy(IFMEOMesh fmeMesh);

        IFMEOMesh CreateTriangulatedMeshFromGeometry(IFMEOGeometry geometry);

        /// <summary>
        /// Takes twelve coefficients in a 3×4 layout, one column more than the feature's 3×3
        /// MatrixTransform3D, and returns the transformed geometry.
        /// </summary>
        IFMEOGeometry MatrixTransform(IFMEOGeometry geometry, 
            double m11, double m12, double m13, double m14,
            double m21, double m22, double m23, double m24,
            double m31, double m32, double m33, double m34);
        
        /// <summary>
        /// applyOnlyIfShearExists is a one-byte bool that makes the transformation conditional.
        /// </summary>
        IFMEOSurface ApplyTransformationToTextureCoordinates(IFMEOSurface surface,
            [MarshalAs(UnmanagedType.U1)] bool applyOnlyIfShearExists);
        
        /// <summary>
        /// Returns void and takes the two output surfaces as arguments, so the caller creates
        /// frontSide and backSide before the call.
        /// </summary>
        void SplitDoubleSidedSurface(
            IFMEOSurface doubleSidedSurface, 
            IFMEOSurface frontSide, IFMEOSurface backSide);
        
        /// <summary>
        /// Returns void, so any result is carried by the multi-area passed in. It is the
        /// geometry-level counterpart of IFMEOFeature.MakeDonuts.
        /// </summary>
        void MakeDonuts(IFMEOMultiArea multiArea);
        #endregion

        #region New methods
        /// <summary>
        /// Builds an arc from two end points and a radius. The one-byte counterClockwise flag picks
        /// the direction of travel between them.
        /// </summary>
        IFMEOArc CreateArcByRadius(IFMEOPoint startPoint, IFMEOPoint endPoint, double radius,
            [MarshalAs(UnmanagedType.U1)] bool counterClockwise);

        IFMEOOrientedArc CreateOrientedArcCopy(IFMEOOrientedArc orientedArc);
        
        /// <summary>
        /// Start and end are passed as FMEOCoord3D values rather than point objects, together with
        /// a double[,] matrix. The 2D variant below takes FMEOCoord2D values.
        /// </summary>
        IFMEOOrientedArc CreateOrientedArcWithMatrix(IFMEOArc arc, FMEOCoord3D startCoord,
            FMEOCoord3D endCoord, double[,] matrix);
        
        IFMEOOrientedArc Create2DArcWithMatrix(IFMEOArc arc, FMEOCoord2D startCoord, FMEOCoord2D endCoord, double[,] matrix);

        IFMEOClothoid CreateClothoidCopy(IFMEOClothoid clothoid);
        
        /// <summary>
        /// Builds a clothoid from end points, a matrix, a local start coordinate and end Z, a start
        /// direction, start and end curvatures, and a local length.
        /// </summary>
        IFMEOClothoid CreateClothoid(IFMEOPoint startPoint, IFMEOPoint endPoint, double[,] matrix,
            FMEOCoord3D localStartCoord, double localEndZ, double startDirection, double startCurvature,
            double endCurvature, double localLength);

        #endregion

    }
}
