using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/**
 * Defines properties which control how a geometry object should appear during
 * rendering.  This class includes methods for querying transparency, shine, texture,
 * mapper type, and lighting information.
 */
	public interface IFMEOAppearance : IDisposable
	{

		/**
		 * Returns true if the appearance has an alpha value set.
		 *
		 * This property defines the amount of transparency.
		 * A value of 1.0 represents an opaque object.
		 * The value ranges from 0.0 to 1.0 where 0.0 occults the geometry object rendered
		 * via this appearance object.
		 * @return bool
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasAlpha();


		/**
		 * Returns the stored alpha value.
		 * This property defines the amount of transparency.
		 * A value of 1.0 represents an opaque object.
		 * The value ranges from 0.0 to 1.0 where 0.0 occults the geometry object rendered
		 * via this appearance object.
		 * If the alpha channel has not been set, then the default value of 1.0
		 * will be returned.
		 * @return double
		 */
		double GetAlpha();

		/**
		 * Sets the alpha value.
		 * @param newAlpha The new alpha value, from 0.0 to 1.0.
		 */
		void SetAlpha(double newAlpha);

		/**
		 * Returns true if the appearance has a shininess value.
		 *
		 * This property defines the intensity of specular highlights.
		 * The value ranges from 0.0 to 128.0.
		 * @return bool
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasShininess();

		/**
		 *  Returns the shininess value.
		 * This property defines the intensity of specular highlights.
		 * The value ranges from 0.0 to 128.0.
		 * If the shininess has not been set, then it has a value of either 64.0 or 0.0
		 * will be returned.
		 * @return double
		 */
		double GetShininess();

		/**
		 * Sets the shine value.
		 * @param newShininess the new shine value, from 0.0 to 128.0
		 */
		void SetShininess(double newShininess);

		/**
		 * Returns true if the appearance has a texture reference.
		 *
		 * @return bool
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTextureReference();

		/**
		 * Returns the texture reference if previously set, otherwise 0.
		 *
		 * Value is an integer which references a texture in an AGS.
		 * @return uint
		 */
		uint GetTextureReference();

		/**
		 * Sets the texture reference.
		 *
		 * A user may define/manipulate his or her own concept of an object
		 * such as a 'tree' texture in an AGS, then as textures are applied
		 * to appearance objects, the appearance can be referenced to
		 * the map instructions contained within the AGS.
		 *
		 * @param newTextureReference The value of the texture to reference.
		 */
		void SetTextureReference(uint newTextureReference);

		/*
		 * The colors supplied must be in the range [0..1]
		 *
		 * See OpenGL Red Book by Woo, Neider, Davis, Shreiner
		 *   at http://www.opengl.org/developers/documentation/specs.html#sguide
		 */

		/**
		 * Returns true if the appearance has an ambient color value.
		 *
		 * @return bool
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasColorAmbient();

		/**
		 * Returns true if the appearance has a diffuse color value.
		 *
		 * @return bool
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasColorDiffuse();

		/**
		 * Returns true if the appearance has an emissive color value.
		 *
		 * @return bool
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasColorEmissive();

		/**
		 * Returns true if the appearance has a specular color value.
		 *
		 * @return bool
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasColorSpecular();

		/**
		 * Returns a 3-element array of the ambient colour.
		 * Returns red, green, blue values.
		 *
		 * @return double[3] A 3-element array of the ambient colour, containing red, green, blue values.
		 */
		double[] GetColorAmbient();

		/**
		 * Returns a 3-element array of the diffuse colour.
		 * Returns red, green, blue values.
		 *
		 * @return double[3] 3-element array of the diffuse colour, containing red, green, blue values.
		 */
		double[] GetColorDiffuse();

		/**
		 * Returns a 3-element array of the emissive colour.
		 * Returns red, green, blue values.
		 *
		 * @return double[3] 3-element array of the emissive colour, containing red, green, blue values.
		 */
		double[] GetColorEmissive();

		/**
		 * Returns a 3-element array of the specular colour.
		 * Returns red, green, blue values.
		 *
		 * @return double[3] 3-element array of the specular colour, containing red, green, blue values.
		 */
		double[] GetColorSpecular();

		/**
		 * Sets the ambient colour using red, green, blue values.
		 *
		 * @param red value of [0..1]
		 * @param green value of [0..1]
		 * @param blue value of [0..1]
		 */
		void SetColorAmbient(double red, double green, double blue);

		/**
		 * Sets the diffuse colour using red, green, blue values.
		 *
		 * @param red value of [0..1]
		 * @param green value of [0..1]
		 * @param blue value of [0..1]
		 */
		void SetColorDiffuse(double red, double green, double blue);

		/**
		 * Sets the emissive colour using red, green, blue values.
		 *
		 * @param red value of [0..1]
		 * @param green value of [0..1]
		 * @param blue value of [0..1]
		 */
		void SetColorEmissive(double red, double green, double blue);

		/**
		 * Sets the epsecular colour using red, green, blue values.
		 *
		 * @param red value of [0..1]
		 * @param green value of [0..1]
		 * @param blue value of [0..1]
		 */
		void SetColorSpecular(double red, double green, double blue);

		/**
		 * Returns true if the appearance has a name.
		 *
		 * @return bool
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasName();

		/**
		 * Returns the name if set, otherwise an empty string is returned.
		 *
		 * @param encoding The character encoding that the name should be returned as.
		 *
		 * @return string
		 */
		string GetName(string encoding);

		/**
		 * Sets the name.
		 * @param newName The new name.
		 * @param encoding The character encoding that the name is written as.
		 */
		void SetName(String newName, string encoding);

		/// <summary>
		/// Clears the reference for this one mapper type only. Map and Mask of the same channel are
		/// separate enum members, so each is removed separately.
		/// </summary>
		void RemoveMapperReference(FMEOMapperType mapperType);
		/// <summary>
		/// Afterwards HasTextureReference is false and GetTextureReference returns 0.
		/// </summary>
		void RemoveTextureReference();

		/// <summary>
		/// Mapper types are not contiguous, since 8 and 9 are unused. Iterate
		/// Enum.GetValues(typeof(FMEOMapperType)) rather than a numeric range when checking every
		/// type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasMapperReference(FMEOMapperType mapperType);
		/// <summary>
		/// Check HasMapperReference for the same type first, to know whether a reference was set.
		/// </summary>
		uint GetMapperReference(FMEOMapperType mapperType);
		/// <summary>
		/// The reference is keyed by mapperType. Like texture references it is unsigned.
		/// </summary>
		void SetMapperReference(FMEOMapperType mapperType, uint newMapperReference);

		/// <summary>
		/// Passing this value to GetName reads the name back in the encoding given when it was
		/// stored.
		/// </summary>
		string GetNameEncoding();
	}
}
