/*
 * Builds a plain-text diagnostic report on the machine, the installed .NET Framework versions, the
 * Outlook installations and the Dorsaren COM component by reading registry keys, folders and the
 * modules of running Outlook processes. Each check in DiagnosticsEnvironment appends its lines to
 * the shared Report StringBuilder through the WriteLine helpers, and the two summary methods run
 * the checks in a fixed order with separators between them before returning the text.
 * CheckOutlookVersions sets MaxOutlookVersion, and CheckForDisabledItems reads it, so the first
 * must run before the second. RegistryFunctions supplies key paths and a registry reader,
 * CLRFunctions parses version strings, and ProcessModuleSorter orders module lists by file name.
 */
#region USINGS - STANDARD
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

#endregion

namespace Dorsaren
{
    /// <summary>
    /// Collects environment, Outlook and COM registration facts into one report; every check writes
    /// into the same Report builder, so output from successive calls accumulates in call order.
    /// </summary>
    public class DiagnosticsEnvironment
    {
        /// <summary>
        /// The same GUID is also written literally into the key path in CheckOwnRegKeys, so both
        /// places must change together.
        /// </summary>
        private const string DorsarenCOMClassId = "{30C4BAA0-7730-4B68-8B9A-A36EDBFD67EB}";
        private const string DorsarenProgID = "Dorsaren";
        /// <summary>
        /// Supplied by the caller; it receives a progress line before each check and full exception
        /// details from TraceExceptionToLog.
        /// </summary>
        private readonly TraceSource mySource;
        /// <summary>
        /// Never cleared inside this class, so calling a summary method twice on one instance
        /// returns the first report followed by a second copy.
        /// </summary>
        public StringBuilder Report;
        public Version MaxOutlookVersion;


        /// <summary>
        /// Only stores the trace source and resets the report state; no check runs until a summary
        /// or check method is called.
        /// </summary>
        public DiagnosticsEnvironment(TraceSource mySource)
        {
            this.mySource = mySource;
            Report = new StringBuilder();
            MaxOutlookVersion = new Version(0, 0, 0, 0);
        }

        /// <summary>
        /// Runs every check in this class, adding the COM registration check and the CLSID key
        /// dumps under both HKCU and HKLM to the set used by CompileSummary, and returns the whole
        /// accumulated report.
        /// </summary>
        public string CompileStandAloneSummary()
        {
            // Sixty-four dashes plus a newline, appended before the first check, between checks
            // and after the last one.
            string separator = "----------------------------------------------------------------" + Environment.NewLine;

            Report.Append(separator);
            mySource.TraceInformation("Checking environment");
            CheckEnv();
            Report.Append(separator);
            mySource.TraceInformation("Checking framework versions");
            CheckFrameworkVersions();
            Report.Append(separator);
            mySource.TraceInformation("Checking outlook versions");
            // Must stay ahead of CheckForDisabledItems, because this call is what sets
            // MaxOutlookVersion for the disabled-items key.
            CheckOutlookVersions();
            Report.Append(separator);
            mySource.TraceInformation("Checking for disabled items");
            CheckForDisabledItems();
            Report.Append(separator);
            mySource.TraceInformation("Checking cached exchange mode");
            CheckCachedExchangeMode();
            Report.Append(separator);         
            mySource.TraceInformation("Checking Outlook addins");
            EnumerateOutlookAddIns();
            Report.Append(separator);
            mySource.TraceInformation("Checking Outlook CLR version");
            CheckOutlookCLRVersion();
            Report.Append(separator);
            mySource.TraceInformation("Checking COM registration");
            CheckRegistration();
            Report.Append(separator);
            mySource.TraceInformation("Checking Current User Registry");
            // CheckOwnRegKeys closes the key it is given in its finally block, so the two hive
            // checks each receive their own root.
            CheckOwnRegKeys(Registry.CurrentUser);
            Report.Append(separator);
            mySource.TraceInformation("Checking Local Machine Registry");
            CheckOwnRegKeys(Registry.LocalMachine);
            Report.Append(separator);
            mySource.TraceInformation("Diagnostics report completed");
            return Report.ToString();
        }

        /// <summary>
        /// Same sequence as CompileStandAloneSummary up to the Outlook module listing, without the
        /// COM registration and registry key checks and without a completion trace.
        /// </summary>
        public string CompileSummary()
        {
            string separator = "----------------------------------------------------------------" + Environment.NewLine;

            Report.Append(separator);
            mySource.TraceInformation("Checking environment");
            CheckEnv();
            Report.Append(separator);
            mySource.TraceInformation("Checking framework versions");
            CheckFrameworkVersions();
            Report.Append(separator);
            mySource.TraceInformation("Checking outlook versions");
            CheckOutlookVersions();
            Report.Append(separator);
            mySource.TraceInformation("Checking for disabled items");
            CheckForDisabledItems();
            Report.Append(separator);
            mySource.TraceInformation("Checking cached exchange mode");
            CheckCachedExchangeMode();
            Report.Append(separator);
            mySource.TraceInformation("Checking Outlook addins");
            EnumerateOutlookAddIns();
            Report.Append(separator);
            mySource.TraceInformation("Checking Outlook CLR version");
            CheckOutlookCLRVersion();
            Report.Append(separator);
            return Report.ToString();
        }

        /// <summary>
        /// Writes the administrator flag, OS version, several special folders, the current culture,
        /// the Windows Search version and the Dorsaren module version, each on its own line.
        /// </summary>
        public void CheckEnv()
        {
            WriteLine("*** ENVIRONMENT REPORT ***");
            // Check for Admin privelege
            bool adminRole = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            // The role test uses the current process token, so its answer depends on whether this
            // process runs elevated.
            if (adminRole)
            {
                WriteLine("Logged on user is an Adminstrator");
            }
            else
            {
                WriteLine("Logged on user is NOT an Adminstrator");
            }
            Environment.OSVersion.ToString();
            WriteLine("O/S: " + Environment.OSVersion.ToString());
            // GetFolderPath resolves the folders for the current process, so a 32-bit process on a
            // 64-bit system can report different Program Files paths than a 64-bit one.
            WriteLine("Common Program Files: " + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles));
            WriteLine("Program Files: " + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            WriteLine("System: " + Environment.GetFolderPath(Environment.SpecialFolder.System));
            WriteLine("ApplicationData: " + Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            WriteLine("Culture: " + CultureInfo.CurrentCulture.DisplayName);
            // GetWdsLine never throws, so a missing Windows Search key still yields a line.
            WriteLine(GetWdsLine());
            // Only finds a version while Outlook is running with the module loaded; otherwise a
            // fallback line is written.
            WriteDorsarenVersion();
        }

        private void WriteDorsarenVersion()
        {
            // Only the first Outlook process whose modules include dorsaren.dll is used; the
            // method returns on the first match even when no version info is printed.
            var outlooks = Process.GetProcessesByName("outlook");
            if (outlooks.Length > 0)
            {
                foreach (var op in outlooks)
                {
                    // Reading Modules of another process can throw, for example across bitness or
                    // without enough access; such a process is skipped.
                    ArrayList op1;
                    try
                    {
                        op1 = new ArrayList(op.Modules);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    // Sorting by file path makes the scan order, and therefore which matching
                    // module is reported, the same on every run for a given process.
                    op1.Sort(new ProcessModuleSorter());
                    foreach (ProcessModule pm in op1)
                    {
                        if (!string.IsNullOrEmpty(pm.ModuleName))
                        {
                            // This is a substring match on the lowercased module name, so any
                            // module whose name contains dorsaren.dll also matches.
                            if (pm.ModuleName.ToLower().Contains("dorsaren.dll"))
                            {
                                if (pm.FileVersionInfo != null)
                                {
                                    WriteLine("Dorsaren version: " + pm.FileVersionInfo.FileVersion);
                                }
                                return;
                            }
                        }
                    }
                }
            }
            // Reached when no Outlook process exists, none of them allows its modules to be read,
            // or none loads a matching module.
            WriteLine("Unable to determine Dorsaren version");
        }

        /// <summary>
        /// Reads the Version value from the Windows Desktop Search key under HKLM; a missing key, a
        /// missing value that leaves the key null, or a non-string value all end in the catch
        /// branch and the Not found text.
        /// </summary>
        private string GetWdsLine()
        {
            const string wdsLine = "Windows Search Version: ";
            RegistryKey machine = null, softwareKey = null;

            try
            {
                const string subkey = "Software\\Microsoft\\Windows Desktop Search\\";
                machine = Registry.LocalMachine;
                softwareKey = machine.OpenSubKey(subkey);
                // When the key exists but has no Version value, the cast gives null and the line
                // ends right after the label.
                return wdsLine + (string)softwareKey.GetValue("Version");
            }
            catch (Exception)
            {
                return wdsLine + " Not found";
            }
            finally
            {
                if (softwareKey != null)
                {
                    softwareKey.Close();
                }

                if (machine != null)
                {
                    machine.Close();
                }
            }
        }

        /// <summary>
        /// Lists every entry under the Outlook Resiliency DisabledItems key for MaxOutlookVersion
        /// and returns a boxed bool that is true when the key is absent or holds no values.
        /// </summary>
        public object CheckForDisabledItems()
        {
            var noProblems = true;
            WriteLine("*** OUTLOOK DISABLED ITEMS ***");

            // MaxOutlookVersion is only set by CheckOutlookVersions, so when this runs first the
            // key is built from "0.0" and usually reports None; both summary methods call this
            // after CheckOutlookVersions, so the detected Office version is read.
            using (var disabledItems = Registry.CurrentUser.OpenSubKey(string.Format(RegistryFunctions.OutlookResiliencyKey, MaxOutlookVersion.ToString(2))))
            {
                if (disabledItems == null)
                {
                    WriteLine("None");
                    return noProblems;
                }
                // Each value name is one disabled entry; the names themselves are not shown in the
                // report, only the text taken from the binary data.
                var cantenableitems = disabledItems.GetValueNames();
                foreach (var item in cantenableitems)
                {
                    // Any single value, even one without readable text, marks the result as having
                    // problems.
                    noProblems = false;
                    var cantenableitem = (byte[])disabledItems.GetValue(item);
                    var displayname = "unknown";
                    // Entries of 12 bytes or less are reported as unknown; longer ones hold a
                    // 32-bit byte count at offset 4 and UTF-16 text from offset 12.
                    if (cantenableitem.Length > 12)
                    {
                        var length = BitConverter.ToInt32(cantenableitem, 4);
                        // The last two bytes of the counted text are left out; for a stored count
                        // of 20, 18 bytes are read from offset 12, giving 9 characters.
                        displayname = Encoding.Unicode.GetString(cantenableitem, 12, length - 2);
                    }
                    WriteIndentedLine("Hard Disabled: {0}", displayname);
                }
            }
            return noProblems;            
        }

        /// <summary>
        /// Reads the Framework InstallRoot path from HKLM and lists every subfolder name that
        /// parses as a version.
        /// </summary>
        public bool CheckFrameworkVersions()
        {
            WriteLine("*** VERSIONS OF .NET ***");
            bool success = false;
            // GetRegistryValue returns an empty string, not null, when the key or value is
            // missing, so the empty-string test is what catches an absent InstallRoot.
            string installRoot = RegistryFunctions.GetRegistryValue(Registry.LocalMachine, RegistryFunctions.FrameworkInstallRootKey, RegistryFunctions.FrameworkInstallRootValue);
            if (installRoot != null && installRoot != "")
            {
                var installRootDir = new DirectoryInfo(installRoot);
                if (installRootDir.Exists)
                {
                    WriteLine("InstallRoot : {0}", installRoot);
                    WriteLine("Versions Installed:");
                    // A folder such as v4.0.30319 yields 4.0.30319; a name without three dotted
                    // numbers gives null from VersionFromString and is skipped.
                    foreach (DirectoryInfo installRootSubDir in installRootDir.GetDirectories())
                    {
                        var installedVersion = CLRFunctions.VersionFromString(installRootSubDir.Name);
                        if (installedVersion != null)
                        {
                            WriteIndentedLine("{0}", installedVersion);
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
            return success;
        }

        /// <summary>
        /// Writes the path and file version of every module loaded in every running Outlook
        /// process; returns false when Outlook is not running or when any process does not allow
        /// its modules to be read.
        /// </summary>
        public bool CheckOutlookCLRVersion()
        {
            WriteLine("*** 3rd PARTY LIBRARIES IN OUTLOOK ***");
            bool success = true;
            var outlooks = Process.GetProcessesByName("outlook");
            if (outlooks.Length > 0)
            {
                foreach (var op in outlooks)
                {
                    ArrayList pmArray;
                    try
                    {
                        pmArray = new ArrayList(op.Modules);
                    }
                    catch (Exception ex)
                    {
                        // A process whose module list cannot be read still lets the remaining
                        // Outlook processes be listed.
                        WriteLine("Unable to read modules of Outlook process. ({0})", ex.Message);
                        success = false;
                        continue;
                    }
                    pmArray.Sort(new ProcessModuleSorter());
                    foreach (ProcessModule pm in pmArray)
                    {
                        string fileVersion;
                        // Modules without version resources are shown with (none) so that each
                        // module still gets a line.
                        if (pm.FileVersionInfo != null)
                        {
                            fileVersion = pm.FileVersionInfo.FileVersion;
                        }
                        else
                        {
                            fileVersion = "(none)";
                        }
                        WriteIndentedLine("Module: {0}, Version={1}", pm.FileName, fileVersion);
                    }
                }
            }
            else
            {
                WriteLine("Unable to determine CLR version because Outlook is not running");
                return false;
            }
            return success;
        }

        /// <summary>
        /// Looks up the InstallRoot path for each probed Office version and checks that outlook.exe
        /// exists there, writing one line per version and then the 64-bit flag.
        /// </summary>
        public bool CheckOutlookVersions()
        {
            WriteLine("*** VERSIONS OF OUTLOOK INSTALLED ***");
            bool success = false;
            // The array is in ascending order, so MaxOutlookVersion ends at the last version whose
            // outlook.exe exists; with 11.0 and 12.0 both present it ends at 12.0.
            var versions = new[] { "10.0", "11.0", "12.0", "14.0" };
            foreach (var version in versions)
            {
                // The {0} in the key template receives the version string, for example
                // Office\12.0\Outlook\InstallRoot, and the folder comes from its Path value.
                var outlookRoot = RegistryFunctions.GetRegistryValue(Registry.LocalMachine,
                                                                    string.Format(RegistryFunctions.OutlookInstallRootKey, version),
                                                                    RegistryFunctions.OutlookInstallRootValue);
                if (outlookRoot != null && outlookRoot != "")
                {
                    var dir = new DirectoryInfo(outlookRoot);
                    if (dir.Exists)
                    {
                        var file = new FileInfo(Path.Combine(outlookRoot, "outlook.exe"));
                        if (file.Exists)
                        {
                            MaxOutlookVersion = new Version(version);
                            var outlookVersion = FileVersionInfo.GetVersionInfo(file.FullName);
                            WriteLine("Outlook.exe version {0} found in {1}", outlookVersion.FileVersion, outlookRoot);
                            // The return value is true only when at least one found outlook.exe
                            // has file major version 11 or 12; a 14.x file is listed and still
                            // sets MaxOutlookVersion but does not count.
                            if (outlookVersion.FileMajorPart == 11 ||  outlookVersion.FileMajorPart == 12)
                            {
                                success = true;
                            }
                        }
                        else
                        {
                            WriteLine("Outlook.exe does not exist in {0}", dir);
                        }
                    }
                    else
                    {
                        WriteLine("Outlook {0} was detected in the registry but the InstallRoot did not exist.", version);
                        WriteLine("Expected: {0}", outlookRoot);
                    }
                }
                else
                {
                    WriteLine("Outlook {0} not detected in registry.", version);
                }
            }
            WriteLine("Outlook 64 bit: {0}", Is64BitOutlook());
            return success;
        }

        // Check the registry to see if Outlook 64-bit is installed.
        private static bool Is64BitOutlook()
        {
            var bitness = false;
            var outlook64BitInstalled = false;


            using (var classeskey = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application\CurVer"))
            {
                // GetValue with an empty name reads the key's default value.
                if (classeskey != null && classeskey.GetValue("") != null && (classeskey.GetValue("").ToString() == "Outlook.Application.14"))
                {
                    outlook64BitInstalled = true;
                }
            }

            if (outlook64BitInstalled)
            {
                // Check the bitness value
                using (var localmachinekey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\14.0\Outlook"))
                {
                    // Starting from true means that a missing 14.0 Outlook key or a missing
                    // Bitness value is reported as 64-bit.
                    bitness = true;
                    if (localmachinekey != null && localmachinekey.GetValue("Bitness") != null && (localmachinekey.GetValue("Bitness").ToString() == "x86"))
                    {
                        bitness = false;
                    }
                }
            }
            return bitness;
        }

        /// <summary>
        /// Prints the default mail profile name and, for each profile that has the probed subkey
        /// and binary value, whether cached Exchange mode is on.
        /// </summary>
        private void CheckCachedExchangeMode()
        {
            WriteLine("*** Checking Cached Exchange Mode ***");
            const string subKey = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";
            var rootKey = Registry.CurrentUser;
            var profileKey = rootKey.OpenSubKey(subKey, false);
            if (profileKey == null)
            {
                WriteLine("Exchange profiles key not found in registry");
                return;
            }
            // A missing DefaultProfile value gives null, which prints as an empty name after the
            // label.
            var profileName = (string)profileKey.GetValue("DefaultProfile");
            WriteLine("Default Profile: " + profileName);
            var names = profileKey.GetSubKeyNames();
            // Each subkey under Profiles is one profile; profiles without the subkey or the value
            // are left out of the report.
            foreach (var name in names)
            {
                var singleProfileKey = profileKey.OpenSubKey(name);
                var syncStuffKey = singleProfileKey.OpenSubKey("13dbb0c8aa05101a9bb000aa002fc45a");
                if (syncStuffKey != null)
                {
                    var syncStuffsData = syncStuffKey.GetValue("00036601");
                    if (syncStuffsData != null)
                    {
                        var byteArray = syncStuffsData as byte[];
                        if (byteArray != null && byteArray.Length > 0)
                        {
                            // Only the first byte is tested: 0x04 gives Disabled, while 0x08 or
                            // 0x0C give Enabled.
                            var bCEM = byteArray[0] >= 8;
                            var cemSetting = bCEM ? "Enabled" : "Disabled";
                            WriteLine("Profile name: {0}; Cached Exchange mode: {1}", name, cemSetting);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests the component three ways in sequence: ProgID lookup, CLSID lookup, then creating
        /// an instance from the resolved type; the result is true only when none of the steps
        /// fails.
        /// </summary>
        public bool CheckRegistration()
        {
            WriteLine("*** COM REGISTRATION CHECK ***");
            var success = true;
            Type t = null;
            try
            {
                // With throwOnError set, an unregistered ProgID raises an exception that the catch
                // reports, rather than returning null.
                t = Type.GetTypeFromProgID(DorsarenProgID, true);
                if (t != null)
                {
                    WriteLine("Dorsaren ProgID is correctly registered.");
                }
                else
                {
                    WriteLine("Unable to instantiate Dorsaren by ProgID.");
                    success = false;
                }
            }
            catch (Exception ex)
            {
                WriteLine("Unable to instantiate Dorsaren by ProgID. ({0})", ex.Message);
                TraceExceptionToLog(ex);
                success = false;
            }

            try
            {
                var comClassId = new Guid(DorsarenCOMClassId);
                // This overwrites the type found by ProgID; if the CLSID lookup throws, t keeps
                // the ProgID result and that type is still used for activation below.
                t = Type.GetTypeFromCLSID(comClassId, true);
                if (t == null)
                {
                    WriteLine("Unable to instantiate Dorsaren by CLSID.");
                    success = false;
                }
            }
            catch (Exception ex)
            {
                WriteLine("Unable to instantiate Dorsaren by CLSID. ({0})", ex.Message);
                TraceExceptionToLog(ex);
                success = false;
            }

            // Activation is attempted whenever either lookup produced a type, even if the other
            // lookup failed.
            if (t != null)
            {
                object instance, o;
                try
                {
                    instance = Activator.CreateInstance(t);
                    if (instance != null)
                    {
                        WriteLine("Dorsaren instance created.");
                    }
                    else
                    {
                        WriteLine("Dorsaren CreateInstance failed");
                    }

                    if (instance != null)
                    {
                        // GetObjectValue boxes a copy of a value type and returns a reference type
                        // unchanged, so for a COM object o refers to the same instance.
                        o = RuntimeHelpers.GetObjectValue(instance);
                        if (o == null)
                        {
                            throw new Exception("GetObjectValue from instance failed.");
                        }

                        WriteLine("Dorsaren instantiated successfully.");
                        var comClassId = new Guid(DorsarenCOMClassId);
                        // this returns the AddRef to the IUnknown.  The caller is responsible for releasing this count after use.
                        var addInUnknown = Marshal.GetIUnknownForObject(RuntimeHelpers.GetObjectValue(o));
                        if (addInUnknown == IntPtr.Zero)
                        {
                            throw new Exception("IUnknown could not be retrieved.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteLine("Dorsaren could not be instantiated. ({0})", ex.Message);
                    TraceExceptionToLog(ex);
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Lists, for HKLM then HKCU, each add-in subkey under the Office Outlook AddIns key
        /// together with its LoadBehavior value.
        /// </summary>
        public object EnumerateOutlookAddIns()
        {
            WriteLine("*** OUTLOOK ADDINS ***");
            // founddorsaren is never changed, so this method always returns false.
            var founddorsaren = false;
            foreach (var regroot in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                // The hive name, such as HKEY_LOCAL_MACHINE, heads each block so entries from the
                // two hives can be told apart.
                WriteLine("{0} Outlook Add Ins", regroot.Name);
                using (var addins = regroot.OpenSubKey(RegistryFunctions.OutlookAddInsKey, false))
                {
                    try
                    {
                        if (addins != null)
                        {
                            var addinnames = addins.GetSubKeyNames();
                            foreach (var addinname in addinnames)
                            {
                                using (var addin = addins.OpenSubKey(addinname, false))
                                {
                                    if (addin != null)
                                    {
                                        // A missing LoadBehavior value falls back to -1, so -1 in
                                        // the report means the value was absent, not that it was
                                        // stored.
                                        var loadbehavior = Convert.ToInt32(addin.GetValue("LoadBehavior", -1));
                                        WriteIndentedLine("{0}: LoadBehavior={1}", addinname, loadbehavior);
                                    }
                                }
                            }
                        }
                        else
                        {
                            WriteLine("Could not find the {0} Outlook AddIns key.", regroot.Name);
                        }
                    }
                    finally
                    {
                        if (addins != null)
                        {
                            addins.Dispose();
                        }
                    }
                }
            }
            return founddorsaren;
        }

        /// <summary>
        /// Writes one line indented by four spaces, passing the text as an argument so any braces
        /// in it are printed literally.
        /// </summary>
        private void WriteIndentedLine(string output)
        {
            WriteIndentedLine("{0}", output);
        }

        private void WriteIndentedLine(string format, params object[] args)
        {
            // The indent is prepended after formatting, so the caller's format string controls
            // only the text after the four spaces.
            WriteLine("{0}{1}", "    ", string.Format(format, args));
        }

        private void WriteLine()
        {
            // Appends only a line break, giving a blank line in the report.
            Report.Append(Environment.NewLine);
        }

        private void WriteLine(string output)
        {
            // Routing the text through a {0} format keeps literal braces from being read as format
            // items; a value such as a {b} prints unchanged.
            WriteLine("{0}", output);
        }

        /// <summary>
        /// All report output ends up here: the formatted text followed by the environment's
        /// newline.
        /// </summary>
        private void WriteLine(string format, params object[] args)
        {
            Report.AppendFormat(format, args);
            Report.Append(Environment.NewLine);
        }

        /// <summary>
        /// Dumps the Dorsaren CLSID registration under the given hive: subkey names of the CLSID
        /// key and of Implemented Categories, the values of each InProcServer32 subkey and of
        /// InProcServer32 itself, and the ProgId and Dorsaren CLSID default values; returns false
        /// if any read throws.
        /// </summary>
        public bool CheckOwnRegKeys(RegistryKey registryBaseKey)
        {
            RegistryKey hklm = null, rk = null, rk2 = null;
            const string subKey = "SOFTWARE\\Classes\\CLSID\\{30C4BAA0-7730-4B68-8B9A-A36EDBFD67EB}";
            // key holds the path being read at each step so the catch block can name it in the
            // error line.
            var key = subKey;
            bool goodKey;

            try
            {
                WriteLine("*** REGISTRY KEY CHECK *** " + registryBaseKey.Name);
                hklm = registryBaseKey;

                // Missing keys give null and are skipped silently, so an unregistered component
                // produces only the heading line and a true result.
                rk = hklm.OpenSubKey(key);
                if (rk != null)
                {
                    var subKeyNames = rk.GetSubKeyNames();
                    foreach (var s in subKeyNames)
                    {
                        WriteLine(subKey + " SubKeyNames: " + s);
                    }
                    rk.Close();
                }

                key = subKey + "\\Implemented Categories";
                rk = hklm.OpenSubKey(key);
                if (rk != null)
                {
                    var subKeyNames = rk.GetSubKeyNames();
                    foreach (var s in subKeyNames)
                    {
                        WriteLine(key + " SubKeyNames: " + s);
                    }
                    rk.Close();
                }

                // Each subkey of InProcServer32 has its value names and data printed one per line
                // under its own path.
                key = subKey + "\\InProcServer32";
                rk = hklm.OpenSubKey(key);
                if (rk != null)
                {
                    var subKeyNames = rk.GetSubKeyNames();
                    foreach (var s in subKeyNames)
                    {
                        WriteLine(key + " SubKeyNames: " + s);
                        key = subKey + "\\InProcServer32\\" + s;
                        rk2 = hklm.OpenSubKey(key);
                        if (rk2 != null)
                        {
                            var subKeyValueNames = rk2.GetValueNames();
                            foreach (var valueName in subKeyValueNames)
                            {
                                WriteLine(key + " " + valueName + " : " + rk2.GetValue(valueName));
                            }
                            rk2.Close();
                        }
                    }
                    rk.Close();
                }

                // The values of InProcServer32 itself are read in a separate pass after its
                // subkeys.
                key = subKey + "\\InProcServer32";
                rk = hklm.OpenSubKey(key);
                if (rk != null)
                {
                    var subKeyValueNames = rk.GetValueNames();
                    foreach (var valueName in subKeyValueNames)
                    {
                        WriteLine(key + " " + valueName + " : " + rk.GetValue(valueName));
                    }

                    rk.Close();
                }

                key = subKey + "\\ProgId";
                rk = hklm.OpenSubKey(key);
                if (rk != null)
                {
                    WriteLine(key + " : " + rk.GetValue(""));
                }

                // The path is relative to the given hive, so the HKCU call reads
                // HKCU\SOFTWARE\Classes and the HKLM call reads HKLM\SOFTWARE\Classes.
                key = @"SOFTWARE\Classes\Dorsaren\CLSID";
                rk = hklm.OpenSubKey(key);
                if (rk != null)
                {
                    WriteLine(key + " : " + rk.GetValue(""));
                }

                // Reached only when every read above completed without an exception; keys that
                // were merely missing do not clear this flag.
                goodKey = true;
            }
            catch
            {
                // The catch takes any exception, and key still holds the last path assigned before
                // the failure.
                WriteLine("Error reading COM Key: " + key);
                goodKey = false;
            }
            finally
            {
                // Closes whatever handles were open when the try block ended, including the one
                // passed in as the base key.
                if (rk != null)
                {
                    rk.Close();
                }

                if (rk2 != null)
                {
                    rk2.Close();
                }

                if (hklm != null)
                {
                    hklm.Close();
                }
            }
            return goodKey;
        }

        /// <summary>
        /// Writes the message and stack trace of the exception as Critical events with id 1,
        /// flushes, then repeats for each inner exception under an INNER EXCEPTION marker.
        /// </summary>
        private void TraceExceptionToLog(Exception ex)
        {
            mySource.TraceEvent(TraceEventType.Critical, 1, ex.Message);
            mySource.TraceEvent(TraceEventType.Critical, 1, ex.StackTrace);
            mySource.Flush();

            if (ex.InnerException != null)
            {
                mySource.TraceEvent(TraceEventType.Critical, 1, "INNER EXCEPTION");
                // Recursion depth equals the length of the inner-exception chain, and each level
                // is flushed before the next is written.
                TraceExceptionToLog(ex.InnerException);
            }
        }
    }
}

/// <summary>
/// Holds registry path constants and small readers; templates containing {0} expect an Office
/// version string such as 12.0.
/// </summary>
internal sealed class RegistryFunctions
{
    // Frameworks
    public const string FrameworkInstallRootKey = @"SOFTWARE\Microsoft\.NETFramework";
    public const string FrameworkInstallRootValue = "InstallRoot";

    // Outlook
    public const string OutlookAddInsKey = @"SOFTWARE\Microsoft\Office\Outlook\AddIns";
    public const string OutlookInstallRootKey = @"SOFTWARE\Microsoft\Office\{0}\Outlook\InstallRoot";
    public const string OutlookInstallRootValue = "Path";
    public const string OutlookResiliencyKey = @"Software\Microsoft\Office\{0}\Outlook\Resiliency\DisabledItems";
    public const string OutlookTempDirKey = @"Software\Microsoft\Office\{0}\Outlook\Security";

    /// <summary>
    /// Returns the subkey names of the key, or an empty array when the key cannot be opened, so
    /// callers can loop without a null check.
    /// </summary>
    public static string[] GetRegistryKeyNames(RegistryKey root, string key)
    {
        using (var rk = root.OpenSubKey(key, false))
        {
            if (rk != null)
            {
                return rk.GetSubKeyNames();
            }
            return new string[0];
        }
    }

    /// <summary>
    /// Opens the key read-only and returns the named value as text; a missing key or value gives an
    /// empty string, never null.
    /// </summary>
    public static string GetRegistryValue(RegistryKey root, string key, string name)
    {
        using (var rk = root.OpenSubKey(key, false))
        {
            if (rk != null)
            {
                var value = rk.GetValue(name);
                if (value == null)
                {
                    return string.Empty;
                }

                return value.ToString() ?? string.Empty;
            }
            return string.Empty;
        }
    }
}

/// <summary>
/// Version helpers: one asks the CLR hosting library for the runtime version loaded in a process,
/// the other parses version text.
/// </summary>
internal sealed class CLRFunctions
{
    [DllImport("mscoree.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
    private static extern int GetVersionFromProcess(IntPtr hProcess, StringBuilder pVersion, int cchBuffer, out int pdwLength);

    public static Version GetCLRVersionForProcess(Process process)
    {
        int length;
        // The builder capacity, 20 characters, is the buffer size passed to the native call; a
        // longer version string makes the call fail and the fallback is returned.
        var builder = new StringBuilder(20);
        var result = GetVersionFromProcess(process.Handle, builder, builder.Capacity, out length);
        if (result == 0) //S_OK is expected
        {
            return VersionFromString(builder.ToString());
        }
        return new Version(0, 0, 0, 0);
    }

    /// <summary>
    /// Extracts the first run of three or four dot-separated numbers, with an optional leading v,
    /// and returns it as a Version, or null when there is none.
    /// </summary>
    public static Version VersionFromString(string versionString)
    {
        // ExplicitCapture keeps only the named group; v4.0.30319 gives 4.0.30319, while v1.1 has
        // only two parts and gives null.
        var match = new Regex(@"v?(?<version>\d+\.\d+\.\d+(\.\d+)?)", RegexOptions.ExplicitCapture).Match(versionString);
        if (match != null && match.Success)
        {
            return new Version(match.Groups["version"].Value);
        }
        return null;
    }
}

/// <summary>
/// Orders ProcessModule objects by full file path, ignoring case, for ArrayList.Sort; items that
/// are not ProcessModule instances make the casts throw.
/// </summary>
public class ProcessModuleSorter : IComparer
{
    #region IComparer Members

    /// <summary>
    /// Returns results of a string comparison of the FileName properties of the parameters.
    /// </summary>
    public int Compare(object x, object y)
    {
        var pmx = (ProcessModule)x;
        var pmy = (ProcessModule)y;
        // Because case is ignored, C:\A\x.dll and c:\a\X.DLL compare as equal and their relative
        // order after sorting is not fixed.
        return string.Compare(pmx.FileName, pmy.FileName, true);
    }
    #endregion IComparer Members
}
