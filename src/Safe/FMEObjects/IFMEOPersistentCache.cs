namespace Safe.FMEObjects
{
	using System;
	using System.Collections.Specialized;
	using System.Xml.Serialization;

    /// <summary>
    /// Cache with string properties; Clear and Entries take collections that narrow what they act
    /// on.
    /// </summary>
    public interface IFMEOPersistentCache : System.IDisposable
	{
		/// <summary>
		/// Sets the property.
		/// </summary>
		void SetProperty(string name, string value);
		
		/// <summary>
		/// Gets the property.
		/// </summary>
		
		string GetProperty(string name);

		/// <summary>
		/// Clears the specified constraints.
		/// </summary>
		void Clear(StringCollection constraints);

		/// <summary>
		/// Entrieses the specified reader names.
		/// </summary>
		int Entries(StringCollection readerNames);
	}
}
