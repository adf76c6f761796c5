/*
 * Connects managed geometry wrappers to a native geometry-tools interface. The factory and
 * operation methods unwrap their inputs to native pointers, call the native tools, and wrap each
 * result in a new wrapper that owns its native object. Results go through one of two paths:
 * CreateGeometryWrapper, which passes a null pointer back as null, or Wrap, which turns null into
 * the session's error. Constructors that build a new geometry out of an input (donut, polygon,
 * text, B-Rep, extrusion, pipe, CSG) clear that input wrapper's OwnsNative flag. Static helpers
 * walk the wrapper type hierarchy to read a native pointer or to set that flag. A table for each
 * kind records live wrappers through the Add and Remove methods, and Dispose disposes every
 * wrapper still recorded.
 */
using System;
namespace Safe.FMEObjects
{
  /// <summary>
  /// Provides instance wrappers for the various static methods needed to work with geometry
  /// </summary>
  internal sealed partial class FMEOGeometryTools : IFMEOGeometryTools
  {

    /// <summary>
    /// Session handed to every wrapper this class creates. It also supplies the exception to throw
    /// when a native call returns null (Wrap) or false (SplitDoubleSidedSurface).
    /// </summary>
    private FMEOSession dotNetSession_;
    /// <summary>
    /// Native tools interface that every public operation calls. The constructor stores it as
    /// given, and nothing in this class replaces it or frees it.
    /// </summary>
    private unsafe fme.v1_1.IGeometryTools* fmeGeometryTools_; 

    // Object references are kept in order to allow destruction
    private System.Collections.Hashtable arcReferences_;
    private System.Collections.Hashtable aggregateReferences_;
    private System.Collections.Hashtable donutReferences_;
    private System.Collections.Hashtable ellipseReferences_;
    private System.Collections.Hashtable lineReferences_;
    private System.Collections.Hashtable multiAreaReferences_;
    private System.Collections.Hashtable multiCurveReferences_;
    private System.Collections.Hashtable multiPointReferences_;
    private System.Collections.Hashtable multiTextReferences_;
    private System.Collections.Hashtable nullReferences_;
    private System.Collections.Hashtable pathReferences_;
    private System.Collections.Hashtable pointReferences_;
    private System.Collections.Hashtable polygonReferences_;
    private System.Collections.Hashtable textReferences_;
    /// <summary>
    /// Appearances and textures are not matched by the extraction or ownership helpers below, but
    /// ReleaseResources disposes their table with all the geometry tables.
    /// </summary>
    private System.Collections.Hashtable appearanceReferences_;
    private System.Collections.Hashtable textureReferences_;
    private System.Collections.Hashtable orientedArcReferences_;
    private System.Collections.Hashtable clothoidReferences_;
    private System.Collections.Hashtable boxReferences_;
    private System.Collections.Hashtable bRepSolidReferences_;
    private System.Collections.Hashtable compositeSolidReferences_;
    private System.Collections.Hashtable compositeSurfaceReferences_;
    private System.Collections.Hashtable csgSolidReferences_;
    private System.Collections.Hashtable extrusionReferences_;
    private System.Collections.Hashtable faceReferences_;
    private System.Collections.Hashtable multiSurfaceReferences_;
    private System.Collections.Hashtable multiSolidReferences_;
    private System.Collections.Hashtable pipeReferences_;
    private System.Collections.Hashtable rectangleFaceReferences_;
    private System.Collections.Hashtable triangleFanReferences_;
    private System.Collections.Hashtable triangleStripReferences_;
    /// <summary>
    /// There are thirty-two tables, one per wrapper kind. The constructor creates each one and
    /// ReleaseResources lists each one, so a new kind needs an entry in both places or its wrappers
    /// are never disposed.
    /// </summary>
    private System.Collections.Hashtable meshReferences_;

    /// <summary>
    /// Stores the session and the native pointer, then builds an empty table for each kind. Each
    /// table starts with capacity 20 and load factor 1.0, the highest value Hashtable accepts. The
    /// capacity is only a starting size, because a Hashtable grows on its own as entries are added.
    /// </summary>
    internal unsafe FMEOGeometryTools(FMEOSession session,
                                      fme.v1_1.IGeometryTools* fmeGeometryTools)
    {
      dotNetSession_ = session;
      fmeGeometryTools_ = fmeGeometryTools;

      arcReferences_ = new System.Collections.Hashtable(20, 1.0f);
      aggregateReferences_ = new System.Collections.Hashtable(20, 1.0f);
      appearanceReferences_ = new System.Collections.Hashtable(20, 1.0f);
      donutReferences_ = new System.Collections.Hashtable(20, 1.0f);
      ellipseReferences_ = new System.Collections.Hashtable(20, 1.0f);
      lineReferences_ = new System.Collections.Hashtable(20, 1.0f);
      multiAreaReferences_ = new System.Collections.Hashtable(20, 1.0f);
      multiCurveReferences_ = new System.Collections.Hashtable(20, 1.0f);
      multiPointReferences_ = new System.Collections.Hashtable(20, 1.0f);
      multiTextReferences_ = new System.Collections.Hashtable(20, 1.0f);
      nullReferences_ = new System.Collections.Hashtable(20, 1.0f);
      pathReferences_ = new System.Collections.Hashtable(20, 1.0f);
      pointReferences_ = new System.Collections.Hashtable(20, 1.0f);
      polygonReferences_ = new System.Collections.Hashtable(20, 1.0f);
      textReferences_ = new System.Collections.Hashtable(20, 1.0f);
      textureReferences_ = new System.Collections.Hashtable(20, 1.0f);
      orientedArcReferences_ = new System.Collections.Hashtable(20, 1.0f);
      clothoidReferences_ = new System.Collections.Hashtable(20, 1.0f);
      boxReferences_ = new System.Collections.Hashtable(20, 1.0f);
      bRepSolidReferences_ = new System.Collections.Hashtable(20, 1.0f);
      compositeSolidReferences_ = new System.Collections.Hashtable(20, 1.0f);
      compositeSurfaceReferences_ = new System.Collections.Hashtable(20, 1.0f);
      csgSolidReferences_ = new System.Collections.Hashtable(20, 1.0f);
      extrusionReferences_ = new System.Collections.Hashtable(20, 1.0f);
      faceReferences_ = new System.Collections.Hashtable(20, 1.0f);
      multiSolidReferences_ = new System.Collections.Hashtable(20, 1.0f);
      multiSurfaceReferences_ = new System.Collections.Hashtable(20, 1.0f);
      pipeReferences_ = new System.Collections.Hashtable(20, 1.0f);
      rectangleFaceReferences_ = new System.Collections.Hashtable(20, 1.0f);
      triangleFanReferences_ = new System.Collections.Hashtable(20, 1.0f);
      triangleStripReferences_ = new System.Collections.Hashtable(20, 1.0f);
      meshReferences_ = new System.Collections.Hashtable(20, 1.0f);
    }

    /// <summary>
    /// Returns the stored native pointer unchanged, for code elsewhere in the assembly that calls
    /// the native tools directly. Reading it does not transfer ownership.
    /// </summary>
    internal unsafe fme.v1_1.IGeometryTools* NativeFMEGeometryTools
    {
      get { return fmeGeometryTools_; }
    }

    #region reference handling - internal methods

    /// <summary>
    /// Adds an arc reference.
    /// </summary>
    /// <param name="arc">Sets reference to prevent Garbage collection.</param>
    internal void AddArcReference(IFMEOArc arc)
    {
      // Keep reference in hash table
      arcReferences_.Add(arc, arc);

      // Hashtable.Add throws ArgumentException when this wrapper is already a key and
      // ArgumentNullException when the argument is null, so a wrapper can be registered only once
      // until it is removed. KeepAlive keeps this instance reachable until the table update has
      // finished.
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Adds an aggregate reference.
    /// </summary>
    /// <param name="aggregate">Sets reference to prevent Garbage collection.</param>
    internal void AddAggregateReference(IFMEOAggregate aggregate)
    {
      // Keep reference in hash table
      aggregateReferences_.Add(aggregate, aggregate);

      // Every Add method stores the wrapper as both key and value. This lets ReleaseResources
      // dispose the wrappers straight from the table's values.
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a appearance reference.
    /// </summary>
    /// <param name="appearance"> Sets reference to prevent Garbage collection.</param>
    internal void AddAppearanceReference(IFMEOAppearance appearance)
    {
      // Keep reference in hash table
      appearanceReferences_.Add(appearance, appearance);

      // Appearances are recorded the same way as geometry, and they are disposed together with the
      // geometry when this tools object is disposed.
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a donut reference.
    /// </summary>
    /// <param name="donut">Sets reference to prevent Garbage collection..</param>
    internal void AddDonutReference(IFMEODonut donut)
    {
      // Keep reference in hash table
      donutReferences_.Add(donut, donut);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a ellipse reference.
    /// </summary>
    /// <param name="ellipse">Sets reference to prevent Garbage collection..</param>
    internal void AddEllipseReference(IFMEOEllipse ellipse)
    {
      // Keep reference in hash table
      ellipseReferences_.Add(ellipse, ellipse);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Adds a line reference.
    /// </summary>
    /// <param name="line">Sets reference to prevent Garbage collection.</param>
    internal void AddLineReference(IFMEOLine line)
    {
      // Keep reference in hash table
      lineReferences_.Add(line, line);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a multi-area reference.
    /// </summary>
    /// <param name="multiArea">Sets reference to prevent Garbage collection.</param>
    internal void AddMultiAreaReference(IFMEOMultiArea multiArea)
    {
      // Keep reference in hash table
      multiAreaReferences_.Add(multiArea, multiArea);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a multi-curve reference.
    /// </summary>
    /// <param name="multiCurve">Sets reference to prevent Garbage collection.</param>
    internal void AddMultiCurveReference(IFMEOMultiCurve multiCurve)
    {
      // Keep reference in hash table
      multiCurveReferences_.Add(multiCurve, multiCurve);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a multi-point reference.
    /// </summary>
    /// <param name="multiPoint">Sets reference to prevent Garbage collection.</param>
    internal void AddMultiPointReference(IFMEOMultiPoint multiPoint)
    {
      // Keep reference in hash table
      multiPointReferences_.Add(multiPoint, multiPoint);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a multi-text reference.
    /// </summary>
    /// <param name="multiText">Sets reference to prevent Garbage collection.</param>
    internal void AddMultiTextReference(IFMEOMultiText multiText)
    {
      // Keep reference in hash table
      multiTextReferences_.Add(multiText, multiText);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a null reference.
    /// </summary>
    /// <param name="nullGeom">Sets reference to prevent Garbage collection.</param>
    internal void AddNullReference(IFMEONull nullGeom)
    {
      // Keep reference in hash table
      nullReferences_.Add(nullGeom, nullGeom);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a path reference.
    /// </summary>
    /// <param name="path">Sets reference to prevent Garbage collection.</param>
    internal void AddPathReference(IFMEOPath path)
    {
      // Keep reference in hash table
      pathReferences_.Add(path, path);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a point reference.
    /// </summary>
    ///<param name="point">Sets reference to prevent Garbage collection.</param>
    internal void AddPointReference(IFMEOPoint point)
    {
      // Keep reference in hash table
      pointReferences_.Add(point, point);

      // Point wrappers follow the same rule: adding the same point twice without removing it in
      // between throws.
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a polygon reference.
    /// </summary>
    /// <param name="polygon">Sets reference to prevent Garbage collection.</param>
    internal void AddPolygonReference(IFMEOPolygon polygon)
    {
      // Keep reference in hash table
      polygonReferences_.Add(polygon, polygon);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a text reference.
    /// </summary>
    /// <param name="text">Sets reference to prevent Garbage collection.</param>
    internal void AddTextReference(IFMEOText text)
    {
      // Keep reference in hash table
      textReferences_.Add(text, text);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a texture reference.
    /// </summary>
    /// <param name="texture">Sets reference to prevent Garbage collection.</param>
    internal void AddTextureReference(IFMEOTexture texture)
    {
      // Keep reference in hash table
      textureReferences_.Add(texture, texture);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a oriented-arc reference.
    /// </summary>
    /// <param name="orientedArc">Sets reference to prevent Garbage collection.</param>
    internal void AddOrientedArcReference(IFMEOOrientedArc orientedArc)
    {
      // Keep reference in hash table
      orientedArcReferences_.Add(orientedArc, orientedArc);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add clothoid reference.
    /// </summary>
    /// <param name="clothoid">Sets reference to prevent Garbage collection.</param>
    internal void AddClothoidReference(IFMEOClothoid clothoid)
    {
      // Keep reference in hash table
      clothoidReferences_.Add(clothoid, clothoid);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add box reference.
    /// </summary>
    /// <param name="box">Sets reference to prevent Garbage collection.</param>
    internal void AddBoxReference(IFMEOBox box)
    {
      // Keep reference in hash table
      boxReferences_.Add(box, box);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add the B-Rep solid reference.
    /// </summary>
    /// <param name="bRepSolid">The B-Rep solid reference.</param>
    internal void AddBRepSolidReference(IFMEOBRepSolid bRepSolid)
    {
      // Keep reference in hash table
      bRepSolidReferences_.Add(bRepSolid, bRepSolid);

      // B-Rep solids are recorded in their own table, separate from the other solid kinds,
      // although ReleaseResources treats all tables the same.
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add composite-solid reference.
    /// </summary>
    /// <param name="compositeSolid">Sets reference to prevent Garbage collection.</param>
    internal void AddCompositeSolidReference(IFMEOCompositeSolid compositeSolid)
    {
      // Keep reference in hash table
      compositeSolidReferences_.Add(compositeSolid, compositeSolid);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a composite-surface reference.
    /// </summary>
    /// <param name="compositeSurface">Sets reference to prevent Garbage collection.</param>
    internal void AddCompositeSurfaceReference(IFMEOCompositeSurface compositeSurface)
    {
      // Keep reference in hash table
      compositeSurfaceReferences_.Add(compositeSurface, compositeSurface);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add a constructive-solid-geometry reference.
    /// </summary>
    /// <param name="csgSolid">Sets reference to prevent Garbage collection.</param>
    internal void AddCSGSolidReference(IFMEOCSGSolid csgSolid)
    {
      // Keep reference in hash table
      csgSolidReferences_.Add(csgSolid, csgSolid);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add extrusion reference.
    /// </summary>
    /// <param name="extrusion">Sets reference to prevent Garbage collection.</param>
    internal void AddExtrusionReference(IFMEOExtrusion extrusion)
    {
      // Keep reference in hash table
      extrusionReferences_.Add(extrusion, extrusion);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add face reference.
    /// </summary>
    /// <param name="face">The face to add a reference to.</param>
    internal void AddFaceReference(IFMEOFace face)
    {
      // Keep reference in hash table
      faceReferences_.Add(face, face);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add multi-solid reference.
    /// </summary>
    /// <param name="multiSolid">Sets reference to prevent Garbage collection.</param>
    internal void AddMultiSolidReference(IFMEOMultiSolid multiSolid)
    {
      // Keep reference in hash table
      multiSolidReferences_.Add(multiSolid, multiSolid);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add multi-surface reference.
    /// </summary>
    /// <param name="multiSurface">Sets reference to prevent Garbage collection.</param>
    internal void AddMultiSurfaceReference(IFMEOMultiSurface multiSurface)
    {
      // Keep reference in hash table
      multiSurfaceReferences_.Add(multiSurface, multiSurface);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add Pipe reference.
    /// </summary>
    /// <param name="pipe">Sets reference to prevent Garbage collection.</param>
    internal void AddPipeReference(IFMEOPipe pipe)
    {
      // Keep reference in hash table
      pipeReferences_.Add(pipe, pipe);

      System.GC.KeepAlive(this);

    }

    /// <summary>
    /// Add rectangle face reference.
    /// </summary>
    /// <param name="rectangleFace">Sets reference to prevent Garbage collection.</param>
    internal void AddRectangleFaceReference(IFMEORectangleFace rectangleFace)
    {
      // Keep reference in hash table
      rectangleFaceReferences_.Add(rectangleFace, rectangleFace);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add triangle fan reference.
    /// </summary>
    /// <param name="triangleFan">Sets reference to prevent Garbage collection.</param>
    internal void AddTriangleFanReference(IFMEOTriangleFan triangleFan)
    {
      // Keep reference in hash table
      triangleFanReferences_.Add(triangleFan, triangleFan);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add triangle strip reference.
    /// </summary>
    /// <param name="triangleStrip">Sets reference to prevent Garbage collection.</param>
    internal void AddTriangleStripReference(IFMEOTriangleStrip triangleStrip)
    {
      // Keep reference in hash table
      triangleStripReferences_.Add(triangleStrip, triangleStrip);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Add mesh reference.
    /// </summary>
    /// <param name="mesh">Sets reference to prevent Garbage collection.</param>
    internal void AddMeshReference(IFMEOMesh mesh)
    {
      // Keep reference in hash table
      meshReferences_.Add(mesh, mesh);

      // Mesh is the last kind to have a table, and ReleaseResources lists it last as well.
      System.GC.KeepAlive(this);
    }

    // ----------------- remove references -------------

    /// <summary>
    /// Remove the arc reference stored in the object.
    /// </summary>
    /// <param name="arc">The arc reference to remove.</param>
    internal void RemoveArcReference(IFMEOArc arc)
    {
      // Hashtable.Remove does nothing when the key is absent, so removing a wrapper that was never
      // added, or removing it twice, has no effect. A null argument throws ArgumentNullException.
      arcReferences_.Remove(arc);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the aggregate reference stored in the object.
    /// </summary>
    /// <param name="aggregate">The aggregate reference to remove.</param>
    internal void RemoveAggregateReference(IFMEOAggregate aggregate)
    {
      aggregateReferences_.Remove(aggregate);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the appearance reference from this object.
    /// </summary>
    /// <param name="appearance">The appearance reference to remove.</param>
    internal void RemoveAppearanceReference(IFMEOAppearance appearance)
    {
      appearanceReferences_.Remove(appearance);

      // Removal only drops the table's hold on the appearance; the appearance itself is not
      // disposed here.
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the donut reference from this object.
    /// </summary>
    /// <param name="donut">The donut reference to remove.</param>
    internal void RemoveDonutReference(IFMEODonut donut)
    {
      donutReferences_.Remove(donut);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the ellipse reference from this object.
    /// </summary>
    /// <param name="ellipse">The ellipse reference to remove.</param>
    internal void RemoveEllipseReference(IFMEOEllipse ellipse)
    {
      ellipseReferences_.Remove(ellipse);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the line reference stored in the object.
    /// </summary>
    /// <param name="line">The line reference to remove.</param>
    internal void RemoveLineReference(IFMEOLine line)
    {
      lineReferences_.Remove(line);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the multi-area reference stored in the object.
    /// </summary>
    /// <param name="multiArea">The multi-area reference to remove.</param>
    internal void RemoveMultiAreaReference(IFMEOMultiArea multiArea)
    {
      multiAreaReferences_.Remove(multiArea);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the multi-curve reference stored in the object.
    /// </summary>
    /// <param name="multiCurve">The multi-curve reference to remove.</param>
    internal void RemoveMultiCurveReference(IFMEOMultiCurve multiCurve)
    {
      multiCurveReferences_.Remove(multiCurve);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the multi-point reference stored in the object.
    /// </summary>
    /// <param name="multiPoint">The multi-point reference to remove.</param>
    internal void RemoveMultiPointReference(IFMEOMultiPoint multiPoint)
    {
      multiPointReferences_.Remove(multiPoint);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the multi-text reference stored in the object.
    /// </summary>
    /// <param name="multiText">The multi-text reference to remove.</param>
    internal void RemoveMultiTextReference(IFMEOMultiText multiText)
    {
      multiTextReferences_.Remove(multiText);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the null reference stored in the object.
    /// </summary>
    /// <param name="nullGeom">The null reference to remove.</param>
    internal void RemoveNullReference(IFMEONull nullGeom)
    {
      nullReferences_.Remove(nullGeom);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the path reference stored in the object.
    /// </summary>
    /// <param name="path">The path reference to remove.</param>
    internal void RemovePathReference(IFMEOPath path)
    {
      pathReferences_.Remove(path);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the point reference stored in the object.
    /// </summary>
    /// <param name="point">The point reference to remove.</param>
    internal void RemovePointReference(IFMEOPoint point)
    {
      pointReferences_.Remove(point);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the polygon reference stored in the object.
    /// </summary>
    /// <param name="polygon">The polygon reference to remove.</param>
    internal void RemovePolygonReference(IFMEOPolygon polygon)
    {
      polygonReferences_.Remove(polygon);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the text reference stored in the object.
    /// </summary>
    /// <param name="text">The text reference to remove.</param>
    internal void RemoveTextReference(IFMEOText text)
    {
      textReferences_.Remove(text);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the texturereference stored in the object.
    /// </summary>
    /// <param name="texture">The texture reference to remove.</param>
    internal void RemoveTextureReference(IFMEOTexture texture)
    {
      textureReferences_.Remove(texture);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the oriented-arc reference stored in the object.
    /// </summary>
    /// <param name="orientedArc">The oriented-arc reference to remove.</param>
    internal void RemoveOrientedArcReference(IFMEOOrientedArc orientedArc)
    {
      orientedArcReferences_.Remove(orientedArc);

      // As with every Remove method, the clothoid stays usable afterwards. The only change is that
      // ReleaseResources will no longer dispose it.
      System.GC.KeepAlive(this);
    }

    /// <summary> Remove the clothoid from the list to keep tracking.
    /// </summary>
    /// <param name="clothoid"> The clothoid to remove from the list. </param>
    internal void RemoveClothoidReference(IFMEOClothoid clothoid)
    {
      clothoidReferences_.Remove(clothoid);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the box reference stored in the object.
    /// </summary>
    /// <param name="box">The box reference to remove.</param>
    internal void RemoveBoxReference(IFMEOBox box)
    {
      boxReferences_.Remove(box);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the B-Rep solid reference stored in the object.
    /// </summary>
    /// <param name="bRepSolid">The B-Rep solid reference to remove.</param>
    internal void RemoveBRepSolidReference(IFMEOBRepSolid bRepSolid)
    {
      bRepSolidReferences_.Remove(bRepSolid);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the composite-solid reference stored in the object.
    /// </summary>
    /// <param name="compositeSolid">The composite-solid reference to remove.</param>
    internal void RemoveCompositeSolidReference(IFMEOCompositeSolid compositeSolid)
    {
      compositeSolidReferences_.Remove(compositeSolid);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the composite-surface reference stored in the object.
    /// </summary>
    /// <param name="compositeSurface">The composite-surface reference to remove.</param>
    internal void RemoveCompositeSurfaceReference(IFMEOCompositeSurface compositeSurface)
    {
      compositeSurfaceReferences_.Remove(compositeSurface);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the constructive-solid-geometry reference stored in the object.
    /// </summary>
    /// <param name="csgSolid">The constructive-solid-geometry reference to remove.</param>
    internal void RemoveCSGSolidReference(IFMEOCSGSolid csgSolid)
    {
      csgSolidReferences_.Remove(csgSolid);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the extrusion reference stored in the object.
    /// </summary>
    /// <param name="extrusion">The extrusion reference to remove.</param>
    internal void RemoveExtrusionReference(IFMEOExtrusion extrusion)
    {
      extrusionReferences_.Remove(extrusion);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the face reference stored in the object.
    /// </summary>
    /// <param name="face">The face reference to remove.</param>
    internal void RemoveFaceReference(IFMEOFace face)
    {
      faceReferences_.Remove(face);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the multi-solid reference stored in the object.
    /// </summary>
    /// <param name="multiSolid">The multi-solid reference to remove.</param>
    internal void RemoveMultiSolidReference(IFMEOMultiSolid multiSolid)
    {
      multiSolidReferences_.Remove(multiSolid);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the multi-surface reference stored in the object.
    /// </summary>
    /// <param name="multiSurface">The multi-surface reference to remove.</param>
    internal void RemoveMultiSurfaceReference(IFMEOMultiSurface multiSurface)
    {
      multiSurfaceReferences_.Remove(multiSurface);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the pipe reference stored in the object.
    /// </summary>
    /// <param name="pipe">The pipe reference to remove.</param>
    internal void RemovePipeReference(IFMEOPipe pipe)
    {
      pipeReferences_.Remove(pipe);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the rectangle-face reference stored in the object.
    /// </summary>
    /// <param name="rectangleFace">The rectangle-face reference to remove.</param>
    internal void RemoveRectangleFaceReference(IFMEORectangleFace rectangleFace)
    {
      rectangleFaceReferences_.Remove(rectangleFace);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the triangle-fan reference stored in the object.
    /// </summary>
    /// <param name="triangleFan">The triangle-fan reference to remove.</param>
    internal void RemoveTriangleFanReference(IFMEOTriangleFan triangleFan)
    {
      triangleFanReferences_.Remove(triangleFan);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the triangle-strip reference stored in the object.
    /// </summary>
    /// <param name="triangleStrip">The triangle-strip reference to remove.</param>    
    internal void RemoveTriangleStripReference(IFMEOTriangleStrip triangleStrip)
    {
      triangleStripReferences_.Remove(triangleStrip);

      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Remove the mesh reference stored in the object.
    /// </summary>
    /// <param name="mesh">The mesh reference to remove.</param>
    internal void RemoveMeshReference(IFMEOMesh mesh)
    {
      meshReferences_.Remove(mesh);

      // Removing the mesh means a later Dispose of this tools object will not dispose it, so
      // whoever removes it takes over its disposal.
      System.GC.KeepAlive(this);
    }

    #endregion

    #region Native FME geometry getters and setters

    /// <summary>
    /// Given an IFMEOGeometry object, obtains the IGeometry object associated
    /// with it.
    /// </summary>
    internal static unsafe fme.v1_1.IGeometry* ExtractNativeGeometry(IFMEOGeometry dotNetGeometry)
    {
      // A null wrapper yields a null pointer rather than an exception.
      if (dotNetGeometry == null)
        return null;

      // Geometry
      IFMEOArea fmeoArea = dotNetGeometry as IFMEOArea;
      // Interfaces are tested before concrete classes. Anything implementing IFMEOArea is handed
      // to ExtractNativeArea, and that answer is returned even when it is null; none of the later
      // checks are tried for it.
      if (fmeoArea != null)
      {
        return (fme.v1_1.IGeometry*)ExtractNativeArea(fmeoArea);
      }

      // Curves are resolved the same way. A wrapper implementing IFMEOCurve always returns here,
      // through segments or path.
      IFMEOCurve fmeoCurve = dotNetGeometry as IFMEOCurve;
      if (fmeoCurve != null)
      {
        return (fme.v1_1.IGeometry*)ExtractNativeCurve(fmeoCurve);
      }

      // The aggregate and the multi kinds are matched by concrete class, so any other class
      // implementing the same interfaces falls through to the final null.
      FMEOAggregate fmeoAggregate = dotNetGeometry as FMEOAggregate;
      if (fmeoAggregate != null)
      {
        return (fme.v1_1.IGeometry*)fmeoAggregate.NativeFMEAggregate;
      }

      FMEOMultiArea fmeoMultiArea = dotNetGeometry as FMEOMultiArea;
      if (fmeoMultiArea != null)
      {
        return (fme.v1_1.IGeometry*)fmeoMultiArea.NativeFMEMultiArea;
      }

      FMEOMultiCurve fmeoMultiCurve = dotNetGeometry as FMEOMultiCurve;
      if (fmeoMultiCurve != null)
      {
        return (fme.v1_1.IGeometry*)fmeoMultiCurve.NativeFMEMultiCurve;
      }

      FMEOMultiPoint fmeoMultiPoint = dotNetGeometry as FMEOMultiPoint;
      if (fmeoMultiPoint != null)
      {
        return (fme.v1_1.IGeometry*)fmeoMultiPoint.NativeFMEMultiPoint;
      }

      FMEOMultiText fmeoMultiText = dotNetGeometry as FMEOMultiText;
      if (fmeoMultiText != null)
      {
        return (fme.v1_1.IGeometry*)fmeoMultiText.NativeFMEMultiText;
      }

      FMEONull fmeoNull = dotNetGeometry as FMEONull;
      if (fmeoNull != null)
      {
        return (fme.v1_1.IGeometry*)fmeoNull.NativeFMENull;
      }

      FMEOPoint fmeoPoint = dotNetGeometry as FMEOPoint;
      if (fmeoPoint != null)
      {
        return (fme.v1_1.IGeometry*)fmeoPoint.NativeFMEPoint;
      }

      FMEOText fmeoText = dotNetGeometry as FMEOText;
      if (fmeoText != null)
      {
        return (fme.v1_1.IGeometry*)fmeoText.NativeFMEText;
      }

      // Surfaces and solids are tested after the point, text and null kinds. A match on either
      // interface returns whatever the deeper helper returns.
      IFMEOSurface fmeoSurface = dotNetGeometry as IFMEOSurface;
      if (fmeoSurface != null)
      {
        return (fme.v1_1.IGeometry*)ExtractNativeSurface(fmeoSurface);
      }

      IFMEOSolid fmeoSolid = dotNetGeometry as IFMEOSolid;
      if (fmeoSolid != null)
      {
        return (fme.v1_1.IGeometry*)ExtractNativeSolid(fmeoSolid);
      }

      FMEOMultiSurface fmeoMultiSurface = dotNetGeometry as FMEOMultiSurface;
      if (fmeoMultiSurface != null)
      {
        return (fme.v1_1.IGeometry*)fmeoMultiSurface.NativeFMEMultiSurface;
      }

      FMEOMultiSolid fmeoMultiSolid = dotNetGeometry as FMEOMultiSolid;
      if (fmeoMultiSolid != null)
      {
        return (fme.v1_1.IGeometry*)fmeoMultiSolid.NativeFMEMultiSolid;
      }

      // No branch matched, so an unsupported wrapper type yields a null pointer instead of an
      // exception.
      return null;
    }

    /// <summary>
    /// Runs the same type tests as ExtractNativeGeometry, in the same order, but sets the wrapper's
    /// OwnsNative flag instead of reading its pointer. The MarshalAs attribute only affects how the
    /// bool crosses an interop boundary; managed callers pass it normally.
    /// </summary>
    internal static void ChangeGeometryOwnership(IFMEOGeometry dotNetGeometry,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool ownsNative)
    {
      // Null is ignored. This lets CSGSolid pass the null right operand from CreateCSGSolid
      // through without a check of its own.
      if (dotNetGeometry == null)
        return;

      // Geometry
      IFMEOArea fmeoArea = dotNetGeometry as IFMEOArea;
      if (fmeoArea != null)
      {
        FMEOGeometryTools.ChangeAreaOwnership(fmeoArea, ownsNative);
        return;
      }

      IFMEOCurve fmeoCurve = dotNetGeometry as IFMEOCurve;
      if (fmeoCurve != null)
      {
        FMEOGeometryTools.ChangeCurveOwnership(fmeoCurve, ownsNative);
        return;
      }

      FMEOAggregate fmeoAggregate = dotNetGeometry as FMEOAggregate;
      if (fmeoAggregate != null)
      {
        fmeoAggregate.OwnsNative = ownsNative;
        return;
      }

      FMEOMultiArea fmeoMultiArea = dotNetGeometry as FMEOMultiArea;
      if (fmeoMultiArea != null)
      {
        fmeoMultiArea.OwnsNative = ownsNative;
        return;
      }

      FMEOMultiCurve fmeoMultiCurve = dotNetGeometry as FMEOMultiCurve;
      if (fmeoMultiCurve != null)
      {
        fmeoMultiCurve.OwnsNative = ownsNative;
        return;

      }
      FMEOMultiPoint fmeoMultiPoint = dotNetGeometry as FMEOMultiPoint;
      if (fmeoMultiPoint != null)
      {
        fmeoMultiPoint.OwnsNative = ownsNative;
        return;
      }

      FMEOMultiText fmeoMultiText = dotNetGeometry as FMEOMultiText;
      if (fmeoMultiText != null)
      {
        fmeoMultiText.OwnsNative = ownsNative;
        return;
      }

      FMEONull fmeoNull = dotNetGeometry as FMEONull;
      if (fmeoNull != null)
      {
        fmeoNull.OwnsNative = ownsNative;
        return;
      }

      FMEOPoint fmeoPoint = dotNetGeometry as FMEOPoint;
      if (fmeoPoint != null)
      {
        fmeoPoint.OwnsNative = ownsNative;
        return;
      }

      FMEOText fmeoText = dotNetGeometry as FMEOText;
      if (fmeoText != null)
      {
        fmeoText.OwnsNative = ownsNative;
        return;
      }

      IFMEOSurface fmeoSurface = dotNetGeometry as IFMEOSurface;
      if (fmeoSurface != null)
      {
        FMEOGeometryTools.ChangeSurfaceOwnership(fmeoSurface, ownsNative);
        return;
      }

      IFMEOSolid fmeoSolid = dotNetGeometry as IFMEOSolid;

      if (fmeoSolid != null)
      {
        FMEOGeometryTools.ChangeSolidOwnership(fmeoSolid, ownsNative);
        return;
      }

      FMEOMultiSurface fmeoMultiSurface = dotNetGeometry as FMEOMultiSurface;
      if (fmeoMultiSurface != null)
      {
        fmeoMultiSurface.OwnsNative = ownsNative;
        return;
      }

      // Last test. If this fails too, the method ends without changing anything and without
      // reporting an error.
      FMEOMultiSolid fmeoMultiSolid = dotNetGeometry as FMEOMultiSolid;
      if (fmeoMultiSolid != null)
      {
        fmeoMultiSolid.OwnsNative = ownsNative;
        return;
      }
    }

    /// <summary>
    /// A segment is resolved through ExtractNativeSegment, and a path is read directly. Anything
    /// else, including null, yields null.
    /// </summary>
    internal static unsafe fme.v1_1.ICurve* ExtractNativeCurve(IFMEOCurve dotNetCurve)
    {
      if (dotNetCurve == null)
        return null;

      // Curve
      IFMEOSegment dotNetSegment = dotNetCurve as IFMEOSegment;
      if (dotNetSegment != null)
      {
         return (fme.v1_1.ICurve*)FMEOGeometryTools.ExtractNativeSegment(dotNetSegment);
      }

      FMEOPath fmeoPath = dotNetCurve as FMEOPath;
      if (fmeoPath != null)
      {
        return (fme.v1_1.ICurve*)fmeoPath.NativeFMEPath;
      }
      return null;
    }

    /// <summary>
    /// Sets OwnsNative on a segment or a path. Any other curve type is left unchanged.
    /// </summary>
    internal static void ChangeCurveOwnership(IFMEOCurve dotNetCurve,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool ownsNative)
    {
      if (dotNetCurve == null)
        return;

      // Curve
      IFMEOSegment dotNetSegment = dotNetCurve as IFMEOSegment;
      if (dotNetSegment != null)
      {
        FMEOGeometryTools.ChangeSegmentOwnership(dotNetSegment, ownsNative);
        return;
      }

      FMEOPath fmeoPath = dotNetCurve as FMEOPath;
      if (fmeoPath != null)
      {
        fmeoPath.OwnsNative = ownsNative;
        return;
      }
    }

    /// <summary>
    /// Tests concrete classes in the order arc, line, oriented arc, clothoid, and returns the
    /// pointer of the first match.
    /// </summary>
    internal static unsafe fme.v1_1.ISegment* ExtractNativeSegment(IFMEOSegment dotNetSegment)
    {
      if (dotNetSegment == null)
        return null;

      FMEOArc fmeoArc = dotNetSegment as FMEOArc;
      if (fmeoArc != null)
      {
        return (fme.v1_1.ISegment*)fmeoArc.NativeFMEArc;
      }

      FMEOLine fmeoLine = dotNetSegment as FMEOLine;
      if (fmeoLine != null)
      {
        return (fme.v1_1.ISegment*)fmeoLine.NativeFMELine;
      }

      FMEOOrientedArc fmeoOrientedArc = dotNetSegment as FMEOOrientedArc;
      if (fmeoOrientedArc != null)
      {
        return (fme.v1_1.ISegment*)fmeoOrientedArc.NativeFMEOrientedArc;
      }

      FMEOClothoid fmeoClothoid = dotNetSegment as FMEOClothoid;
      if (fmeoClothoid != null)
      {
        return (fme.v1_1.ISegment*)fmeoClothoid.NativeFMEClothoid;
      }
      return null;
    }

    /// <summary>
    /// Sets the ownership flag on the same four segment classes that ExtractNativeSegment
    /// recognises. Any other segment type is left unchanged.
    /// </summary>
    internal static void ChangeSegmentOwnership(IFMEOSegment dotNetSegment,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool ownsNative)
    {
      if (dotNetSegment == null)
        return;

      FMEOArc fmeoArc = dotNetSegment as FMEOArc;
      if (fmeoArc != null)
      {
        fmeoArc.OwnsNative = ownsNative;
        return;
      }

      FMEOLine fmeoLine = dotNetSegment as FMEOLine;
      if (fmeoLine != null)
      {
        fmeoLine.OwnsNative = ownsNative;
        return;
      }

      FMEOOrientedArc fmeoOrientedArc = dotNetSegment as FMEOOrientedArc;
      if (fmeoOrientedArc != null)
      {
        fmeoOrientedArc.OwnsNative = ownsNative;
        return;
      }

      FMEOClothoid fmeoClothoid = dotNetSegment as FMEOClothoid;
      if (fmeoClothoid != null)
      {
        fmeoClothoid.OwnsNative = ownsNative;
        return;
      }
    }

    /// <summary>
    /// A simple area (ellipse or polygon) is resolved before the donut check. A donut reaches its
    /// branch only if it does not also implement IFMEOSimpleArea.
    /// </summary>
    internal static unsafe fme.v1_1.IArea* ExtractNativeArea(IFMEOArea dotNetArea)
    {
      if (dotNetArea == null)
        return null;

      // Area
      IFMEOSimpleArea fmeoSimpleArea = dotNetArea as IFMEOSimpleArea;
      if (fmeoSimpleArea != null)
      {
        return (fme.v1_1.IArea*)FMEOGeometryTools.ExtractNativeSimpleArea(fmeoSimpleArea);
      }

      FMEODonut fmeoDonut = dotNetArea as FMEODonut;
      if (fmeoDonut != null)
      {
        return (fme.v1_1.IArea*)fmeoDonut.NativeFMEDonut;
      }
      return null;
    }

    /// <summary>
    /// Sets ownership for areas: simple areas go to ChangeSimpleAreaOwnership and donuts are set
    /// directly.
    /// </summary>
    internal static void ChangeAreaOwnership(IFMEOArea dotNetArea,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool ownsNative)
    {
      if (dotNetArea == null)
        return;

      // Geometry
      IFMEOSimpleArea fmeoSimpleArea = dotNetArea as IFMEOSimpleArea;
      if (fmeoSimpleArea != null)
      {
        FMEOGeometryTools.ChangeSimpleAreaOwnership(fmeoSimpleArea, ownsNative);
        return;
      }

      FMEODonut fmeoDonut = dotNetArea as FMEODonut;
      if (fmeoDonut != null)
      {
        fmeoDonut.OwnsNative = ownsNative;
        return;
      }
    }

    /// <summary>
    /// Only ellipse and polygon are recognised as simple areas. Any other class yields null.
    /// </summary>
    internal static unsafe fme.v1_1.ISimpleArea* ExtractNativeSimpleArea(IFMEOSimpleArea dotNetSimpleArea)
    {
      if (dotNetSimpleArea == null)
        return null;

      // Area
      FMEOEllipse fmeoEllipse = dotNetSimpleArea as FMEOEllipse;
      if (fmeoEllipse != null)
      {
        return (fme.v1_1.ISimpleArea*)fmeoEllipse.NativeFMEEllipse;
      }

      FMEOPolygon fmeoPolygon = dotNetSimpleArea as FMEOPolygon;
      if (fmeoPolygon != null)
      {
        return (fme.v1_1.ISimpleArea*)fmeoPolygon.NativeFMEPolygon;
      }
      return null;
    }

    internal static void ChangeSimpleAreaOwnership(IFMEOSimpleArea dotNetSimpleArea,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool ownsNative)
    {
      if (dotNetSimpleArea == null)
        return;

      // Geometry
      FMEOEllipse fmeoEllipse = dotNetSimpleArea as FMEOEllipse;
      if (fmeoEllipse != null)
      {
        fmeoEllipse.OwnsNative = ownsNative;
        return;
      }

      FMEOPolygon fmeoPolygon = dotNetSimpleArea as FMEOPolygon;
      if (fmeoPolygon != null)
      {
        fmeoPolygon.OwnsNative = ownsNative;
        return;
      }
    }

    /// <summary>
    /// Simple solids are tried first, and ExtractNativeSimpleSolid also recognises FMEOCSGSolid.
    /// The CSG branch below is therefore reached only by a CSG wrapper that does not implement
    /// IFMEOSimpleSolid.
    /// </summary>
    internal static unsafe fme.v1_1.ISolid* ExtractNativeSolid(IFMEOSolid dotNetSolid)
    {
      if (dotNetSolid == null)
        return null;

      // Solid
      IFMEOSimpleSolid fmeoSimpleSolid = dotNetSolid as IFMEOSimpleSolid;
      if (fmeoSimpleSolid != null)
      {
        return (fme.v1_1.ISolid*)FMEOGeometryTools.ExtractNativeSimpleSolid(fmeoSimpleSolid);
      }

      FMEOCompositeSolid fmeoCompositeSolid = dotNetSolid as FMEOCompositeSolid;
      if (fmeoCompositeSolid != null)
      {
        return (fme.v1_1.ISolid*)fmeoCompositeSolid.NativeFMECompositeSolid;
      }

      FMEOCSGSolid fmeoCSGSolid = dotNetSolid as FMEOCSGSolid;
      if (fmeoCSGSolid != null)
      {
        return (fme.v1_1.ISolid*)fmeoCSGSolid.NativeFMECSGSolid;
      }
      return null;
    }

    /// <summary>
    /// Sets ownership for solids using the same three-way split as ExtractNativeSolid: simple
    /// solids, then composite, then CSG.
    /// </summary>
    internal static void ChangeSolidOwnership(IFMEOSolid dotNetSolid,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool ownsNative)
    {
      if (dotNetSolid == null)
        return;

      // Solid
      IFMEOSimpleSolid fmeoSimpleSolid = dotNetSolid as IFMEOSimpleSolid;
      if (fmeoSimpleSolid != null)
      {
        FMEOGeometryTools.ChangeSimpleSolidOwnership(fmeoSimpleSolid, ownsNative);
        return;
      }

      FMEOCompositeSolid fmeoCompositeSolid = dotNetSolid as FMEOCompositeSolid;
      if (fmeoCompositeSolid != null)
      {
        fmeoCompositeSolid.OwnsNative = ownsNative;
        return;
      }

      FMEOCSGSolid fmeoCSGSolid = dotNetSolid as FMEOCSGSolid;
      if (fmeoCSGSolid != null)
      {
        fmeoCSGSolid.OwnsNative = ownsNative;
        return;
      }
    }

    /// <summary>
    /// Tries box, B-Rep, CSG, extrusion and pipe in that order and returns null if none matches.
    /// </summary>
    internal static unsafe fme.v1_1.ISimpleSolid* ExtractNativeSimpleSolid(IFMEOSimpleSolid dotNetSimpleSolid)
    {
      if (dotNetSimpleSolid == null)
        return null;

      // Solid
      FMEOBox fmeoBox = dotNetSimpleSolid as FMEOBox;
      if (fmeoBox != null)
      {
        return (fme.v1_1.ISimpleSolid*)fmeoBox.NativeFMEBox;
      }

      FMEOBRepSolid fmeoBRepSolid = dotNetSimpleSolid as FMEOBRepSolid;
      if (fmeoBRepSolid != null)
      {
        return (fme.v1_1.ISimpleSolid*)fmeoBRepSolid.NativeFMEBRepSolid;
      }

      // CSG appears among the simple solids as well as in ExtractNativeSolid, so both routes
      // return the same native pointer for a CSG wrapper.
      FMEOCSGSolid fmeoCSGSolid = dotNetSimpleSolid as FMEOCSGSolid;
      if (fmeoCSGSolid != null)
      {
        return (fme.v1_1.ISimpleSolid*)fmeoCSGSolid.NativeFMECSGSolid;
      }

      FMEOExtrusion fmeoExtrusion = dotNetSimpleSolid as FMEOExtrusion;
      if (fmeoExtrusion != null)
      {
        return (fme.v1_1.ISimpleSolid*)fmeoExtrusion.NativeFMEExtrusion;
      }
      FMEOPipe fmeoPipe = dotNetSimpleSolid as FMEOPipe;
      if (fmeoPipe != null)
      {
        return (fme.v1_1.ISimpleSolid*)fmeoPipe.NativeFMEPipe;
      }
      return null;
    }

    /// <summary>
    /// Covers the same five classes as ExtractNativeSimpleSolid, but tests CSG last rather than
    /// third.
    /// </summary>
    internal static void ChangeSimpleSolidOwnership(IFMEOSimpleSolid dotNetSimpleSolid,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool ownsNative)
    {
      if (dotNetSimpleSolid == null)
        return;

      // Solid
      FMEOBox fmeoBox = dotNetSimpleSolid as FMEOBox;
      if (fmeoBox != null)
      {
        fmeoBox.OwnsNative = ownsNative;
        return;
      }

      FMEOBRepSolid fmeoBRepSolid = dotNetSimpleSolid as FMEOBRepSolid;
      if (fmeoBRepSolid != null)
      {
        fmeoBRepSolid.OwnsNative = ownsNative;
        return;
      }

      FMEOExtrusion fmeoExtrusion = dotNetSimpleSolid as FMEOExtrusion;
      if (fmeoExtrusion != null)
      {
        fmeoExtrusion.OwnsNative = ownsNative;
        return;
      }
      FMEOPipe fmeoPipe = dotNetSimpleSolid as FMEOPipe;
      if (fmeoPipe != null)
      {
        fmeoPipe.OwnsNative = ownsNative;
        return;
      }
      FMEOCSGSolid fmeoCSGSolid = dotNetSimpleSolid as FMEOCSGSolid;
      if (fmeoCSGSolid != null)
      {
        fmeoCSGSolid.OwnsNative = ownsNative;
        return;
      }
    }

    /// <summary>
    /// A simple surface is resolved through ExtractNativeSimpleSurface. Otherwise only a composite
    /// surface is recognised, and every other type yields null.
    /// </summary>
    internal static unsafe fme.v1_1.ISurface* ExtractNativeSurface(IFMEOSurface dotNetSurface)
    {
      if (dotNetSurface == null)
        return null;

      // Surface
      IFMEOSimpleSurface fmeoSimpleSurface = dotNetSurface as IFMEOSimpleSurface;
      if (fmeoSimpleSurface != null)
      {
        return (fme.v1_1.ISurface*)FMEOGeometryTools.ExtractNativeSimpleSurface(fmeoSimpleSurface);
      }

      FMEOCompositeSurface fmeoCompositeSurface = dotNetSurface as FMEOCompositeSurface;
      if (fmeoCompositeSurface != null)
      {
        return (fme.v1_1.ISurface*)fmeoCompositeSurface.NativeFMECompositeSurface;
      }
      return null;
    }

    /// <summary>
    /// Sets ownership for surfaces using the same split as ExtractNativeSurface.
    /// </summary>
    internal static void ChangeSurfaceOwnership(IFMEOSurface dotNetSurface,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool ownsNative)
    {
      if (dotNetSurface == null)
        return;

      // Surface
      IFMEOSimpleSurface fmeoSimpleSurface = dotNetSurface as IFMEOSimpleSurface;
      if (fmeoSimpleSurface != null)
      {
        FMEOGeometryTools.ChangeSimpleSurfaceOwnership(fmeoSimpleSurface, ownsNative);
        return;
      }

      FMEOCompositeSurface fmeoCompositeSurface = dotNetSurface as FMEOCompositeSurface;
      if (fmeoCompositeSurface != null)
      {
        fmeoCompositeSurface.OwnsNative = ownsNative;
        return;
      }
    }

    /// <summary>
    /// Recognises five simple surface classes: face, mesh, rectangle face, triangle fan and
    /// triangle strip. Any other class yields null.
    /// </summary>
    internal static unsafe fme.v1_1.ISimpleSurface* ExtractNativeSimpleSurface(IFMEOSimpleSurface dotNetSimpleSurface)
    {
      if (dotNetSimpleSurface == null)
        return null;

      // Surface
      FMEOFace fmeoFace = dotNetSimpleSurface as FMEOFace;
      if (fmeoFace != null)
      {
        return (fme.v1_1.ISimpleSurface*)fmeoFace.NativeFMEFace;
      }

      FMEOMesh fmeoMesh = dotNetSimpleSurface as FMEOMesh;
      if (fmeoMesh != null)
      {
        return (fme.v1_1.ISimpleSurface*)fmeoMesh.NativeFMEMesh;
      }

      FMEORectangleFace fmeoRectangleFace = dotNetSimpleSurface as FMEORectangleFace;
      if (fmeoRectangleFace != null)
      {
        return (fme.v1_1.ISimpleSurface*)fmeoRectangleFace.NativeFMERectangleFace;
      }

      FMEOTriangleFan fmeoTriangleFan = dotNetSimpleSurface as FMEOTriangleFan;
      if (fmeoTriangleFan != null)
      {
        return (fme.v1_1.ISimpleSurface*)fmeoTriangleFan.NativeFMETriangleFan;
      }

      FMEOTriangleStrip fmeoTriangleStrip = dotNetSimpleSurface as FMEOTriangleStrip;
      if (fmeoTriangleStrip != null)
      {
        return (fme.v1_1.ISimpleSurface*)fmeoTriangleStrip.NativeFMETriangleStrip;
      }
      return null;
    }

    /// <summary>
    /// Sets the ownership flag on the same five classes, in the same order as
    /// ExtractNativeSimpleSurface.
    /// </summary>
    internal static void ChangeSimpleSurfaceOwnership(IFMEOSimpleSurface dotNetSimpleSurface,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool ownsNative)
    {
      if (dotNetSimpleSurface == null)
        return;

      // Surface
      FMEOFace fmeoFace = dotNetSimpleSurface as FMEOFace;
      if (fmeoFace != null)
      {
        fmeoFace.OwnsNative = ownsNative;
        return;
      }

      FMEOMesh fmeoMesh = dotNetSimpleSurface as FMEOMesh;
      if (fmeoMesh != null)
      {
        fmeoMesh.OwnsNative = ownsNative;
        return;
      }
      FMEORectangleFace fmeoRectangleFace = dotNetSimpleSurface as FMEORectangleFace;
      if (fmeoRectangleFace != null)
      {
        fmeoRectangleFace.OwnsNative = ownsNative;
        return;
      }

      FMEOTriangleFan fmeoTriangleFan = dotNetSimpleSurface as FMEOTriangleFan;
      if (fmeoTriangleFan != null)
      {
        fmeoTriangleFan.OwnsNative = ownsNative;
        return;
      }

      FMEOTriangleStrip fmeoTriangleStrip = dotNetSimpleSurface as FMEOTriangleStrip;
      if (fmeoTriangleStrip != null)
      {
        fmeoTriangleStrip.OwnsNative = ownsNative;
        return;
      }
    }

    #endregion

    #region IFMEOGeometryTools Members

    #region IDisposable Members

    /// <summary>
    /// Dispose of this object.
    /// </summary>
    /// <param name="bDisposing">if set to <c>true</c> [b disposing].</param>
    protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool bDisposing)
    {
      // Only an explicit dispose (true) disposes the recorded wrappers; a false call does nothing.
      // This follows the usual dispose pattern, in which other managed objects are touched only
      // when disposing explicitly.
      if (bDisposing)
      {
        // Free the resources that belong to me.
        ReleaseResources();
      }
    }

    /// <summary>
    /// Request immediate garbage collector cleanup for this object.
    /// </summary>
    public void Dispose()
    {
      // Disposes every recorded wrapper first, then tells the runtime not to run a finalizer for
      // this instance.
      Dispose(true);
      System.GC.SuppressFinalize(this);

      System.GC.KeepAlive(this);
    }
    #endregion

    #endregion

  }

  internal sealed unsafe partial class FMEOGeometryTools
  {
    /// <summary>
    /// Wraps a native geometry of any kind in its wrapper, by the geometry class the native side
    /// gives for it. A clothoid has a class number of its own on the native side.
    /// </summary>
    internal static IFMEOGeometry CreateGeometryWrapper(FMEOSession session, fme.v1_1.IGeometry* geometry,
                                                        bool ownsNative)
    {
      // Null yields null here. Wrap differs: it treats a null pointer as a failed native call and
      // throws.
      if (geometry == null)
      {
        return null;
      }
      // The class number is read once from the native object. It selects the wrapper type, and the
      // pointer is then reinterpreted as the matching native interface.
      int geometryClass = geometry->getGeometryClass();
      // The switch below has no clothoid case. Moving this test after the switch would send
      // clothoids to the default branch, unless their number matched some other case.
      if (geometryClass == fme.v1_1.IClothoid.ClothoidGeometryClass)
      {
        return new FMEOClothoid(session, (fme.v1_1.IClothoid*)geometry, ownsNative);
      }
      // Casting an int to an enum never fails in C#, so class numbers outside the listed cases
      // still reach the switch and end in the default branch.
      switch ((FMEOGeometryClass)geometryClass)
      {
        case FMEOGeometryClass.IFMEONull:
          return new FMEONull(session, (fme.v1_1.INull*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEODonut:
          return new FMEODonut(session, (fme.v1_1.IDonut*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOEllipse:
          return new FMEOEllipse(session, (fme.v1_1.IEllipse*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOPolygon:
          return new FMEOPolygon(session, (fme.v1_1.IPolygon*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOPath:
          return new FMEOPath(session, (fme.v1_1.IPath*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOArc:
          return new FMEOArc(session, (fme.v1_1.IArc*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOLine:
          return new FMEOLine(session, (fme.v1_1.ILine*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOPoint:
          return new FMEOPoint(session, (fme.v1_1.IPoint*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOText:
          return new FMEOText(session, (fme.v1_1.IText*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOAggregate:
          return new FMEOAggregate(session, (fme.v1_1.IAggregate*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOMultiArea:
          return new FMEOMultiArea(session, (fme.v1_1.IMultiArea*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOMultiCurve:
          return new FMEOMultiCurve(session, (fme.v1_1.IMultiCurve*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOMultiPoint:
          return new FMEOMultiPoint(session, (fme.v1_1.IMultiPoint*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOMultiText:
          return new FMEOMultiText(session, (fme.v1_1.IMultiText*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOMultiSurface:
          return new FMEOMultiSurface(session, (fme.v1_1.IMultiSurface*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOMultiSolid:
          return new FMEOMultiSolid(session, (fme.v1_1.IMultiSolid*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOFace:
          return new FMEOFace(session, (fme.v1_1.IFace*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOBRepSolid:
          return new FMEOBRepSolid(session, (fme.v1_1.IBRepSolid*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOCompositeSolid:
          return new FMEOCompositeSolid(session, (fme.v1_1.ICompositeSolid*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOCompositeSurface:
          return new FMEOCompositeSurface(session, (fme.v1_1.ICompositeSurface*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOCSGSolid:
          return new FMEOCSGSolid(session, (fme.v1_1.ICSGSolid*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOBox:
          return new FMEOBox(session, (fme.v1_1.IBox*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOExtrusion:
          return new FMEOExtrusion(session, (fme.v1_1.IExtrusion*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOPipe:
          return new FMEOPipe(session, (fme.v1_1.IPipe*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEORectangleFace:
          return new FMEORectangleFace(session, (fme.v1_1.IRectangleFace*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOTriangleFan:
          return new FMEOTriangleFan(session, (fme.v1_1.ITriangleFan*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOTriangleStrip:
          return new FMEOTriangleStrip(session, (fme.v1_1.ITriangleStrip*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOMesh:
          return new FMEOMesh(session, (fme.v1_1.IMesh*)geometry, ownsNative);
        case FMEOGeometryClass.IFMEOOrientedArc:
          return new FMEOOrientedArc(session, (fme.v1_1.IOrientedArc*)geometry, ownsNative);
        // An unknown class number throws, with the number in the message. No wrapper is created,
        // so nothing on the managed side takes the native object.
        default:
          throw new FMEOException("Unknown native geometry class " + geometryClass);
      }
    }

    // Points, lines, arcs, clothoids, paths and the shared curve operations.
    public IFMEOCurve AppendCurve(IFMEOCurve startCurve, IFMEOCurve endCurve)
    {
      // Both inputs are unwrapped with the curve helper and keep their ownership. Curve wraps the
      // result and throws the session's error if the native call returned null.
      return Curve(fmeGeometryTools_->appendCurve(NativeCurve(startCurve, "AppendCurve"),
                                                  NativeCurve(endCurve, "AppendCurve")));
    }

    public IFMEOCurve CloseCurve(IFMEOCurve curve)
    {
      // The closed curve is a new owned wrapper. The input curve wrapper is left as it was.
      return Curve(fmeGeometryTools_->closeCurve(NativeCurve(curve, "CloseCurve")));
    }

    public IFMEOLine ConvertToLine(IFMEOCurve curve)
    {
      // The FMEOLine constructor is called directly rather than through Wrap, so a null native
      // result is not turned into the session's error on this path.
      return new FMEOLine(dotNetSession_, fmeGeometryTools_->convertToLine(NativeCurve(curve, "ConvertToLine")), true);
    }

    public IFMEOArc CreateArcBy3Points(IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint)
    {
      // The three points are passed in start, mid, end order. The arc is wrapped through Arc,
      // which throws on a null result and on a result that is not an arc.
      return Arc(fmeGeometryTools_->createArcBy3Points(FMEOGeometryBase.NativePoint(startPoint, "CreateArcBy3Points"),
                                                       FMEOGeometryBase.NativePoint(midPoint, "CreateArcBy3Points"),
                                                       FMEOGeometryBase.NativePoint(endPoint, "CreateArcBy3Points")));
    }

    public IFMEOArc CreateArcByBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, double bulgeAngle)
    {
      // The bulge angle is passed to the native side unchanged; only the two end points are
      // unwrapped.
      return Arc(fmeGeometryTools_->createArcByBulge(FMEOGeometryBase.NativePoint(startPoint, "CreateArcByBulge"),
                                                     FMEOGeometryBase.NativePoint(endPoint, "CreateArcByBulge"),
                                                     bulgeAngle));
    }

    public IFMEOArc CreateArcByCenterPoint(IFMEOPoint centerPoint, double rotation, double primaryRadius,
                                           double secondaryRadius, double startAngle, double sweepAngle)
    {
      // Passes null for the start and end points. CreateArcByCenterPointSE calls the same native
      // function and supplies them.
      return Arc(fmeGeometryTools_->createArcByCenterPoint(FMEOGeometryBase.NativePoint(centerPoint,
                                                                                        "CreateArcByCenterPoint"),
                                                           rotation, primaryRadius, secondaryRadius, startAngle,
                                                           sweepAngle, null, null));
    }

    public IFMEOArc CreateArcByCenterPointSE(IFMEOPoint centerPoint, double rotation, double primaryRadius,
                                             double secondaryRadius, double startAngle, double sweepAngle,
                                             IFMEOPoint startPoint, IFMEOPoint endPoint)
    {
      // Same native call as CreateArcByCenterPoint, with the two extra points unwrapped under this
      // method's own name.
      return Arc(fmeGeometryTools_->createArcByCenterPoint(FMEOGeometryBase.NativePoint(centerPoint,
                                                                                        "CreateArcByCenterPointSE"),
                                                           rotation, primaryRadius, secondaryRadius, startAngle,
                                                           sweepAngle,
                                                           FMEOGeometryBase.NativePoint(startPoint,
                                                                                        "CreateArcByCenterPointSE"),
                                                           FMEOGeometryBase.NativePoint(endPoint,
                                                                                        "CreateArcByCenterPointSE")));
    }

    public IFMEOArc CreateArcCopy(IFMEOArc arc)
    {
      // A failed native copy makes CreateGeometryWrapper return null, and the cast lets null
      // through. A copy of a different kind would throw InvalidCastException at the cast.
      return (IFMEOArc)CreateGeometryCopy(arc, "CreateArcCopy");
    }

    public IFMEOCurve CreateCurveCopy(IFMEOCurve curve)
    {
      return (IFMEOCurve)CreateGeometryCopy(curve, "CreateCurveCopy");
    }

    public IFMEOGeometry CreateGeometryCopy(IFMEOGeometry geometry)
    {
      return CreateGeometryCopy(geometry, "CreateGeometryCopy");
    }

    public IFMEOLine CreateLine()
    {
      // Creates a 2D line, the same as calling CreateLineWithDimension(false).
      return CreateLineWithDimension(false);
    }

    public IFMEOLine CreateLineCopy(IFMEOLine line)
    {
      return (IFMEOLine)CreateGeometryCopy(line, "CreateLineCopy");
    }

    public IFMEOLine CreateLineWithDimension(bool is3D)
    {
      // The dimension flag goes straight to the native constructor, and the new line wrapper owns
      // its native object.
      return new FMEOLine(dotNetSession_, fmeGeometryTools_->createLine(is3D), true);
    }

    public IFMEOLine CreateLineXY(UInt32 noOfPoints, double[] xCoords, double[] yCoords)
    {
      // A 2D line: the z array is passed as null.
      return Line(fmeGeometryTools_->createLineXYZ(noOfPoints, xCoords, yCoords, null));
    }

    public IFMEOLine CreateLineXYZ(UInt32 noOfPoints, double[] xCoords, double[] yCoords, double[] zCoords)
    {
      // A null z array is replaced with an empty array here, whereas CreateLineXY passes null.
      return Line(fmeGeometryTools_->createLineXYZ(noOfPoints, xCoords, yCoords, zCoords ?? new double[0]));
    }

    public IFMEOPath CreatePath()
    {
      // Creates an empty path, owned by the new wrapper.
      return new FMEOPath(dotNetSession_, fmeGeometryTools_->createPath(), true);
    }

    public IFMEOPath CreatePathCopy(IFMEOPath path)
    {
      return (IFMEOPath)CreateGeometryCopy(path, "CreatePathCopy");
    }

    public IFMEOPoint CreatePoint()
    {
      // A point at the origin flagged as 2D, the same as CreatePointXY(0, 0).
      return new FMEOPoint(dotNetSession_, fmeGeometryTools_->createPoint(0, 0, 0, false), true);
    }

    public IFMEOPoint CreatePointCopy(IFMEOPoint point)
    {
      return (IFMEOPoint)CreateGeometryCopy(point, "CreatePointCopy");
    }

    public IFMEOPoint CreatePointXY(double x, double y)
    {
      // The z value is fixed at 0 with the 3D flag off, so CreatePointXY(4, 5) gives a 2D point at
      // (4, 5).
      return new FMEOPoint(dotNetSession_, fmeGeometryTools_->createPoint(x, y, 0, false), true);
    }

    public IFMEOPoint CreatePointXYZ(double x, double y, double z)
    {
      // Only this variant sets the 3D flag. For example, CreatePointXYZ(4, 5, 0) is 3D even though
      // z is 0.
      return new FMEOPoint(dotNetSession_, fmeGeometryTools_->createPoint(x, y, z, true), true);
    }

    public IFMEOSegment CreateSegmentCopy(IFMEOSegment segment)
    {
      return (IFMEOSegment)CreateGeometryCopy(segment, "CreateSegmentCopy");
    }

    public void DestroyGeometry(IFMEOGeometry geometry)
    {
      if (geometry == null)
      {
        // A null argument throws instead of being ignored. Destroying a geometry only calls its
        // Dispose; it is not removed from any reference table here.
        throw new FMEOException(0, "DestroyGeometry()");
      }
      geometry.Dispose();
    }

    public IFMEOCurve ExtendToCurve(IFMEOCurve startCurve, IFMEOCurve endCurve)
    {
      return Curve(fmeGeometryTools_->extendToCurve(NativeCurve(startCurve, "ExtendToCurve"),
                                                    NativeCurve(endCurve, "ExtendToCurve")));
    }

    public IFMEOCurve ExtendToPoint(IFMEOCurve curve, IFMEOPoint point)
    {
      // Reads x, y and z from the native point and the 3D flag from the wrapper, then makes the
      // same native extendToPoint call used by the XY and XYZ variants.
      fme.v1_1.IPoint* p = FMEOGeometryBase.NativePoint(point, "ExtendToPoint");
      return Curve(fmeGeometryTools_->extendToPoint(NativeCurve(curve, "ExtendToPoint"), p->getX(), p->getY(),
                                                    p->getZ(), point.Is3D()));
    }

    public IFMEOCurve ExtendToPointXY(IFMEOCurve curve, double x, double y)
    {
      // A 2D extension: z is 0 and the 3D flag is off.
      return Curve(fmeGeometryTools_->extendToPoint(NativeCurve(curve, "ExtendToPointXY"), x, y, 0, false));
    }

    public IFMEOCurve ExtendToPointXYZ(IFMEOCurve curve, double x, double y, double z)
    {
      // The 3D flag is always on here, whatever the dimension of the input curve.
      return Curve(fmeGeometryTools_->extendToPoint(NativeCurve(curve, "ExtendToPointXYZ"), x, y, z, true));
    }

    public IFMEOGeometry Offset(IFMEOGeometry geometry, IFMEOPoint offsetPoint)
    {
      fme.v1_1.IPoint* by = FMEOGeometryBase.NativePoint(offsetPoint, "Offset");
      // Offset, Rotate2D, Scale, Force2D and MatrixTransform all wrap through
      // CreateGeometryWrapper, so a null native result comes back as null instead of the session's
      // error.
      return CreateGeometryWrapper(dotNetSession_,
                                   fmeGeometryTools_->offset(FMEOGeometryBase.NativeGeometry(geometry, "Offset"), by),
                                   true);
    }

    public IFMEOGeometry Rotate2D(IFMEOGeometry geometry, IFMEOPoint centerPoint, double angle)
    {
      // The centre point is unwrapped before the geometry. The angle is passed through unchanged.
      fme.v1_1.IPoint* center = FMEOGeometryBase.NativePoint(centerPoint, "Rotate2D");
      return CreateGeometryWrapper(dotNetSession_,
                                   fmeGeometryTools_->rotate2D(FMEOGeometryBase.NativeGeometry(geometry, "Rotate2D"),
                                                               center, angle), true);
    }

    public IFMEOGeometry Scale(IFMEOGeometry geometry, double xScale, double yScale, double zScale)
    {
      // Each axis factor is passed separately. For example, (2, 2, 1) doubles x and y and leaves z
      // as it is.
      return CreateGeometryWrapper(dotNetSession_,
                                   fmeGeometryTools_->scale(FMEOGeometryBase.NativeGeometry(geometry, "Scale"), xScale,
                                                            yScale, zScale), true);
    }

    public IFMEOCurve RefineCurve(IFMEOCurve sourceCurve, UInt32 refinementOptions)
    {
      // The refinement options are passed through as an unsigned integer without any check. The
      // result goes through Curve and throws on null.
      return Curve(fmeGeometryTools_->refineCurve(NativeCurve(sourceCurve, "RefineCurve"), refinementOptions));
    }

    public IFMEOArc SetArcRotation(IFMEOArc arc, double rotation)
    {
      // Returns a changed copy owned by the caller and leaves the input arc unchanged. The three
      // SetArc methods below work the same way.
      IFMEOArc copy = CreateArcCopy(arc);
      copy.SetRotation(rotation);
      return copy;
    }

    public IFMEOArc SetArcPrimaryRadius(IFMEOArc arc, double primaryRadius)
    {
      IFMEOArc copy = CreateArcCopy(arc);
      copy.SetPrimaryRadius(primaryRadius);
      return copy;
    }

    public IFMEOArc SetArcSecondaryRadius(IFMEOArc arc, double secondaryRadius)
    {
      IFMEOArc copy = CreateArcCopy(arc);
      copy.SetSecondaryRadius(secondaryRadius);
      return copy;
    }

    public IFMEOArc SetArcSweepAngle(IFMEOArc arc, double sweepAngle)
    {
      IFMEOArc copy = CreateArcCopy(arc);
      copy.SetSweepAngle(sweepAngle);
      return copy;
    }

    public IFMEOCurve CloseCurve3D(IFMEOCurve curve, FMEOCloseCurve3D mode)
    {
      // The close mode enum is passed to the native side as its integer value.
      return Curve(fmeGeometryTools_->closeCurve3D(NativeCurve(curve, "CloseCurve3D"), (int)mode));
    }

    public IFMEOGeometry Force2D(IFMEOGeometry geometry)
    {
      // The flattened result is a new geometry. The input keeps its own wrapper and ownership.
      return CreateGeometryWrapper(dotNetSession_,
                                   fmeGeometryTools_->force2D(FMEOGeometryBase.NativeGeometry(geometry, "Force2D")),
                                   true);
    }

    public IFMEOGeometry MatrixTransform(IFMEOGeometry geometry, double m11, double m12, double m13, double m14,
                                         double m21, double m22, double m23, double m24, double m31, double m32,
                                         double m33, double m34)
    {
      // Packs the twelve values row by row: m11 to m14 go to indexes 0 to 3, m21 to m24 to 4 to 7,
      // and m31 to m34 to 8 to 11. For example, m23 lands at index 6.
      double[] m = { m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34 };
      return CreateGeometryWrapper(dotNetSession_,
        fmeGeometryTools_->matrixTransform(FMEOGeometryBase.NativeGeometry(geometry, "MatrixTransform"), m), true);
    }

    public IFMEOArc CreateArcByRadius(IFMEOPoint startPoint, IFMEOPoint endPoint, double radius, bool counterClockwise)
    {
      // The radius and the direction flag are passed unchanged. The result goes through Arc and
      // throws when it is null or not an arc.
      return Arc(fmeGeometryTools_->createArcByRadius(FMEOGeometryBase.NativePoint(startPoint, "CreateArcByRadius"),
                                                      FMEOGeometryBase.NativePoint(endPoint, "CreateArcByRadius"),
                                                      radius, counterClockwise));
    }

    public IFMEOOrientedArc CreateOrientedArcCopy(IFMEOOrientedArc orientedArc)
    {
      return (IFMEOOrientedArc)CreateGeometryCopy(orientedArc, "CreateOrientedArcCopy");
    }

    public IFMEOOrientedArc CreateOrientedArcWithMatrix(IFMEOArc arc, FMEOCoord3D startCoord, FMEOCoord3D endCoord,
                                                        double[, ] matrix)
    {
      // The start and end coordinates become three-element arrays, and the 3D flag is set.
      return OrientedArc(arc, new[] { startCoord.X, startCoord.Y, startCoord.Z },
                         new[] { endCoord.X, endCoord.Y, endCoord.Z }, matrix, true, "CreateOrientedArcWithMatrix");
    }

    public IFMEOOrientedArc Create2DArcWithMatrix(IFMEOArc arc, FMEOCoord2D startCoord, FMEOCoord2D endCoord,
                                                  double[, ] matrix)
    {
      // The 2D variant fills z with 0 and clears the 3D flag. For example, a start of (1, 2) is
      // sent as {1, 2, 0}.
      return OrientedArc(arc, new[] { startCoord.X, startCoord.Y, 0 }, new[] { endCoord.X, endCoord.Y, 0 }, matrix,
                         false, "Create2DArcWithMatrix");
    }

    public IFMEOClothoid CreateClothoidCopy(IFMEOClothoid clothoid)
    {
      return (IFMEOClothoid)CreateGeometryCopy(clothoid, "CreateClothoidCopy");
    }

    public IFMEOClothoid CreateClothoid(IFMEOPoint startPoint, IFMEOPoint endPoint, double[, ] matrix,
                                        FMEOCoord3D localStartCoord, double localEndZ, double startDirection,
                                        double startCurvature, double endCurvature, double localLength)
    {
      // Goes through Curve, so a null native result throws the session's error. The cast to
      // IFMEOClothoid then works because CreateGeometryWrapper builds an FMEOClothoid for the
      // clothoid class number.
      return (IFMEOClothoid)Curve((fme.v1_1.ICurve*)fmeGeometryTools_->createClothoid(FMEOGeometryBase.NativePoint(startPoint,
        "CreateClothoid"), FMEOGeometryBase.NativePoint(endPoint, "CreateClothoid"), matrix, new[] { localStartCoord.X,
        localStartCoord.Y, localStartCoord.Z }, localEndZ, startDirection, startCurvature, endCurvature, localLength));
    }

    /// <summary>
    /// Unwraps through the general NativeGeometry helper and reinterprets the pointer as a curve.
    /// No curve-specific check is made here.
    /// </summary>
    private static fme.v1_1.ICurve* NativeCurve(IFMEOCurve curve, string method)
    {
      return (fme.v1_1.ICurve*)FMEOGeometryBase.NativeGeometry(curve, method);
    }

    /// <summary>
    /// Every public copy method ends here. The copy is owned by its new wrapper, and a null native
    /// copy is returned as null.
    /// </summary>
    private IFMEOGeometry CreateGeometryCopy(IFMEOGeometry geometry, string method)
    {
      return CreateGeometryWrapper(dotNetSession_,
                                   fmeGeometryTools_->createGeometryCopy(FMEOGeometryBase.NativeGeometry(geometry,
                                                                                                         method)),
                                   true);
    }

    private IFMEOCurve Curve(fme.v1_1.ICurve* curve)
    {
      // Wrap throws the session's error on null. The cast to IFMEOCurve throws
      // InvalidCastException if the native side returned a geometry that is not a curve.
      return (IFMEOCurve)Wrap(dotNetSession_, (fme.v1_1.IGeometry*)curve, true);
    }

    private IFMEOLine Line(fme.v1_1.ILine* line)
    {
      // A line is wrapped as a curve first and then narrowed to IFMEOLine, so a result of another
      // kind throws at the cast.
      return (IFMEOLine)Curve((fme.v1_1.ICurve*)line);
    }

    private IFMEOArc Arc(fme.v1_1.IArc* arc)
    {
      // Narrows the result to IFMEOArc in the same way as Line narrows to IFMEOLine.
      return (IFMEOArc)Curve((fme.v1_1.ICurve*)arc);
    }

    private IFMEOOrientedArc OrientedArc(IFMEOArc arc, double[] start, double[] end, double[, ] matrix, bool is3D,
                                         string method)
    {
      // The arc is unwrapped through NativeCurve and reinterpreted as a native arc before the
      // native call. The arc wrapper keeps its ownership.
      return (IFMEOOrientedArc)Curve((fme.v1_1.ICurve*)fmeGeometryTools_->createOrientedArcWithMatrix((fme.v1_1.IArc*)NativeCurve(arc,
        method), start, end, matrix, is3D));
    }

    // Areas, donuts, ellipses, text, null, aggregates, the multi kinds and the XML pair.
    public IFMEOArc CloseArcAsEllipse(IFMEOArc arc)
    {
      // Built with the arc constructor directly, so a null result is not turned into the session's
      // error. The input arc keeps its ownership.
      return new FMEOArc(dotNetSession_,
                         fmeGeometryTools_->closeArcAsEllipse((fme.v1_1.IArc*)NativeCurve(arc, "CloseArcAsEllipse")),
                         true);
    }

    public IFMEOAggregate CreateAggregate()
    {
      // Creates an empty aggregate, owned by the new wrapper.
      return new FMEOAggregate(dotNetSession_, fmeGeometryTools_->createAggregate(), true);
    }

    public IFMEOAggregate CreateAggregateCopy(IFMEOAggregate aggregate)
    {
      return (IFMEOAggregate)CreateGeometryCopy(aggregate, "CreateAggregateCopy");
    }

    public IFMEOArea CreateAreaCopy(IFMEOArea area)
    {
      return (IFMEOArea)CreateGeometryCopy(area, "CreateAreaCopy");
    }

    public IFMEODonut CreateDonutByCurve(IFMEOCurve outerBoundary)
    {
      // The boundary gives up ownership only after Wrap succeeds. If the native call fails, Wrap
      // throws first and the caller's curve still owns its native object.
      IFMEODonut made = (IFMEODonut)Wrap(dotNetSession_,
        (fme.v1_1.IGeometry*)fmeGeometryTools_->createDonutByCurve(NativeCurve(outerBoundary, "CreateDonutByCurve")),
        true);
      ChangeGeometryOwnership(outerBoundary, false);
      return made;
    }

    public IFMEODonut CreateDonutBySimpleArea(IFMEOSimpleArea outerBoundary)
    {
      // Here ownership is given up right after the native call returns, before the donut wrapper
      // is built.
      fme.v1_1.IDonut* made = fmeGeometryTools_->createDonutBySimpleArea((fme.v1_1.ISimpleArea*)FMEOGeometryBase.NativeGeometry(outerBoundary,
        "CreateDonutBySimpleArea"));
      ChangeGeometryOwnership(outerBoundary, false);
      return new FMEODonut(dotNetSession_, made, true);
    }

    public IFMEODonut CreateDonutCopy(IFMEODonut donut)
    {
      return (IFMEODonut)CreateGeometryCopy(donut, "CreateDonutCopy");
    }

    public IFMEOEllipse CreateEllipseByArc(IFMEOArc boundary)
    {
      // The arc is read as the ellipse's boundary, and its wrapper keeps ownership of it.
      return new FMEOEllipse(dotNetSession_,
                             fmeGeometryTools_->createEllipseByArc((fme.v1_1.IArc*)NativeCurve(boundary,
                                                                                               "CreateEllipseByArc")),
                             true);
    }

    public IFMEOEllipse CreateEllipseByCenterPoint(IFMEOPoint centerPoint, double primaryRadius, double secondaryRadius,
                                                   double rotation, FMEOOrientationRule orientation)
    {
      // The orientation rule enum is passed as an int, together with both radii and the rotation.
      fme.v1_1.IPoint* center = FMEOGeometryBase.NativePoint(centerPoint, "CreateEllipseByCenterPoint");
      return new FMEOEllipse(dotNetSession_,
                             fmeGeometryTools_->createEllipseByCenterPoint(center, primaryRadius, secondaryRadius,
                                                                           rotation, (int)orientation), true);
    }

    public IFMEOEllipse CreateEllipseCopy(IFMEOEllipse ellipse)
    {
      return (IFMEOEllipse)CreateGeometryCopy(ellipse, "CreateEllipseCopy");
    }

    public IFMEOGeometry CreateGeometryFromXML(string geometryDef)
    {
      // The XML string goes to the native side as it is. A null result becomes the session's error
      // through Wrap.
      return Wrap(dotNetSession_, fmeGeometryTools_->createGeometryFromXML(geometryDef), true);
    }

    public IFMEOMultiArea CreateMultiArea()
    {
      return new FMEOMultiArea(dotNetSession_, fmeGeometryTools_->createMultiArea(), true);
    }

    public IFMEOMultiArea CreateMultiAreaCopy(IFMEOMultiArea multiArea)
    {
      return (IFMEOMultiArea)CreateGeometryCopy(multiArea, "CreateMultiAreaCopy");
    }

    public IFMEOMultiArea CreateMultiAreaFromAggregate(IFMEOAggregate aggregate)
    {
      // The aggregate wrapper's ownership is not changed here, unlike in the donut and polygon
      // constructors. The new multi-area goes through Wrap and throws on null.
      fme.v1_1.IAggregate* parts = (fme.v1_1.IAggregate*)FMEOGeometryBase.NativeGeometry(aggregate,
        "CreateMultiAreaFromAggregate");
      return (IFMEOMultiArea)Wrap(dotNetSession_,
                                  (fme.v1_1.IGeometry*)fmeGeometryTools_->createMultiAreaFromAggregate(parts), true);
    }

    public IFMEOMultiCurve CreateMultiCurve()
    {
      return new FMEOMultiCurve(dotNetSession_, fmeGeometryTools_->createMultiCurve(), true);
    }

    public IFMEOMultiCurve CreateMultiCurveCopy(IFMEOMultiCurve multiCurve)
    {
      return (IFMEOMultiCurve)CreateGeometryCopy(multiCurve, "CreateMultiCurveCopy");
    }

    public IFMEOMultiCurve CreateMultiCurveFromAggregate(IFMEOAggregate aggregate)
    {
      // Same pattern as CreateMultiAreaFromAggregate, but for curves. The multi-point and
      // multi-text versions below also follow it.
      fme.v1_1.IAggregate* parts = (fme.v1_1.IAggregate*)FMEOGeometryBase.NativeGeometry(aggregate,
        "CreateMultiCurveFromAggregate");
      return (IFMEOMultiCurve)Wrap(dotNetSession_,
                                   (fme.v1_1.IGeometry*)fmeGeometryTools_->createMultiCurveFromAggregate(parts), true);
    }

    public IFMEOMultiPoint CreateMultiPoint()
    {
      return new FMEOMultiPoint(dotNetSession_, fmeGeometryTools_->createMultiPoint(), true);
    }

    public IFMEOMultiPoint CreateMultiPointCopy(IFMEOMultiPoint multiPoint)
    {
      return (IFMEOMultiPoint)CreateGeometryCopy(multiPoint, "CreateMultiPointCopy");
    }

    public IFMEOMultiPoint CreateMultiPointFromAggregate(IFMEOAggregate aggregate)
    {
      fme.v1_1.IAggregate* parts = (fme.v1_1.IAggregate*)FMEOGeometryBase.NativeGeometry(aggregate,
        "CreateMultiPointFromAggregate");
      return (IFMEOMultiPoint)Wrap(dotNetSession_,
                                   (fme.v1_1.IGeometry*)fmeGeometryTools_->createMultiPointFromAggregate(parts), true);
    }

    public IFMEOMultiText CreateMultiText()
    {
      return new FMEOMultiText(dotNetSession_, fmeGeometryTools_->createMultiText(), true);
    }

    public IFMEOMultiText CreateMultiTextCopy(IFMEOMultiText multiText)
    {
      return (IFMEOMultiText)CreateGeometryCopy(multiText, "CreateMultiTextCopy");
    }

    public IFMEOMultiText CreateMultiTextFromAggregate(IFMEOAggregate aggregate)
    {
      fme.v1_1.IAggregate* parts = (fme.v1_1.IAggregate*)FMEOGeometryBase.NativeGeometry(aggregate,
        "CreateMultiTextFromAggregate");
      return (IFMEOMultiText)Wrap(dotNetSession_,
                                  (fme.v1_1.IGeometry*)fmeGeometryTools_->createMultiTextFromAggregate(parts), true);
    }

    public IFMEONull CreateNull()
    {
      // Creates a null geometry, which is a geometry of its own class and not a null reference.
      return new FMEONull(dotNetSession_, fmeGeometryTools_->createNull(), true);
    }

    public IFMEONull CreateNullCopy(IFMEONull fmeNull)
    {
      return (IFMEONull)CreateGeometryCopy(fmeNull, "CreateNullCopy");
    }

    public IFMEOPolygon CreatePolygonByCurve(IFMEOCurve boundary)
    {
      // As with the curve-based donut, the boundary gives up ownership only after the polygon has
      // been wrapped successfully.
      IFMEOPolygon made = (IFMEOPolygon)Wrap(dotNetSession_,
        (fme.v1_1.IGeometry*)fmeGeometryTools_->createPolygonByCurve(NativeCurve(boundary, "CreatePolygonByCurve")),
        true);
      ChangeGeometryOwnership(boundary, false);
      return made;
    }

    public IFMEOPolygon CreatePolygonCopy(IFMEOPolygon polygon)
    {
      return (IFMEOPolygon)CreateGeometryCopy(polygon, "CreatePolygonCopy");
    }

    public IFMEOSimpleArea CreateSimpleAreaByCurve(IFMEOCurve boundary)
    {
      // The native side returns either a polygon or an ellipse, and the type check below decides
      // whether the boundary became part of the result.
      IFMEOSimpleArea made = (IFMEOSimpleArea)Wrap(dotNetSession_,
        (fme.v1_1.IGeometry*)fmeGeometryTools_->createSimpleAreaByCurve(NativeCurve(boundary,
        "CreateSimpleAreaByCurve")), true);
      // An ellipse takes the closed arc's values, not the arc: the caller keeps it.
      if (made is IFMEOPolygon)
      {
        ChangeGeometryOwnership(boundary, false);
      }
      return made;
    }

    public IFMEOSimpleArea CreateSimpleAreaCopy(IFMEOSimpleArea simpleArea)
    {
      return (IFMEOSimpleArea)CreateGeometryCopy(simpleArea, "CreateSimpleAreaCopy");
    }

    public IFMEOText CreateTextByLocation(IFMEOGeometry location, string textString, double textSize,
                                          double textRotation)
    {
      // Calls the encoded variant with a null encoding, so the location's ownership is released
      // there as well.
      return CreateTextByLocationEncoded(location, textString, null, textSize, textRotation);
    }

    public IFMEOText CreateTextCopy(IFMEOText text)
    {
      return (IFMEOText)CreateGeometryCopy(text, "CreateTextCopy");
    }

    public string CreateXMLFromGeometry(IFMEOGeometry geometry)
    {
      // The XML string is returned directly, and the geometry's ownership is not changed.
      return fmeGeometryTools_->createXMLFromGeometry(FMEOGeometryBase.NativeGeometry(geometry,
                                                                                      "CreateXMLFromGeometry"));
    }

    public IFMEOGeometry ExtractTextLocation(IFMEOText text)
    {
      // The location comes back as a new owned wrapper, and the text wrapper is not changed.
      return Wrap(dotNetSession_,
        fmeGeometryTools_->extractTextLocation((fme.v1_1.IText*)FMEOGeometryBase.NativeGeometry(text,
        "ExtractTextLocation")), true);
    }

    public int GetPartCount(IFMEOGeometry geometry, bool recursive, bool splitDonuts, bool splitPaths)
    {
      // The three flags are passed through unchanged. The count is returned as the native side
      // reports it.
      return fmeGeometryTools_->getPartCount(FMEOGeometryBase.NativeGeometry(geometry, "GetPartCount"), recursive,
                                             splitDonuts, splitPaths);
    }

    public IFMEOGeometry Join(IFMEOGeometry firstGeom, IFMEOGeometry secondGeom, bool aggregatable)
    {
      // The first input is unwrapped before the second. Both inputs stay with their wrappers, and
      // the joined result is a new wrapper created through Wrap.
      fme.v1_1.IGeometry* first = FMEOGeometryBase.NativeGeometry(firstGeom, "Join");
      return Wrap(dotNetSession_,
                  fmeGeometryTools_->join(first, FMEOGeometryBase.NativeGeometry(secondGeom, "Join"), aggregatable),
                  true);
    }

    public IFMEOArea RefineArea(IFMEOArea sourceArea, UInt32 refinementOptions)
    {
      // Reinterprets the unwrapped pointer as a native area. A null result comes back as null,
      // because this path does not use Wrap.
      fme.v1_1.IArea* area = (fme.v1_1.IArea*)FMEOGeometryBase.NativeGeometry(sourceArea, "RefineArea");
      return (IFMEOArea)CreateGeometryWrapper(dotNetSession_,
                                              (fme.v1_1.IGeometry*)fmeGeometryTools_->refineArea(area,
                                                                                                 refinementOptions),
                                              true);
    }

    public IFMEOGeometry RefineGeometry(IFMEOGeometry sourceGeometry, UInt32 refinementOptions)
    {
      fme.v1_1.IGeometry* geometry = FMEOGeometryBase.NativeGeometry(sourceGeometry, "RefineGeometry");
      // Same null behaviour as RefineArea, for any geometry kind.
      return CreateGeometryWrapper(dotNetSession_, fmeGeometryTools_->refineGeometry(geometry, refinementOptions),
                                   true);
    }

    public IFMEOText CreateTextByLocationEncoded(IFMEOGeometry location, string textString, string textEncoding,
                                                 double textSize, double textRotation)
    {
      // The location becomes part of the text, so its wrapper stops owning it as soon as the
      // native call returns and before the text wrapper is built.
      fme.v1_1.IText* made = fmeGeometryTools_->createTextByLocationEncoded(FMEOGeometryBase.NativeGeometry(location,
        "CreateTextByLocationEncoded"), textString, textEncoding, textSize, textRotation);
      ChangeGeometryOwnership(location, false);
      return new FMEOText(dotNetSession_, made, true);
    }

    public void MakeDonuts(IFMEOMultiArea multiArea)
    {
      // No result is wrapped. The native call works on the multi-area that was passed in.
      fmeGeometryTools_->makeDonuts((fme.v1_1.IMultiArea*)FMEOGeometryBase.NativeGeometry(multiArea, "MakeDonuts"));
    }

    /// <summary>
    /// Wraps a native geometry handed back; null means the native call failed.
    /// </summary>
    internal static IFMEOGeometry Wrap(FMEOSession session, fme.v1_1.IGeometry* geometry, bool ownsNative)
    {
      if (geometry == null)
      {
        // NativeError builds the exception from the session, and it is thrown here, so callers of
        // Wrap never receive null.
        throw session.NativeError();
      }
      return CreateGeometryWrapper(session, geometry, ownsNative);
    }

    internal static double[] Vector(FMEOCoord3D coords)
    {
      // Returns null for null input, and otherwise a three-element array. For example, X=1, Y=2,
      // Z=3 becomes {1, 2, 3}.
      return coords == null ? null : new double[] { coords.X, coords.Y, coords.Z };
    }

    // Surfaces, meshes, appearances and textures.
    public void CalculateVertexNormals(bool repairOnlyMissing, FMEOCalculateVertexNormalType repairType,
                                       IFMEOGeometry geom)
    {
      // The repair type enum is passed as an int. The call returns nothing, so any normals are
      // computed on the geometry passed in.
      fmeGeometryTools_->calculateVertexNormals(repairOnlyMissing, (int)repairType,
                                                FMEOGeometryBase.NativeGeometry(geom, "CalculateVertexNormals"));
    }

    public IFMEOAppearance CreateAppearance()
    {
      // Appearances are created directly with an owning wrapper, just like the geometry factories.
      return new FMEOAppearance(dotNetSession_, fmeGeometryTools_->createAppearance(), true);
    }

    public IFMEOTexture CreateTexture()
    {
      // Textures are created the same way, with an owning wrapper.
      return new FMEOTexture(dotNetSession_, fmeGeometryTools_->createTexture(), true);
    }

    public IFMEOCompositeSurface CreateCompositeSurface()
    {
      // Creates an empty composite surface, owned by the new wrapper.
      return new FMEOCompositeSurface(dotNetSession_, fmeGeometryTools_->createCompositeSurface(), true);
    }

    public IFMEOCompositeSurface CreateCompositeSurfaceCopy(IFMEOCompositeSurface compositeSurface)
    {
      return (IFMEOCompositeSurface)CreateGeometryCopy(compositeSurface, "CreateCompositeSurfaceCopy");
    }

    public IFMEOFace CreateFaceByArea(IFMEOArea boundary, FMEOCloseCurve3D mode)
    {
      // All four face constructors go through Face. The versions without a matrix pass null for
      // it.
      return Face(boundary, mode, null, "CreateFaceByArea");
    }

    public IFMEOFace CreateFaceByAreaWithTransformationMatrix(IFMEOArea boundary, FMEOCloseCurve3D mode, double[, ] m)
    {
      return Face(boundary, mode, m, "CreateFaceByAreaWithTransformationMatrix");
    }

    public IFMEOFace CreateFaceByLine(IFMEOLine boundary, FMEOCloseCurve3D mode)
    {
      return Face(boundary, mode, null, "CreateFaceByLine");
    }

    public IFMEOFace CreateFaceByLineWithTransformationMatrix(IFMEOLine boundary, FMEOCloseCurve3D mode, double[, ] m)
    {
      return Face(boundary, mode, m, "CreateFaceByLineWithTransformationMatrix");
    }

    public IFMEOFace CreateFaceCopy(IFMEOFace face)
    {
      return (IFMEOFace)CreateGeometryCopy(face, "CreateFaceCopy");
    }

    public IFMEOFace CreateFaceXYZ(UInt32 numPoints, double[] xCoords, double[] yCoords, double[] zCoords,
                                   FMEOCloseCurve3D mode)
    {
      // The same as the matrix version with a null matrix.
      return CreateFaceXYZWithTransformationMatrix(numPoints, xCoords, yCoords, zCoords, mode, null);
    }

    public IFMEOFace CreateFaceXYZWithTransformationMatrix(UInt32 numPoints, double[] xCoords, double[] yCoords,
                                                           double[] zCoords, FMEOCloseCurve3D mode, double[, ] m)
    {
      // The point count and the three coordinate arrays are passed unchanged, and the close mode
      // goes as an int.
      return new FMEOFace(dotNetSession_,
                          fmeGeometryTools_->createFaceXYZ(numPoints, xCoords, yCoords, zCoords, (int)mode, m), true);
    }

    public IFMEOMultiSurface CreateMultiSurface()
    {
      // Creates an empty multi-surface, owned by the new wrapper.
      return new FMEOMultiSurface(dotNetSession_, fmeGeometryTools_->createMultiSurface(), true);
    }

    public IFMEOMultiSurface CreateMultiSurfaceCopy(IFMEOMultiSurface multiSurface)
    {
      return (IFMEOMultiSurface)CreateGeometryCopy(multiSurface, "CreateMultiSurfaceCopy");
    }

    public IFMEORectangleFace CreateRectangleFace()
    {
      // Both corners are at the origin and there is no matrix, so all three rectangle constructors
      // end in the same native call.
      return CreateRectangleFaceXYZWithTransformationMatrix(0, 0, 0, 0, 0, 0, null);
    }

    public IFMEORectangleFace CreateRectangleFaceCopy(IFMEORectangleFace rectangle)
    {
      return (IFMEORectangleFace)CreateGeometryCopy(rectangle, "CreateRectangleFaceCopy");
    }

    public IFMEORectangleFace CreateRectangleFaceXYZ(double firstX, double firstY, double firstZ, double secondX,
                                                     double secondY, double secondZ)
    {
      return CreateRectangleFaceXYZWithTransformationMatrix(firstX, firstY, firstZ, secondX, secondY, secondZ, null);
    }

    public IFMEORectangleFace CreateRectangleFaceXYZWithTransformationMatrix(double firstX, double firstY,
                                                                             double firstZ, double secondX,
                                                                             double secondY, double secondZ,
                                                                             double[, ] transformationMatrix)
    {
      // The corner coordinates are sent as two three-element arrays, the first corner then the
      // second.
      return new FMEORectangleFace(dotNetSession_,
                                   fmeGeometryTools_->createRectangleFace(new double[] { firstX, firstY, firstZ },
                                                                          new double[] { secondX, secondY, secondZ },
                                                                          transformationMatrix), true);
    }

    public IFMEOSimpleSurface CreateSimpleSurfaceCopy(IFMEOSimpleSurface simpleSurface)
    {
      return (IFMEOSimpleSurface)CreateGeometryCopy(simpleSurface, "CreateSimpleSurfaceCopy");
    }

    public IFMEOSurface CreateSurfaceCopy(IFMEOSurface surface)
    {
      return (IFMEOSurface)CreateGeometryCopy(surface, "CreateSurfaceCopy");
    }

    public IFMEOTriangleStrip CreateTriangleStrip()
    {
      // Zero points with null arrays, passed through CreateTriangleStripXYZ.
      return CreateTriangleStripXYZ(0, null, null, null);
    }

    public IFMEOTriangleStrip CreateTriangleStripCopy(IFMEOTriangleStrip triangleStrip)
    {
      return (IFMEOTriangleStrip)CreateGeometryCopy(triangleStrip, "CreateTriangleStripCopy");
    }

    public IFMEOTriangleStrip CreateTriangleStripXYZ(int numPoints, double[] xCoords, double[] yCoords,
                                                     double[] zCoords)
    {
      // The point count is an int here, whereas the face constructors take UInt32.
      return new FMEOTriangleStrip(dotNetSession_,
                                   fmeGeometryTools_->createTriangleStrip(numPoints, xCoords, yCoords, zCoords), true);
    }

    public IFMEOTriangleFan CreateTriangleFan()
    {
      // Zero points with null arrays, in the same way as CreateTriangleStrip.
      return CreateTriangleFanXYZ(0, null, null, null);
    }

    public IFMEOTriangleFan CreateTriangleFanCopy(IFMEOTriangleFan triangleFan)
    {
      return (IFMEOTriangleFan)CreateGeometryCopy(triangleFan, "CreateTriangleFanCopy");
    }

    public IFMEOTriangleFan CreateTriangleFanXYZ(int numPoints, double[] xCoords, double[] yCoords, double[] zCoords)
    {
      return new FMEOTriangleFan(dotNetSession_,
                                 fmeGeometryTools_->createTriangleFan(numPoints, xCoords, yCoords, zCoords), true);
    }

    public IFMEOGeometry TriangulateToSurface(IFMEOGeometry geometry)
    {
      // The triangulated result goes through Wrap, so a null native result throws. The input keeps
      // its ownership.
      return Wrap(dotNetSession_,
                  fmeGeometryTools_->triangulateToSurface(FMEOGeometryBase.NativeGeometry(geometry,
                                                                                          "TriangulateToSurface")),
                  true);
    }

    public IFMEOMesh CreateMesh()
    {
      return new FMEOMesh(dotNetSession_, fmeGeometryTools_->createMesh(), true);
    }

    public IFMEOMesh CreateMeshCopy(IFMEOMesh fmeMesh)
    {
      return (IFMEOMesh)CreateGeometryCopy(fmeMesh, "CreateMeshCopy");
    }

    public IFMEOMesh CreateTriangulatedMeshFromGeometry(IFMEOGeometry geometry)
    {
      // The native mesh pointer is reinterpreted as a geometry for Wrap, then narrowed back to
      // IFMEOMesh.
      fme.v1_1.IMesh* mesh = fmeGeometryTools_->createTriangulatedMeshFromGeometry(FMEOGeometryBase.NativeGeometry(geometry,
        "CreateTriangulatedMeshFromGeometry"));
      return (IFMEOMesh)Wrap(dotNetSession_, (fme.v1_1.IGeometry*)mesh, true);
    }

    public IFMEOSurface ApplyTransformationToTextureCoordinates(IFMEOSurface surface, bool applyOnlyIfShearExists)
    {
      // The result is wrapped through CreateGeometryWrapper, so null passes through, and the cast
      // to IFMEOSurface lets null through as well.
      fme.v1_1.ISurface* result = fmeGeometryTools_->applyTransformationToTextureCoordinates((fme.v1_1.ISurface*)FMEOGeometryBase.NativeGeometry(surface,
        "ApplyTransformationToTextureCoordinates"), applyOnlyIfShearExists);
      return (IFMEOSurface)CreateGeometryWrapper(dotNetSession_, (fme.v1_1.IGeometry*)result, true);
    }

    public void SplitDoubleSidedSurface(IFMEOSurface doubleSidedSurface, IFMEOSurface frontSide, IFMEOSurface backSide)
    {
      // All three surfaces are required before any unwrapping. Each is then unwrapped with
      // ExtractNativeSurface, which yields null for a surface type it does not recognise.
      if (doubleSidedSurface == null || frontSide == null || backSide == null)
        throw new FMEOException(0, "SplitDoubleSidedSurface()");
      // The native call reports success as a bool, and false is turned into the session's error.
      if (!fmeGeometryTools_->splitDoubleSidedSurface(ExtractNativeSurface(doubleSidedSurface),
                                                      ExtractNativeSurface(frontSide), ExtractNativeSurface(backSide)))
        throw dotNetSession_.NativeError();
    }

    private IFMEOFace Face(IFMEOGeometry boundary, FMEOCloseCurve3D mode, double[, ] m, string method)
    {
      // Shared by the face constructors: the boundary is unwrapped under the caller's method name,
      // and the close mode is passed as an int. The boundary's ownership is not changed.
      return new FMEOFace(dotNetSession_,
                          fmeGeometryTools_->createFace(FMEOGeometryBase.NativeGeometry(boundary, method), (int)mode,
                                                        m), true);
    }

    // Solids.
    public IFMEOBox CreateBox()
    {
      // Both corners are at the origin and there is no matrix, the same as CreateBoxXYZ(0, 0, 0,
      // 0, 0, 0).
      return CreateBoxXYZWithTransformationMatrix(0, 0, 0, 0, 0, 0, null);
    }

    public IFMEOBox CreateBoxCopy(IFMEOBox box)
    {
      return (IFMEOBox)CreateGeometryCopy(box, "CreateBoxCopy");
    }

    public IFMEOBox CreateBoxXYZ(double firstX, double firstY, double firstZ, double secondX, double secondY,
                                 double secondZ)
    {
      return CreateBoxXYZWithTransformationMatrix(firstX, firstY, firstZ, secondX, secondY, secondZ, null);
    }

    public IFMEOBox CreateBoxXYZWithTransformationMatrix(double firstX, double firstY, double firstZ, double secondX,
                                                         double secondY, double secondZ,
                                                         double[, ] transformationMatrix)
    {
      // The corner arrays are built in first-then-second order, the same as for rectangle faces.
      return new FMEOBox(dotNetSession_,
                         fmeGeometryTools_->createBox(new double[] { firstX, firstY, firstZ },
                                                      new double[] { secondX, secondY, secondZ }, transformationMatrix),
                         true);
    }

    public IFMEOBRepSolid CreateBRepSolidBySurface(IFMEOSurface outerSurface)
    {
      // The outer surface becomes part of the solid, so its wrapper stops owning it once the solid
      // wrapper has been built.
      IFMEOBRepSolid solid = new FMEOBRepSolid(dotNetSession_,
        fmeGeometryTools_->createBRepSolid((fme.v1_1.ISurface*)FMEOGeometryBase.NativeGeometry(outerSurface,
        "CreateBRepSolidBySurface")), true);
      ChangeGeometryOwnership(outerSurface, false);
      return solid;
    }

    public IFMEOBRepSolid CreateBRepSolidCopy(IFMEOBRepSolid bRepSolid)
    {
      // Same copy path as the other kinds. The B-Rep solid being copied is not changed.
      return (IFMEOBRepSolid)CreateGeometryCopy(bRepSolid, "CreateBRepSolidCopy");
    }

    public IFMEOCompositeSolid CreateCompositeSolid()
    {
      // Creates an empty composite solid, owned by the new wrapper.
      return new FMEOCompositeSolid(dotNetSession_, fmeGeometryTools_->createCompositeSolid(), true);
    }

    public IFMEOCompositeSolid CreateCompositeSolidCopy(IFMEOCompositeSolid compositeSolid)
    {
      return (IFMEOCompositeSolid)CreateGeometryCopy(compositeSolid, "CreateCompositeSolidCopy");
    }

    public IFMEOCSGSolid CreateCSGSolidBySolidsAndOperator(IFMEOSolid solid1, FMEOCSGBooleanOperator op,
                                                           IFMEOSolid solid2)
    {
      // Both operands are required. The null check runs before anything is unwrapped or any
      // ownership changes.
      if (solid1 == null || solid2 == null)
        throw new FMEOException(0, "CreateCSGSolidBySolidsAndOperator()");
      return CSGSolid(solid1, op, solid2);
    }

    public IFMEOCSGSolid CreateCSGSolid(IFMEOSolid solid)
    {
      if (solid == null)
        throw new FMEOException(0, "CreateCSGSolid()");
      // A single operand with operator None and a null right side. ChangeGeometryOwnership ignores
      // the null, so only the one operand gives up ownership.
      return CSGSolid(solid, FMEOCSGBooleanOperator.None, null);
    }

    public IFMEOCSGSolid CreateCSGSolidCopy(IFMEOCSGSolid csgSolid)
    {
      return (IFMEOCSGSolid)CreateGeometryCopy(csgSolid, "CreateCSGSolidCopy");
    }

    public IFMEOExtrusion CreateExtrusionByFace(IFMEOFace face, double[] extrusionVector)
    {
      // The extrusion vector array is passed unchanged. The face becomes part of the extrusion, so
      // its wrapper gives up ownership afterwards.
      IFMEOExtrusion extrusion = new FMEOExtrusion(dotNetSession_,
        fmeGeometryTools_->createExtrusion((fme.v1_1.IFace*)FMEOGeometryBase.NativeGeometry(face,
        "CreateExtrusionByFace"), extrusionVector), true);
      ChangeGeometryOwnership(face, false);
      return extrusion;
    }

    public IFMEOExtrusion CreateExtrusionCopy(IFMEOExtrusion extrusion)
    {
      return (IFMEOExtrusion)CreateGeometryCopy(extrusion, "CreateExtrusionCopy");
    }

    public IFMEOMultiSolid CreateMultiSolid()
    {
      return new FMEOMultiSolid(dotNetSession_, fmeGeometryTools_->createMultiSolid(), true);
    }

    public IFMEOMultiSolid CreateMultiSolidCopy(IFMEOMultiSolid multiSolid)
    {
      return (IFMEOMultiSolid)CreateGeometryCopy(multiSolid, "CreateMultiSolidCopy");
    }

    public IFMEOPipe CreatePipe(IFMEOCurve sweepPath, double outerRadius, double innerRadius)
    {
      // The same as the matrix version with a null matrix.
      return CreatePipeWithTransformationMatrix(sweepPath, outerRadius, innerRadius, null);
    }

    public IFMEOPipe CreatePipeWithTransformationMatrix(IFMEOCurve sweepPath, double outerRadius, double innerRadius,
                                                        double[, ] transformationMatrix)
    {
      // Both pipe variants unwrap the path under the name "CreatePipe". The path gives up
      // ownership only after the pipe wrapper exists.
      IFMEOPipe pipe = new FMEOPipe(dotNetSession_,
                                    fmeGeometryTools_->createPipe(NativeCurve(sweepPath, "CreatePipe"), outerRadius,
                                                                  innerRadius, transformationMatrix), true);
      ChangeGeometryOwnership(sweepPath, false);
      return pipe;
    }

    public IFMEOPipe CreatePipeCopy(IFMEOPipe pipe)
    {
      return (IFMEOPipe)CreateGeometryCopy(pipe, "CreatePipeCopy");
    }

    public IFMEOSimpleSolid CreateSimpleSolidCopy(IFMEOSimpleSolid simpleSolid)
    {
      return (IFMEOSimpleSolid)CreateGeometryCopy(simpleSolid, "CreateSimpleSolidCopy");
    }

    public IFMEOSolid CreateSolidCopy(IFMEOSolid solid)
    {
      return (IFMEOSolid)CreateGeometryCopy(solid, "CreateSolidCopy");
    }

    /// <summary>
    /// The operands become the CSG solid's: their wrappers stop owning them.
    /// </summary>
    private IFMEOCSGSolid CSGSolid(IFMEOSolid left, FMEOCSGBooleanOperator op, IFMEOSolid right)
    {
      // The operands are unwrapped with ExtractNativeSolid rather than NativeGeometry, so an
      // unrecognised solid type reaches the native call as a null pointer.
      IFMEOCSGSolid solid = new FMEOCSGSolid(dotNetSession_,
                                             fmeGeometryTools_->createCSGSolid(ExtractNativeSolid(left), (int)op,
                                                                               ExtractNativeSolid(right)), true);
      // Ownership is released only after the wrapper has been built, left operand before right.
      ChangeGeometryOwnership(left, false);
      ChangeGeometryOwnership(right, false);
      return solid;
    }

    /// <summary>
    /// Disposes every wrapper in all thirty-two tables. The tables themselves are not cleared here.
    /// </summary>
    private void ReleaseResources()
    {
      System.Collections.Hashtable[] tables = { arcReferences_, aggregateReferences_, donutReferences_,
                                                ellipseReferences_, lineReferences_, multiAreaReferences_,
                                                multiCurveReferences_, multiPointReferences_, multiTextReferences_,
                                                nullReferences_, pathReferences_, pointReferences_, polygonReferences_,
                                                textReferences_, appearanceReferences_, textureReferences_,
                                                orientedArcReferences_, clothoidReferences_, boxReferences_,
                                                bRepSolidReferences_, compositeSolidReferences_,
                                                compositeSurfaceReferences_, csgSolidReferences_, extrusionReferences_,
                                                faceReferences_, multiSurfaceReferences_, multiSolidReferences_,
                                                pipeReferences_, rectangleFaceReferences_, triangleFanReferences_,
                                                triangleStripReferences_, meshReferences_ };
      foreach (System.Collections.Hashtable table in tables)
      {
        // The values are copied into an ArrayList first, because a wrapper's Dispose that calls
        // back into a Remove method would change the live Hashtable, and enumerating it directly
        // would then throw InvalidOperationException. The foreach casts each value to IDisposable.
        foreach (System.IDisposable geometry in new System.Collections.ArrayList(table.Values))
        {
          // Each wrapper disposes itself. What happens to its native object depends on the
          // wrapper's own code.
          geometry.Dispose();
        }
      }
    }
  }
}
