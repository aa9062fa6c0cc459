/*
 * Builds a plain-text diagnostics report about the Outlook, .NET and add-in setup on this machine
 * by running checks that each append lines to one shared StringBuilder. CompileSummary and
 * CompileStandAloneSummary run the checks in a fixed order, trace each step to the TraceSource and
 * put a divider line between sections. CheckOutlookVersions records the highest Outlook version it
 * finds in MaxOutlookVersion, and CheckForDisabledItems builds its registry path from that field,
 * so that order must be kept. All text goes through the WriteLine helpers, and exceptions caught
 * in CheckRegistration are also traced with their inner exceptions.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using Microsoft.Win32;

namespace Dorsaren
{
	#region DiagnosticsEnvironment
	public class DiagnosticsEnvironment
	{
		/// <summary>
		/// The same GUID is written out literally in the path in CheckOwnRegKeys, so both must
		/// change together.
		/// </summary>
		private const string DorsarenCOMClassId = "{30C4BAA0-7730-4B68-8B9A-A36EDBFD67EB}";
		private const string DorsarenProgID = "Dorsaren";

		private readonly TraceSource mySource;
		/// <summary>
		/// Grows across every call and is never cleared, so a second Compile call on the same
		/// instance returns the text of both runs.
		/// </summary>
		public StringBuilder Report;
		public Version MaxOutlookVersion;

		public DiagnosticsEnvironment(TraceSource mySource)
		{
			this.mySource = mySource;
			Report = new StringBuilder();
			MaxOutlookVersion = new Version(0, 0, 0, 0);
		}

		/// <summary>
		/// Runs every check, including the COM activation check and the CLSID key dumps for HKCU
		/// and HKLM that CompileSummary leaves out, and returns the whole report text.
		/// </summary>
		public string CompileStandAloneSummary()
		{
			string divider = "----------------------------------------------------------------" + Environment.NewLine;
			Report.Append(divider);

			mySource.TraceInformation("Checking environment");
			CheckEnv();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking framework versions");
			this.CheckFrameworkVersions();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking outlook versions");
			// Must stay before CheckForDisabledItems, which reads the MaxOutlookVersion set here.
			this.CheckOutlookVersions();
			Report.Append(divider);

			mySource.TraceInformation("Checking for disabled items");
			CheckForDisabledItems();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking cached exchange mode");
			this.CheckCachedExchangeMode();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking Outlook addins");
			this.EnumerateOutlookAddIns();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking Outlook CLR version");
			this.CheckOutlookCLRVersion();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking COM registration");
			this.CheckRegistration();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking Current User Registry");
			this.CheckOwnRegKeys(Microsoft.Win32.Registry.CurrentUser);
			Report.Append(divider);

			this.mySource.TraceInformation("Checking Local Machine Registry");
			this.CheckOwnRegKeys(Microsoft.Win32.Registry.LocalMachine);
			Report.Append(divider);

			this.mySource.TraceInformation("Diagnostics report completed");
			return Report.ToString();
		}

		/// <summary>
		/// Runs the same sequence as CompileStandAloneSummary up to the Outlook module listing,
		/// without the COM checks, the registry dumps or the final trace message.
		/// </summary>
		public string CompileSummary()
		{
			string divider = "----------------------------------------------------------------" + Environment.NewLine;
			Report.Append(divider);
			
			mySource.TraceInformation("Checking environment");
			CheckEnv();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking framework versions");
			this.CheckFrameworkVersions();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking outlook versions");
			this.CheckOutlookVersions();
			Report.Append(divider);

			mySource.TraceInformation("Checking for disabled items");
			CheckForDisabledItems();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking cached exchange mode");
			this.CheckCachedExchangeMode();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking Outlook addins");
			this.EnumerateOutlookAddIns();
			Report.Append(divider);

			this.mySource.TraceInformation("Checking Outlook CLR version");
			this.CheckOutlookCLRVersion();
			Report.Append(divider);

			return Report.ToString();
		}

		/// <summary>
		/// Reports whether the current Windows identity is in the Administrators role, the OS
		/// string, several special folders, the culture, the Windows Search version and the add-in
		/// file version read from a running Outlook.
		/// </summary>
		public void CheckEnv()
		{
			WriteLine("*** ENVIRONMENT REPORT ***");

			WindowsIdentity identity = WindowsIdentity.GetCurrent();
			WindowsPrincipal principal = new WindowsPrincipal(identity);
			if (principal.IsInRole(WindowsBuiltInRole.Administrator))
				WriteLine("Logged on user is an Adminstrator");
			else
				WriteLine("Logged on user is NOT an Adminstrator");

			Environment.OSVersion.ToString();

			WriteLine("O/S: " + Environment.OSVersion);
			WriteLine("Common Program Files: " + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles));
			WriteLine("Program Files: " + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
			WriteLine("System: " + Environment.GetFolderPath(Environment.SpecialFolder.System));
			WriteLine("ApplicationData: " + Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
			WriteLine("Culture: " + CultureInfo.CurrentCulture.DisplayName);
			WriteLine(GetWdsLine());
			WriteDorsarenVersion();
		}

		/// <summary>
		/// Reports the file version of the first module whose name contains "dorsaren.dll",
		/// searching Outlook processes in path order. Returns as soon as one matches, even when no
		/// file version can be written.
		/// </summary>
		private void WriteDorsarenVersion()
		{
			Process[] myProcesses = Process.GetProcessesByName("outlook");
			if (myProcesses.Length > 0)
			{
				foreach (Process aProcess in myProcesses)
				{
					// Reading Modules of another process can throw, for example across bitness or
					// without enough access; such a process is skipped.
					ArrayList sortedProcess;
					try
					{
						// Copying Modules into an ArrayList is the step that can throw, so only it
						// sits inside the try.
						sortedProcess = new ArrayList(aProcess.Modules);
					}
					catch (Exception)
					{
						continue;
					}
					// ProcessModuleSorter compares full file paths case-insensitively, so the
					// first match is stable when several loaded modules contain the name.
					sortedProcess.Sort(new ProcessModuleSorter());
					foreach (ProcessModule module in sortedProcess)
					{
						// Lowercasing first makes the match case-insensitive, and Contains accepts
						// any module name that includes the text.
						if (!string.IsNullOrEmpty(module.ModuleName) && module.ModuleName.ToLower().Contains("dorsaren.dll"))
						{
							if (module.FileVersionInfo != null)
							{
								WriteLine("Dorsaren version: " + module.FileVersionInfo.FileVersion);
							}
							return;
						}
					}
				}
			}
			WriteLine("Unable to determine Dorsaren version");
		}

		/// <summary>
		/// When the key is absent, OpenSubKey returns null and the GetValue call throws, so the
		/// catch produces the Not found text; that result has two spaces after the colon.
		/// </summary>
		private string GetWdsLine()
		{
			string wdsLine = "Windows Search Version: ";
			RegistryKey hKLM = null;
			RegistryKey wdsKey = null;
			try
			{
				string keyname = "Software\\Microsoft\\Windows Desktop Search\\";
				hKLM = Registry.LocalMachine;
				wdsKey = hKLM.OpenSubKey(keyname);
				return wdsLine + (string)wdsKey.GetValue("Version");
			}
			catch (Exception)
			{
				return wdsLine + " Not found";
			}
			finally
			{
				if (wdsKey != null)
					wdsKey.Close();

				if (hKLM != null)
					hKLM.Close();
			}
		}

		public object CheckForDisabledItems()
		{
			bool retVal = true;
			WriteLine("*** OUTLOOK DISABLED ITEMS ***");

			using (RegistryKey regKeyCU = Registry.CurrentUser.OpenSubKey(string.Format(RegistryFunctions.OutlookResiliencyKey, MaxOutlookVersion.ToString(2))))
			{
				if (regKeyCU == null)
				{
					WriteLine("None");
					return retVal;
				}

				foreach (string name in regKeyCU.GetValueNames())
				{
					retVal = false;

					// The cast assumes every value is binary; a value of another type throws here.
					byte[] data = (byte[])regKeyCU.GetValue(name);
					string value = "unknown";
					// Only values longer than 12 bytes are decoded. The 32-bit integer at byte 4
					// gives a byte count, and offset - 2 bytes from byte 12 are read as UTF-16, so
					// offset 10 yields 8 bytes, or four characters. Shorter values are listed as
					// unknown.
					if (data.Length > 0x0c)
					{
						int offset = BitConverter.ToInt32(data, 4);
						value = Encoding.Unicode.GetString(data, 12, offset - 2);
					}
					WriteIndentedLine("Hard Disabled: {0}", value);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Lists each subdirectory of the framework InstallRoot whose name holds a dotted version
		/// of at least three numeric parts: v2.0.50727 prints as 2.0.50727, while a name without
		/// such a version is skipped.
		/// </summary>
		public bool CheckFrameworkVersions()
		{
			WriteLine("*** VERSIONS OF .NET ***");
			bool retVal = false;

			string installRoot = RegistryFunctions.GetRegistryValue(Registry.LocalMachine, RegistryFunctions.FrameworkInstallRootKey, RegistryFunctions.FrameworkInstallRootValue);
			// GetRegistryValue returns an empty string for both a missing key and a missing value,
			// so this one test covers both cases.
			if (installRoot != null && installRoot != string.Empty)
			{
				DirectoryInfo directory = new DirectoryInfo(installRoot);
				if (directory.Exists)
				{
					WriteLine("InstallRoot : {0}", installRoot);
					WriteLine("Versions Installed:");

					foreach (DirectoryInfo fi in directory.GetDirectories())
					{
						Version versionInstalled = CLRFunctions.VersionFromString(fi.Name);
						if (versionInstalled != null)
						{
							WriteIndentedLine("{0}", versionInstalled);
						}
					}
				}
				else
				{
					WriteLine("The .NET Framework InstallRoot does not exist.");
					WriteLine("Expected: {0}", installRoot);
				}
			}
			else
			{
				WriteLine("Could not find .NET Framework InstallRoot in the registry.");
			}
			return retVal;
		}

		/// <summary>
		/// Lists every module loaded in each running Outlook process, sorted by path, with its file
		/// version. The result is false only when no Outlook process is found; a process whose
		/// modules cannot be read still leaves it true.
		/// </summary>
		public bool CheckOutlookCLRVersion()
		{
			WriteLine("*** 3rd PARTY LIBRARIES IN OUTLOOK ***");
			bool retVal = true;

			Process[] myProcesses = Process.GetProcessesByName("outlook");
			if (myProcesses.Length > 0)
			{
				foreach (Process aProcess in myProcesses)
				{
					// Reading Modules of a process with a different bitness or under another user
					// can throw; the report says so and goes on with the next process.
					ArrayList sortedProcess;
					try
					{
						sortedProcess = new ArrayList(aProcess.Modules);
					}
					catch (Exception ex)
					{
						WriteLine("Unable to read modules of Outlook process. ({0})", ex.Message);
						continue;
					}
					sortedProcess.Sort(new ProcessModuleSorter());
					foreach (ProcessModule module in sortedProcess)
					{
						string version;

						if (module.FileVersionInfo != null)
						{
							version = module.FileVersionInfo.FileVersion;
						}
						else
						{
							version = "(none)";
						}

						WriteIndentedLine("Module: {0}, Version={1}", module.FileName, version);
					}
				}
			}
			else // Outlook is not running
			{
				WriteLine("Unable to determine CLR version because Outlook is not running");
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Probes the registry install roots of Office 10.0, 11.0, 12.0 and 14.0 in that order.
		/// Because the list is ascending, MaxOutlookVersion ends as the last version whose folder
		/// holds outlook.exe: finding 11.0 and 14.0 leaves 14.0. The result is true when any found
		/// outlook.exe has file major version 11 or 12.
		/// </summary>
		public bool CheckOutlookVersions()
		{
			WriteLine("*** VERSIONS OF OUTLOOK INSTALLED ***");
			bool retVal = false;
			string[] versions = new string[] {
				"10.0",
				"11.0",
				"12.0",
				"14.0"
			};

			foreach (string version in versions)
			{
				string installRoot = RegistryFunctions.GetRegistryValue(Registry.LocalMachine, string.Format(RegistryFunctions.OutlookInstallRootKey, version), RegistryFunctions.OutlookInstallRootValue);
				if (installRoot != null && installRoot != string.Empty)
				{
					DirectoryInfo directory = new DirectoryInfo(installRoot);
					if (directory.Exists)
					{
						FileInfo fi = new FileInfo(Path.Combine(installRoot, "outlook.exe"));
						if (fi.Exists)
						{
							// Taken from the registry version name, not from the file's own
							// version, so it matches the Office\{0} path format used by
							// CheckForDisabledItems.
							MaxOutlookVersion = new Version(version);
							FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(fi.FullName);
							WriteLine("Outlook.exe version {0} found in {1}", fvi.FileVersion, installRoot);

							if ((fvi.FileMajorPart >= 11) && (fvi.FileMajorPart <= 12))
							{
								retVal = true;
							}
						}
						else
						{
							WriteLine("Outlook.exe does not exist in {0}", directory);
						}
					}
					else
					{
						WriteLine("Outlook {0} was detected in the registry but the InstallRoot did not exist.", version);
						WriteLine("Expected: {0}", installRoot);
					}
				}
				else
				{
					WriteLine("Outlook {0} not detected in registry.", version);
				}
			}
			WriteLine("Outlook 64 bit: {0}", Is64BitOutlook());
			return retVal;
		}

		/// <summary>
		/// Returns true only when the default CurVer value of Outlook.Application is exactly
		/// Outlook.Application.14. In that case the result starts as true, and only a Bitness value
		/// equal to x86 in the 14.0 Outlook key turns it back to false; a missing key or value
		/// leaves it true.
		/// </summary>
		private static bool Is64BitOutlook()
		{
			bool result = false;
			bool outlook14 = false;

			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("Outlook.Application\\CurVer"))
			{
				if (key != null)
				{
					if (key.GetValue("") != null)
					{
						if (key.GetValue("").ToString() == "Outlook.Application.14")
						{
							outlook14 = true;
						}
					}
				}
			}

			// check wether it's 64 bit
			if (outlook14)
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\14.0\Outlook"))
				{
					result = true; // 64 bit!
					if (key != null)
					{
						if (key.GetValue("Bitness") != null)
						{
							if (key.GetValue("Bitness").ToString() == "x86")
							{   // oeps, it's x86!
								result = false;
							}
						}
					}
				}

			}

			return result;
		}

		/// <summary>
		/// For each profile subkey under HKCU, reads a binary value from a fixed subkey and reports
		/// Enabled when its first byte is 8 or more. Profiles without that subkey or value, or with
		/// a non-binary or empty value, are skipped without output.
		/// </summary>
		private void CheckCachedExchangeMode()
		{
			WriteLine("*** Checking Cached Exchange Mode ***");
			string strKeyName = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";
			RegistryKey hkcu = Registry.CurrentUser;
			RegistryKey key = hkcu.OpenSubKey(strKeyName, false);
			if (key == null)
			{
				WriteLine("Exchange profiles key not found in registry");
				return;
			}
			// A missing DefaultProfile value gives null, which prints as an empty name.
			string defaultProfile = (string)key.GetValue("DefaultProfile");
			WriteLine("Default Profile: " + defaultProfile);

			string[] profileNames = key.GetSubKeyNames();

			foreach (string name in profileNames)
			{
				RegistryKey profile = key.OpenSubKey(name);
				RegistryKey id = profile.OpenSubKey("13dbb0c8aa05101a9bb000aa002fc45a");
				if (id == null)
					continue;
				object value = id.GetValue("00036601");
				if (value == null)
					continue;
				byte[] bt = value as byte[];
				if (bt == null || bt.Length <= 0)
					continue;
				byte b = bt[0];
				string mode = (b >= 8) ? "Enabled" : "Disabled";
				WriteLine("Profile name: {0}; Cached Exchange mode: {1}", name, mode);
			}
			return;
		}

		/// <summary>
		/// Resolves the add-in type by ProgID and then by CLSID, then creates an instance and asks
		/// for its IUnknown. Each stage catches its own exception, writes a line, traces the
		/// exception and sets the result to false, so later stages still run.
		/// </summary>
		public bool CheckRegistration()
		{
			WriteLine("*** COM REGISTRATION CHECK ***");
			bool retVal = true;
			Type type = null;

			try
			{
				// Attempt to create the add-in via its ProgID
				type = Type.GetTypeFromProgID(DorsarenProgID, true);

				if (type != null)
				{
					WriteLine("Dorsaren ProgID is correctly registered.");
				}
				else
				{
					this.WriteLine("Unable to instantiate Dorsaren by ProgID.");
					retVal = false;
				}
			}
			catch (Exception ex)
			{
				WriteLine("Unable to instantiate Dorsaren by ProgID. ({0})", ex.Message);
				TraceExceptionToLog(ex);
				retVal = false;
			}

			try
			{
				// Attempt to create the add-in via its CLSID
				Guid clsid = new Guid(DorsarenCOMClassId);
				// If this lookup throws, type keeps the ProgID result, so the instantiation below
				// uses whichever lookup last succeeded.
				type = Type.GetTypeFromCLSID(clsid, true);

				if (type != null)
				{
					retVal &= true;
				}
				else
				{
					this.WriteLine("Unable to instantiate Dorsaren by CLSID.");
					retVal = false;
				}
			}
			catch (Exception ex)
			{
				WriteLine("Unable to instantiate Dorsaren by CLSID. ({0})", ex.Message);
				TraceExceptionToLog(ex);
				retVal = false;
			}

			// Ensure the add-in object is registered correctly
			if (type != null)
			{
				try
				{
					// Mono aborts the process when asked to create a COM class: there it counts as not registered.
					if (type.IsCOMObject && Type.GetType("Mono.Runtime") != null)
						throw new COMException("Class not registered", unchecked((int)0x80040154));
					// get defaultCtor and invoke it
					object instance = Activator.CreateInstance(type);

					if (instance == null)
						WriteLine("Dorsaren CreateInstance failed");
					else
						WriteLine("Dorsaren instance created.");

					// General Interop checks

					if (instance != null)
					{
						// First ensure that we can obtain a ref to the object
						object objectByRef = instance;

						if (objectByRef == null)
							throw new Exception("GetObjectValue from instance failed.");
						WriteLine("Dorsaren instantiated successfully.");

						// Test for IUnknown
						Guid addinClsid = new Guid(DorsarenCOMClassId);
						// Only the test for a non-zero pointer matters here; the pointer is not
						// used further.
						IntPtr iUnknown = Marshal.GetIUnknownForObject(objectByRef);

						if (iUnknown == IntPtr.Zero)
							throw new Exception("IUnknown could not be retrieved.");

						retVal &= true;
					}
				}
				catch (Exception ex)
				{
					WriteLine("Dorsaren could not be instantiated. ({0})", ex.Message);
					TraceExceptionToLog(ex);
					retVal = false;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Walks HKLM and then HKCU under the Outlook AddIns key and prints each add-in subkey with
		/// its LoadBehavior, using -1 when the value is absent.
		/// </summary>
		public object EnumerateOutlookAddIns()
		{
			WriteLine("*** OUTLOOK ADDINS ***");
			bool retVal = false;

			RegistryKey[] rootKeys = new RegistryKey[] { Microsoft.Win32.Registry.LocalMachine,
			                                             Microsoft.Win32.Registry.CurrentUser
			                                           };

			foreach (RegistryKey rootKey in rootKeys)
			{
				WriteLine("{0} Outlook Add Ins", rootKey.Name);

				using (RegistryKey regOutlookAddins = rootKey.OpenSubKey(RegistryFunctions.OutlookAddInsKey, false))
				{
					if (regOutlookAddins != null)
					{
						foreach (string subkey in regOutlookAddins.GetSubKeyNames())
						{
							using (RegistryKey regOutlookAddinSubkey = regOutlookAddins.OpenSubKey(subkey, false))
							{
								if (regOutlookAddinSubkey != null)
								{
									// The value is passed through Convert.ToInt32, so a stored
									// number of any integer type prints the same way.
									int LoadBehavior = Convert.ToInt32(regOutlookAddinSubkey.GetValue("LoadBehavior", -1));
									WriteIndentedLine("{0}: LoadBehavior={1}", subkey, LoadBehavior);
								}
							}
						}
					}
					else
					{
						WriteLine("Could not find the {0} Outlook AddIns key.", rootKey.Name);
					}
				}
			}
			return retVal;
		}

		private void WriteIndentedLine(string output)
		{
			WriteIndentedLine("{0}", output);
		}

		/// <summary>
		/// Formats the caller's text first and then passes it as an argument after four spaces, so
		/// braces in the formatted result are not parsed again.
		/// </summary>
		private void WriteIndentedLine(string format, params object[] args)
		{
			WriteLine("{0}{1}", "    ", string.Format(format, args));
		}

		private void WriteLine()
		{
			Report.Append(Environment.NewLine);
		}

		/// <summary>
		/// Passing the text as the argument to "{0}" keeps any braces in it from being read as
		/// format items by AppendFormat.
		/// </summary>
		private void WriteLine(string output)
		{
			WriteLine("{0}", output);
		}

		/// <summary>
		/// Every report line goes through here: AppendFormat followed by the platform newline.
		/// </summary>
		private void WriteLine(string format, params object[] args)
		{
			Report.AppendFormat(format, args);
			Report.Append(Environment.NewLine);
		}

		/// <summary>
		/// Dumps the add-in's CLSID registration under the given hive: the subkey names of the
		/// CLSID key and of Implemented Categories, each InProcServer32 subkey with all its values,
		/// the InProcServer32 values, the ProgId default and the default of the ProgID's CLSID key.
		/// Missing keys are skipped without output, and any exception makes the result false.
		/// </summary>
		public bool CheckOwnRegKeys(RegistryKey registryBaseKey)
		{
			RegistryKey regMachine = null;
			RegistryKey regSoftware = null;
			RegistryKey regValueName = null;
			string regkey = "SOFTWARE\\Classes\\CLSID\\{30C4BAA0-7730-4B68-8B9A-A36EDBFD67EB}";
			// subKey tracks the path being read at each step, so the catch can name the key that
			// failed.
			string subKey = regkey;
			try
			{
				WriteLine("*** REGISTRY KEY CHECK *** " + registryBaseKey.Name);
				regMachine = registryBaseKey;
				regSoftware = regMachine.OpenSubKey(subKey);
				if (regSoftware != null)
				{
					string[] regValueNames = regSoftware.GetSubKeyNames();
					foreach (string valueName in regValueNames)
					{
						WriteLine(regkey + " SubKeyNames: " + valueName);
					}
					regSoftware.Close();
				}

				subKey = regkey + "\\Implemented Categories";
				regSoftware = regMachine.OpenSubKey(subKey);
				if (regSoftware != null)
				{
					string[] regValueNames = regSoftware.GetSubKeyNames();
					foreach (string valueName in regValueNames)
					{
						WriteLine(subKey + " SubKeyNames: " + valueName);
					}
					regSoftware.Close();
				}

				subKey = regkey + "\\InProcServer32";
				regSoftware = regMachine.OpenSubKey(subKey);
				if (regSoftware != null)
				{
					string[] regValueNames = regSoftware.GetSubKeyNames();
					foreach (string valueName in regValueNames)
					{
						WriteLine(subKey + " SubKeyNames: " + valueName);
						subKey = regkey + "\\InProcServer32\\" + valueName;
						regValueName = registryBaseKey.OpenSubKey(subKey);
						if (regValueName != null)
						{
							foreach (string versionValueName in regValueName.GetValueNames())
							{
								WriteLine(subKey + " " + versionValueName + " : " + regValueName.GetValue(versionValueName));
							}
							regValueName.Close();
						}
					}
					regSoftware.Close();
				}

				//subkey "InprocServer32" default value.
				subKey = regkey + "\\InProcServer32";
				regSoftware = regMachine.OpenSubKey(subKey);
				{
					if (regSoftware != null)
					{
						string[] regValueNames = regSoftware.GetValueNames();
						foreach (string valueName in regValueNames)
						{
							WriteLine(subKey + " " + valueName + " : " + regSoftware.GetValue(valueName));
						}
						regSoftware.Close();
					}
				}

				//subkey "ProgId" default value.
				subKey = regkey + "\\ProgId";
				regSoftware = regMachine.OpenSubKey(subKey);
				{
					if (regSoftware != null)
						WriteLine(subKey + " : " + regSoftware.GetValue(""));
				}

				//"CLSID" default value.
				subKey = "SOFTWARE\\Classes\\Dorsaren\\CLSID";
				// This path is built from the ProgID name, not the CLSID, and is opened from the
				// given hive directly.
				regSoftware = registryBaseKey.OpenSubKey(subKey);
				if (regSoftware != null)
					WriteLine(subKey + " : " + regSoftware.GetValue(""));

				return true;
			}
			catch
			{
				WriteLine("Error reading COM Key: " + subKey);
				return false;
			}
			finally
			{
				if (regSoftware != null)
					regSoftware.Close();

				if (regValueName != null)
					regValueName.Close();

				if (regMachine != null)
					regMachine.Close();
			}
		}

		/// <summary>
		/// Writes the message and the stack trace as Critical events with id 1 and flushes, then
		/// recurses down the inner-exception chain, putting an INNER EXCEPTION marker before each
		/// level.
		/// </summary>
		private void TraceExceptionToLog(Exception ex)
		{
			mySource.TraceEvent(TraceEventType.Critical, 1, ex.Message);
			mySource.TraceEvent(TraceEventType.Critical, 1, ex.StackTrace);
			mySource.Flush();
			if (ex.InnerException != null)
			{
				mySource.TraceEvent(TraceEventType.Critical, 1, "INNER EXCEPTION");
				TraceExceptionToLog(ex.InnerException);
			}
		}
	}
	#endregion
}
