namespace Safe.FMEObjects
{
	using System;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Licence queries by reader, writer, function, factory or application name; every bool result
	/// is marshalled as one byte.
	/// </summary>
	public interface IFMEOLicenseManager : System.IDisposable
	{
		/// <summary>
		/// Determines whether the specified reader is licensed.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool IsReaderLicensed(string readerName);

		/// <summary>
		/// Gets the reader license property.
		/// </summary>
		/// <returns></returns>		
		string GetReaderLicenseProperty(string readerName, string property);

		/// <summary>
		/// Determines whether the specified writer is licensed.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool IsWriterLicensed(string writerName);

		/// <summary>
		/// Gets the writer license property.
		/// </summary>
		/// <returns></returns>	
		string GetWriterLicenseProperty(string writerName, string property);


		/// <summary>
		/// Determines whether the specified function is licensed.
		/// </summary>
		/// <returns>returns true if function is licensed</returns>	
		[return:MarshalAs(UnmanagedType.U1)] bool IsFunctionLicensed(string functionName);

		/// <summary>
		/// Gets the function license property.
		/// </summary>
		/// <returns></returns>	
		string GetFunctionLicenseProperty(string functionName, string property);

		/// <summary>
		/// Determines whether the specified factory is licensed.
		/// </summary>
		/// <returns>returns true if factory is licensed</returns>	
		[return:MarshalAs(UnmanagedType.U1)] bool IsFactoryLicensed(string factoryName);

		/// <summary>
		/// Gets the factory license property.
		/// </summary>
		/// <returns></returns>	
		string GetFactoryLicenseProperty(string factoryName, string property);

		/// <summary>
		/// Gets the 3rd party license property.
		/// </summary>
		/// <returns></returns>	
		string Get3rdLicenseProperty(string licenseFileName, int vendorID, int vendorRegKey, string property);
		
		/// <summary>
		/// Gets the list of all licensed formats.
		/// </summary>
		/// Note that the list is cleared even when there is an error.
		/// 
		/// @Param the collection that the licensed formats will be put into
		/// 
		/// @return True on success, false on error 
		[return:MarshalAs(UnmanagedType.U1)] bool GetAllFormats(StringCollection formats);


		/// <summary>
		/// Gets the list of all licensed functions.
		/// </summary>
		/// Note that the list is cleared even when there is an error.
		/// 
		/// @Param the collection that the licensed functions will be put into
		/// 
		/// @return True on success, false on error 
		[return:MarshalAs(UnmanagedType.U1)] bool GetAllFunctions(StringCollection functions);


		/// <summary>
		/// Gets the list of all licensed factories.
		/// </summary>
		/// Note that the list is cleared even when there is an error.
		/// 
		/// @param factories What are the licensed factories put into
		/// 
		/// @return True on success, false on error 
		[return:MarshalAs(UnmanagedType.U1)] bool GetAllFactories(StringCollection factories);


		/// <summary>
		/// Gets the maximum FM E_ processes.
		/// </summary>
		/// Gets the maximum value of FME_P rocesses from the license information.
		/// @return the maximum number of FMEProcesses  
		int GetMaxFMEProcesses();


		/// <summary>
		/// Gets the maximum FM EW orker_ processes.
		/// </summary>
		/// Gets the maximum value of FME WorkerProcesses from the license  information.
		/// @return -1 on failure, maximum number of FMEWorkerProcesses otherwise 
		int GetMaxFMEWorkerProcesses();

		/// <summary>
		/// Validates the license file.
		/// </summary>
		/// The return code for this method will have different meaning based on whether the license file specified is an evaluation license or license server license.
		/// For evaluation license 
		/// @return -2  Incorrect version (out-of-date license file)
		/// @return -3  The license file is corrupted
		/// @return -100  Invalid secure poison located within the file
		/// @return -101  Could not locate one or more of the secure poison files
		/// @return -103  License file is expired
		/// @return -104  Floating computer is not allowed (floating eval not supported)
		/// @return -112  Timed evaluation is a single user license only
		/// @return -113  Time limited license has expired
		/// @return -115  Operating system not recognized.
		/// @return -117  Found invalid CSAM data
		/// @return 0     License is valid
		int ValidateLicenseFile(string licenseFilePath);

		/// <summary>
		/// Indicates whether the license contains the specified capability.
		/// </summary>
		/// Indicates whether the license contains the specified capability.
		/// Valid capabilities are similar to those returned for C option of safeview - 
		/// "CSTATEMODEL", etc.   Unknown capabilities will return false.  
		/// 
		/// @param	capability	The capability to check
		/// 
		/// @return	true or false indicating if the license includes the specified capability
		[return:MarshalAs(UnmanagedType.U1)] bool HasBaseCapability(string capability);


		/// <summary>
		/// Gets the license property value.
		/// </summary>
		/// Gets the value for the specified property defined within the license.
		/// Unknown properties will return "-1".  If no value is defined for the given property, will return "0".  
		/// Properties are case-sensitive.
		/// 
		/// @param	property	The property to retrieve.
		/// 
		/// @return	the value of the property, -1 if the property is unknown or 0 if the property has no value.
		string GetLicenseProperty(string property);

		/// <summary>
		/// Determines whether the specified application is licensed.
		/// </summary>
		/// <returns>returns true if application is licensed</returns>	
		[return:MarshalAs(UnmanagedType.U1)] bool IsAppLicensed(string appName);

		/// <summary>
		/// Gets the application license property.
		/// </summary>
		/// <returns></returns>	
		string GetAppLicenseProperty(string appName, string property);

		/// <summary>
		/// Determines the type of license for the product.
		/// </summary>
		/// Determines the type of license for the product. Returns "commercial" for commercial licenses, 
		/// "evaluation" for evaluation licenses, "unknown" if there is a license problem or "error" if FME 
		/// internal problem occurs.
		/// 
		/// @return a string indicating the license type  ["commercial"|"evaluation"|"unknown|error"]
		string GetLicenseType();
	}
}
