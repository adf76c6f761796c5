using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	/// <summary>
	/// Manages coordinate systems, units, datums and ellipsoids. Several methods deliver results by
	/// filling a StringCollection argument instead of returning one. The caller must therefore pass
	/// a non-null collection, and an empty one keeps results apart from existing entries. Parameter
	/// collections hold "KEY=VALUE" strings. Names returned after setting or reading a definition
	/// can differ from the name passed in, because definitions are mapped to an internal name, so
	/// keep the returned string instead of reusing the input. The manager is IDisposable and should
	/// be disposed when no longer needed.
	/// </summary>
	public interface IFMEOCoordinateSystemManager : IDisposable
	{		
		/**
		 * Returns the location of the reproject/ directory - useful for determining
		 *	where user UCS def files should end up.
		 *
		 * @return string
		 */
		string ReprojectDirectory { get; }


		/**
		 * Parameters are in the form "KEY=VALUE".  See the ReprojectionParameter CSS/MFF.
		 *
		 * @param UCSName The name of the coordinate system.
		 * @param UCSParameters A set of key-value pairs.
		 */
		string SetCoordinateSystem(String coordinateSystemName, StringCollection coordinateSystemParameters);

		/**
		 * Returns the parameters on which a UCS is based, mostly useful for reading.
		 *
		 * @param UCSName
		 * @param UCSParameters
		 */
		void GetCoordinateSystem(String coordinateSystemName, StringCollection coordinateSystemParameters);

		/**
		 * Returns a list of all named UCSs.
		 */
		void GetCoordinateSystemList(StringCollection list);

		/**
		 * Returns a list of .csd files which, when read, replenish the UCS ent..
		 *
		 * @param files
		 */
		void GetUserCoordinateSystemDefFiles(StringCollection files);

		/// <summary>
		/// Reading the file back with GetCoordinateSystemNameFromPrjFile returns the mapped name,
		/// which may differ from coordSysName. It returns null when the contents are not
		/// recognised, so a round trip needs a null check.
		/// </summary>
		void WritePrjFile(String prjFile, String coordSysName);

		/*
		 * Returns the coordinate system name if able to read a recognized .prj file.
		 * Otherwise null is returned. Name returned is the mapped name
		 * for the corresponding .prj file contents.
		 */
		string GetCoordinateSystemNameFromPrjFile(String prjFile);

		/*
		 * Returns the final name for the coordinate system as it is internally
		 * represented by SA customized per OGC WKT parsing needs.
		 * ogcDefinition is filled with corresponding information in case of error
		 * (ie. incomplete information, unrecognized PROJECTION and spheroid combination,
		 * or unrecognized datum name which could not be made compliant with OGC WKT
		 * guidelines for SA processing.
		 *
		 * Note that this method is a wrapper around SetCoordinateSystem() and will raise
		 * the same exceptions that function does. The difference is that it will
		 * attempt to convert proprietary datum names into OGC WKT compliant ones
		 * that are understood byt FME when using that function. This method also
		 * supports parsing of some different variations of OGC WKT strings that
		 * follow the same basic guidelines, but are not WKT format (organization specific geodetic addenums).
		 */
		string SetCoordinateSystemFromOGCDefinition(string coordinateSystemName, string ogcDefinition);

		/*
		 * Returns the OGC WKT definition of this coordinate system.
		 */
		string GetCoordinateSystemAsOGCDefinition(string coordinateSystemName, string ogcDefinition);

		/// <summary>
		/// Given a feature that's likely had coordinate system information written to it (as with getCSParmsAsFeature() and store())
		/// extract that information and use it to set up coordinate systems. No action is taken for parameters within the feature
		/// that do not exist or are not FactoryGroupProj-based or are idealized datums. This is a backwards-compatibility routine.
		///
		/// No "last known good" behaviour is present.
		/// </summary>
		/// <param name="feature">Starting point that will have coordinate systems registered with the FMEObjects core.</param>
		void SetCoordinateSystemFromFeature(IFMEOFeature feature);

		/// <summary>
		/// Given a coordinate system, fill the feature attributes with the information required to store the
		/// coordinate system for posterity. Fills the feature the get it. No other action is taken.
		///
		/// No "last known good" behaviour is present.
		/// </summary>
		/// <param name="coordinateSystemName"></param>
		/// <param name="feature"></param>
		void GetCoordinateSystemParmsAsFeature(string coordinateSystemName, IFMEOFeature feature);


		/// <summary>
		/// Set the properties for a custom unit.
		/// </summary>
		/// <param name="unitName"></param>
		/// <param name="unitParameters"></param>
		void SetUnit(string unitName, StringCollection unitParameters);


		/// <summary>
		/// Get the properties for a custom unit.
		/// </summary>
		/// <param name="unitName"></param>
		/// <param name="unitParameters"></param>
		void GetUnit(string unitName, StringCollection unitParameters);

		/// <summary>
		/// Set the properties for a custom datum.
		/// </summary>
		/// <param name="datumName"></param>
		/// <param name="datumParameters"></param>
		void SetDatum(string datumName, StringCollection datumParameters);

		/// <summary>
		/// Get the properties for a custom datum.
		/// </summary>
		/// <param name="datumName"></param>
		/// <param name="datumParameters"></param>
		void GetDatum(string datumName, StringCollection datumParameters);

		/// <summary>
		/// Set the properties for a custom ellipsoid.
		/// </summary>
		/// <param name="ellipsoidName"></param>
		/// <param name="ellipsoidParameters"></param>
		void SetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters);

		/// <summary>
		/// Get the properties for a custom ellipsoid.
		/// </summary>
		/// <param name="ellipsoidName"></param>
		/// <param name="ellipsoidParameters"></param>
		void GetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters);

		/// <summary>
		/// Read definitions from a .csd file which is an XML-based format. The file is
		/// validated against an XML Schema which will throw an exception and abort if
		/// the file is invalid.
		/// </summary>
		/// <param name="fileName"></param>
		void ReadDefinitionsFromFile(string fileName);
	}
}
