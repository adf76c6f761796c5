using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOAggregate : IFMEOGeometry
	{
		// --- Methods related to access/modification of parts aka components ---

		/*!
		 * \brief Returns the number of parts that make up the aggregate.
		 *
		 * Note that IFMEOMultiArea and IFMEOMultiCurve both return 1 when this
		 * function is called, due to them being derived from IFMEOAggregate.
		 * This occurs because those objects hold a "magic" part which maintains
		 * dimensionality and features the debug tools provided.
		 */
		int NoOfParts { get; }

		/*!
		 * \brief Returns 1 if this aggregate is "just a multi" like an IFMEOMultiCurve,
		 * otherwise returns 0.
		 *
		 * An IFMEOMultiArea is an aggregate whereby the first part is used to store the
		 * dimensionality.
		 *
		 *\returns \li 0 if the aggregates is composed of heterogeneous geometry at
		 *             any recursion level.
		 *
		 *         \li 1 if all the aggregate parts are homogeneously of the same
		 *             class.
		 */
		bool IsAMulti { [return: MarshalAs(UnmanagedType.U1)] get; }

		/*!
		 * \brief Returns true if this aggregate object just "happens to be" a multi,
		 * that is it has a single non-aggregate part.
		 *
		 */
		bool IsSimpleAggregate { [return: MarshalAs(UnmanagedType.U1)] get; }

		/*!
		 * \brief Adds the passed simple part to the aggregate.
		 *
		 * If the part has a null or invalid dimensional classification, a RuntimeException is
		 * raised and the method has no effect.
		 *
		 * @param geometry The passed part may not have a null or invalid dimensional
		 * classification, it may not already appear to have a parent, it may
		 * not be null, or a RuntimeException may be raised. It may not have a
		 * NULL or invalid dimensonality class, that is GeometryClass, Segment,
		 * or Surface. IFMEOArea and IFMEOText are not
		 * acceptable classifications. This is because the geometry model
		 * requires that work at the waist of the model to otherwise maintain
		 * the classification behaviour of the model.
		 */
		void AppendPart(IFMEOGeometry geometry);

		/*!
		 * \brief Same as appendPart() but the passed part's coordinates will be treated as
		 * being in the local coordinate space of this Aggregate, if one exists.
		 *
		 * This also means that a snapshot of the Aggregate's local coordinate space
		 * will be saved along with the Part and used for all future computations on
		 * the Part so that it remains rigid while the Aggregate instance remains
		 * un-refined.
		 */
		void AppendPartInLocalCoordinates(IFMEOGeometry geometry);

		/**
		 * Return the part at the indicated index.
		 *
		 * \param \e index The index of the part to return.
		 */
		IFMEOGeometry GetPartAt(uint index);

		/*!
		 * \brief Same as getPart() but the returned part will be transformed into the
		 * local coordinate space of this Aggregate instance, if one exists.
		 */
		IFMEOGeometry GetPartAtInLocalCoordinates(uint index);

		/*!
		 *  \brief Removes the terminal part of the aggregate.
		 *  This is always safe, unless the aggregate is "protecting"
		 *  the part with magic.
		 *
		 *  \returns The IFMEOGeometry whose removal poped the aggregate.
		 */
		IFMEOGeometry RemoveLastPart();

		/*!
		 * \brief Resolve all the internal defaults for the part
		 * of the geometry.
		 *
		 */
		void ResolvePartDefaults();

		/**
		 * Offset the geometry by the indicated vector.
		 *
		 * \param \e offsetPoint The directed line segment by which to move the
		 * geometry.
		 */
		void Offset(IFMEOPoint offsetPoint);

		/**
		 * Performs a rotation in two dimensions that preserves the section.
		 *
		 * Rotation about a center for some angle in theta direction.
		 *
		 * \param \e center The point to rotate about.
		 * \param \e angle The angle to rotate expressed in radians.
		 */
		void Rotate2D(IFMEOPoint center, double angle);

		/**
		 * Scales the geometry by the given values in the respective axes.
		 *
		 * \param \e xScale The x value.
		 * \param \e yScale The y value.
		 * \param \e zScale The z value.
		 */
		void Scale(double xScale, double yScale, double zScale);

		/**
		 * Returns an iterator for the geometry object which is faster than
		 * specifying index for components.
		 * This object must be deleted at some point.
		 *
		 * The effects that referencing the source geometry object has upon this
		 * iterator is undefined.
		 *
		 * \return A new IFMEOGeometryIterator.
		 *
		 * \see IFMEOGeometryIterator
		 */
		IFMEOGeometryIterator GetIterator();

        /**
		 * Returns the multiple geometry flag for the aggregate.  This flag is
		 * valid only if NoOfParts() == 1.  This flag is used to declare the
		 * intent of the geometry object.  If the flag is true, then this
		 * geometry is one geometry object in a collection.  If the flag is
		 * false, then this geometry was broken down from a multiple geometry.
		 * Only the FMEO_Reader and _Writer are allowed to modify this flag.
		 * When true, the geometry is excluded from rendering to scenegraph
		 * outputs.
		 *
		 * \return A bool for the multiple geometry flag.
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool GetMultipleGeometryFlag();

		/**
		 * Sets the multiple geometry flag for the aggregate. This flag is valid
		 * only if NoOfParts() == 1.
		 * This flag declares the intent of the geometry object.  If the flag is
		 * true, then this geometry is one geometry object in a collection.  If
		 * the flag is false, then this geometry was broken down from a
		 * multiple geometry.
		 * Only the FMEO_Reader and _Writer are allowed to modify this flag.
		 * When true, the geometry is excluded from rendering to scenegraph
		 * outputs.
		 * \param \e Allow the reader or writer to set the multiple geometry
		 * flag.
		 */
		void SetMultipleGeometryFlag([MarshalAs(UnmanagedType.U1)] bool isMultipleGeometry);

		/**
		 * Returns whether or not the aggregate has any geometry instances.  If
		 * recursive is true then this will recursively check if the aggregate
		 * contains any geometry instances.  Otherwise, only this object will be
		 * checked.
		 *
		 * \return True if there is a geometry instance.
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasGeometryInstance([MarshalAs(UnmanagedType.U1)] bool recursive);

		/**
		 * Sets the geometry definition reference (an integer pointing to a
		 * geometry library) in a geometry object. This reference
		 * is a value which is understood by FME to refer to a geometry
		 * definition stored in the geometry library AGS.
		 *
		 * A user may define/manipulate his or her own concept of an object such
		 * as a 'tree' in an AGS, then as objects are determined to be trees,
		 * the appropriate reference can be given to make use of the definition
		 * stored within the AGS.
		 *
		 * \param \e gdReference User defined value of the geometry definition to
		 *reference.
		 */
		void SetGeometryDefinitionReference(int gdReference);

		/**
		 * Gets the geometry definition reference, an integer which can be looked
		 * up to find a geometry definition within an AGS structure.
		 * If there is no geometry definition reference with this geometry
		 * object, then the return value will be 0.
		 *
		 * \return The value of the geometry definition reference.
		 */
		int GetGeometryDefinitionReference();

		/*
		 * See FFS specification doc.
		 * The local origin defines a coordinate offset.  Every write to the AGS
		 * subtracts this offset from every vertex's X, Y, and Z.  Each geometry
		 * contributing to an instanced geometry definition has this value in
		 * common (the first instance wins).
		 *
		 * The user may specify any coordinate origin for this value, but the
		 * convention is to use the first vertex of the first geometry to be sent
		 * for the geometry definition.
		 *
		 * Default is (0.0, 0.0, 0.0).
		 */

		/**
		 *  Set the local origin for this geometry instance.
		 *
		 *  The local origin defines a coordinate offset.  Every write to the AGS
		 *  subtracts this offset from every vertex's X, Y, and Z.  Each geometry
		 *  contributing to an instanced geometry definition ought to have this
		 *  value in common (the first geometry sent sort of wins).
		 *
		 *  \param \e x X component of local origin
		 *  \param \e y Y component of local origin
		 *  \param \e z Z component of local origin
		 */
		void SetGeometryInstanceLocalOrigin(double x, double y, double z);

		/**
		 *  Get the local origin for this geometry instance.
		 */
		FMEOCoord3D GetGeometryInstanceLocalOrigin();


		/*
		  See FFS specification doc.
		 *  The transformation matrix defines the transform from the local origin
		 *  to the coordinates of the part which references this geometry.
		 *
		 *  Default is the identity matrix.
		 */

		/**
		 * Returns the transformation matrix, which is used by the importer to
		 * explain how a geometry definition is transformed to world coordinates.
		 *
		 * \e matrix must be a 4x4 matrix.
		 */
		double[,] GetGeometryInstanceMatrix();

		/**
		 * Sets the transformation matrix, which is used by the importer to
		 * explain how a geometry definition is transformed to at local origin
		 * coordinates.
		 *
		 * \e matrix must be a 4x4 matrix.
		 */
		void SetGeometryInstanceMatrix(double[,] matrix);

		/**
		 * Set the appearance reference for either the front or back of the
		 * geometry object.  The appearance most closely associated is used.
		 *
		 * \param \e app The reference number
		 * \param \e front True if front appearance/false if back appearance
		 */
		void SetAppearanceReference(uint appearanceRef,
			[MarshalAs(UnmanagedType.U1)] bool front);

		/**
		 * Get the texture reference for the front or back of the geometry object.
		 *  Always returns a result.  Objects with no texture reference associated
		 *  return zero.
		 *
		 * \returns The reference number.
		 */
		uint GetAppearanceReference([MarshalAs(UnmanagedType.U1)] bool front);

		// Local transformations on arbitrary geometries, using matrices and local coord space.

		double[,] TransformationMatrix { get; set; }
		/// <summary>
		/// Check this before relying on TransformationMatrix. When it is false there is no local
		/// space for the ...InLocalCoordinates methods to apply.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTransformationMatrix();
		/// <summary>
		/// Afterwards HasTransformationMatrix reports false, and the local-coordinate variants have
		/// no local space to work in.
		/// </summary>
		void RemoveTransformationMatrix();
	}
}
