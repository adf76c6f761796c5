/*
 * Declares a store of appearances, geometry definitions and textures addressed by uint references.
 * Add methods return a reference, which Get...Copy, Replace, Delete, HasEntry, GetEntryType and
 * HasType take.
 */
namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;
	
	public interface IFMEOLibrary : System.IDisposable
	{
		// Get Copy
		IFMEOAppearance GetAppearanceCopy(uint appearanceReference);
		
		IFMEOGeometry GetGeometryDefinitionCopy(uint geometryDefinitionReference);
	
		IFMEOTexture GetTextureCopy(uint textureReference);

		IFMEOLibraryIterator GetIterator();

		uint AddAppearance(IFMEOAppearance appearance);

		uint AddGeometryDefinition(IFMEOGeometry geometryDefinition);

		uint AddTexture(IFMEOTexture texture);
	
		void DeleteAppearance(uint appearanceReference);

		void DeleteGeometryDefinition(uint geometryDefinitionReference);

		void DeleteTexture(uint textureReference);

		/// <summary>
		/// Takes an iterator of the kind that GetIterator returns.
		/// </summary>
		void DestroyIterator(IFMEOLibraryIterator iterator);

		[return:MarshalAs(UnmanagedType.U1)] bool HasEntry(uint referenceToCheck);
	
        FMEOLibraryObjectType GetEntryType(uint referenceToCheck);
	
		/// <summary>
		/// The objectType parameter is typed as System.Enum, so the compiler accepts any enum value
		/// here, not just FMEOLibraryObjectType.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool HasType(uint referenceToCheck, System.Enum objectType);

		void ReplaceAppearance(uint appearanceReference, IFMEOAppearance newAppearance);
		
		void ReplaceGeometryDefinition(uint geometryDefinitionReference, IFMEOGeometry newGeometryDefinition);

		void ReplaceTexture(uint textureReference, IFMEOTexture newTexture);
	}
}
