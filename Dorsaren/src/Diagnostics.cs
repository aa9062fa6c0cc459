using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using Microsoft.Win32;

/// <summary>
/// Registry path constants for Office and .NET. The {0} placeholders take an Office version such as
/// "12.0".
/// </summary>
internal sealed class RegistryFunctions
{
	public const string FrameworkInstallRootKey = @"SOFTWARE\Microsoft\.NETFramework";
	public const string FrameworkInstallRootValue = @"InstallRoot";
	public const string OutlookAddInsKey = @"SOFTWARE\Microsoft\Office\Outlook\AddIns";
	public const string OutlookInstallRootKey = @"SOFTWARE\Microsoft\Office\{0}\Outlook\InstallRoot";
	public const string OutlookInstallRootValue = @"Path";

	// HKCU\Software\Microsoft\Office\{0}\Outlook\Resiliency\DisabledItems
	public const string OutlookResiliencyKey = @"Software\Microsoft\Office\{0}\Outlook\Resiliency\DisabledItems";

	public const string OutlookTempDirKey = @"Software\Microsoft\Office\{0}\Outlook\Security";

	public static string[] GetRegistryKeyNames(RegistryKey root, string key)
	{
		using (RegistryKey registryKey = root.OpenSubKey(key, false))
		{
			if (registryKey != null)
			{
				return registryKey.GetSubKeyNames();
			}
			else
			{
				return new string[] { };
			}
		}

	}

	/// <summary>
	/// Returns an empty string, never null, for a missing key or value, so callers' null checks
	/// never fire and only the empty test matters.
	/// </summary>
	public static string GetRegistryValue(RegistryKey root, string key, string name)
	{
		using (RegistryKey registryKey = root.OpenSubKey(key, false))
		{
			if (registryKey != null)
			{
				object result = registryKey.GetValue(name);
				if (result == null)
				{
					return string.Empty;
				}
				return result.ToString() ?? string.Empty;
			}
			else
			{
				return string.Empty;
			}
		}
	}
}

internal sealed class CLRFunctions
{
	/// <summary>
	/// Reads the CLR version loaded into a process.
	/// </summary>
	/// <param name="hProcess"></param>
	/// <param name="pVersion"></param>
	/// <param name="cchBuffer"></param>
	/// <param name="pdwLength"></param>
	/// <returns>
	/// It returns 0 when success and Hresult when it fails
	/// </returns>
	[DllImport("mscoree.dll", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
	private static extern int GetVersionFromProcess(IntPtr hProcess,
													System.Text.StringBuilder pVersion,
													int cchBuffer,
													out int pdwLength);

	/// <summary>
	/// The 20-character buffer holds a version such as "v4.0.30319" plus its terminator. Any
	/// nonzero HRESULT, including a too-small buffer, gives 0.0.0.0.
	/// </summary>
	public static Version GetCLRVersionForProcess(Process process)
	{
		int size;

		// it converts to Unicode string.
		// The size for every two bytes' Unicode char is one character
		// and the last char is \0 in the buffer.
		System.Text.StringBuilder builder = new System.Text.StringBuilder(20);
		int hr = GetVersionFromProcess(process.Handle, builder, builder.Capacity, out size);

		if (hr == 0) // means success
		{
			return VersionFromString(builder.ToString());
		}

		// Error- Could not determine the CLR version in the process
		return new Version(0, 0, 0, 0);
	}

	/// <summary>
	/// Parse a version number out of a string that may contain extra text
	/// </summary>
	/// <example>
	/// 4.0.30640.2 (v4.0.30640.2)
	/// = 4.0.30640.2
	/// </example>
	/// <example>
	/// v1.1.4322
	/// = 1.1.4322
	/// </example>
	/// <example>
	/// 4.0.30640.2
	/// = 4.0.30640.2
	/// </example>
	/// <param name="versionString">The string result from GetVersionFromProcess to convert to a Version</param>
	/// <returns>The Version object if successful or null.</returns>
	public static Version VersionFromString(string versionString)
	{
		// Needs at least three numeric parts, so "4.0" alone returns null. A leading "v" is
		// skipped, and the first match in the text wins.
		Regex pattern = new Regex(@"v?(?<version>\d+\.\d+\.\d+(\.\d+)?)", RegexOptions.ExplicitCapture);

		Match match = pattern.Match(versionString);
		if (match != null && match.Success)
		{
			// A component larger than Int32 makes the Version constructor throw.
			return new Version(match.Groups["version"].Value);
		}
		return null;
	}
}

/// <summary>
/// Orders process modules by full file path, ignoring case, so report listings are stable.
/// </summary>
public class ProcessModuleSorter : System.Collections.IComparer
{
	#region IComparer methods
	public int Compare(object x, object y)
	{
		ProcessModule p1 = (ProcessModule)x;
		ProcessModule p2 = (ProcessModule)y;
		return string.Compare(p1.FileName, p2.FileName, true);
	}
	#endregion
}
