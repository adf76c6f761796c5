namespace Safe.FMEObjects
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections.Specialized;
	using System.Xml.Serialization;

	/// <summary>
	/// Chain of factories; features go in through ProcessFeature and come out through
	/// GetOutputFeature until it returns false.
	/// </summary>
	public interface IFMEOPipeline : System.IDisposable
	{
		/// <summary>
		/// Configures the function.
		/// </summary>
		/// @param functionConfiguration The collection of strings describing the parameters
		///                              for the function, in the form:
		///             functionName: name
		///             functionType: name   /* i.e. ANALYZER, BOOLEAN,GEOMETRY, GEOMETRY_PROPERTY, GEOMETRY_EXTRACTOR, COLLECTION,
		///                                           CONSTRUCTION, MEASURE, MEASURE_EXTRACTOR, FEATURE_PROPERTY, SUPERSEDER, STATISTICAL, TRANSACTION */
		///             parameter: name
		///             default_value: value
		///             producesMultipleOutputs: 1  // (optional)
		///             producesMultipleFeatureTypes: 1 // (optional, but you cannot use both producesMultipleOutputs and producesMultipleFeatureTypes)
		///             sourceMultipleOutputs: 1 // (optional)
		///             functionAlias: Alias
		///             combineOutputs: 1
		void ConfigureFunction(StringCollection functionConfiguration);

		/// <summary>
		/// Adds the factory.
		/// </summary>
		/// @param factoryDefinition	The string that defines the factory and the object of the factory.
		/// 							For example: "AreaCounter->CLONE->; SampleClass; warn;""
		/// @param delimeter			What character will be used as the 'delimiter'.
		/// 							For example: the delimiter has been specified as ';' above.
		void AddFactory(string factoryDefinition, string delimeter);
			
		/// <summary>
		/// Adds the factory.
		/// </summary>
		void AddFactory(StringCollection factoryDefinition);

		/// <summary>
		/// Adds the factories.
		/// </summary>
		void AddFactories(string factoryDefinitionFile);
		
		/// <summary>
		/// Processes the feature.
		/// </summary>
		void ProcessFeature(IFMEOFeature feature);

		/// <summary>
		/// Gets the output feature.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		bool GetOutputFeature(IFMEOFeature feature);

		/// <summary>
		/// Alls the done.
		/// </summary>
		void AllDone();
	}
}
