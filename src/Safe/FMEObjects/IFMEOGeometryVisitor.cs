/*
 * Declares a geometry visitor with a Visit method per geometry type, covering points, lines, arcs,
 * areas, text, solids, surfaces and meshes, plus a read-only Version. Every Visit method returns a
 * bool marshalled as one byte.
 */
namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    public interface IFMEOGeometryVisitor
	{
		/// <summary>
		/// This is the enum value cast to int, so it always matches
		/// FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1 in the int form that Version
		/// uses.
		/// </summary>
		const int IFMEOGEOMETRYVISITOR_VERSION_1 = (int)FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1;

		int Version
		{
			get;
		}
		/// <summary>
		/// U1 marshals the bool as a single byte instead of the default four-byte Win32 BOOL. Any
		/// Visit method added here needs the same attribute so its return has the same width.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitArc(IFMEOArc arc);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitAggregate(IFMEOAggregate aggregrate);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitDonut(IFMEODonut donut);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitEllipse(IFMEOEllipse ellipse);

		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitLine(IFMEOLine line);

		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitMultiArea(IFMEOMultiArea multiArea);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitMultiCurve(IFMEOMultiCurve multiCurve);

		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitMultiPoint(IFMEOMultiPoint multiPoint);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitMultiText(IFMEOMultiText multiText);

		/// <summary>
		/// The parameter is named fmeNull because null is a C# keyword and cannot be used as a
		/// parameter name.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitNull(IFMEONull fmeNull);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitPath(IFMEOPath path);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitPoint(IFMEOPoint point);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitPolygon(IFMEOPolygon polygon);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitText(IFMEOText text);

		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitCSGSolid(IFMEOCSGSolid csgSolid);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitCompositeSolid(IFMEOCompositeSolid compositeSolid);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitBox(IFMEOBox box);

		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitBRepSolid(IFMEOBRepSolid bRepSolid);

		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitExtrusion(IFMEOExtrusion extrusion);

		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitCompositeSurface(IFMEOCompositeSurface compositeSurface);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitFace(IFMEOFace face);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitPipe(IFMEOPipe pipe);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitRectangleFace(IFMEORectangleFace rectangleFace);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitTriangleFan(IFMEOTriangleFan triangleFan);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitTriangleStrip(IFMEOTriangleStrip triangleStrip);

		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitMultiSurface(IFMEOMultiSurface multiSurface);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitMultiSolid(IFMEOMultiSolid multiSolid);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitMesh(IFMEOMesh mesh);

		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitOrientedArc(IFMEOOrientedArc orientedArc);
		[return:MarshalAs(UnmanagedType.U1)] 
		bool VisitClothoid(IFMEOClothoid clothoid);	
	}
}
