using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using AddinExpress.MSO;
using System.Globalization;
using System.Text.RegularExpressions;
using Redemption;
using Dorsaren.Domain.Group;
using Group = Dorsaren.Domain.Group.Group;
using Dorsaren.Domain.Search;
using static Dorsaren.Domain.TagActions;
using Dorsaren.Forms;
using Dorsaren.Domain;
using Dorsaren.Inf;
using Microsoft.Win32;
using log4net;
using DevExpress.Utils;
using Dorsaren.Properties;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Drawing;

namespace Dorsaren
{
	/// <summary>
	/// Utils of general helper functions for Dorsaren
	/// </summary>
	public class Utils
	{
		#region Members

		private static readonly ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private static string manifestLocation = "";
		private static string draftFolderFullPath = string.Empty;
		#endregion

		#region Methods

		/// <summary>
		/// Gets the assembly path we're executing from
		/// </summary>
		/// <returns>string with full path to assembly</returns>
		public static string GetAssemblyPath()
		{
			// An empty string means the path has not been computed yet. Later calls return the
			// cached value.
			if (manifestLocation != "")
				return manifestLocation;

			// Get where the manifest is stored...
			manifestLocation = Assembly.GetExecutingAssembly().CodeBase;

			if( manifestLocation.StartsWith( "file:///" ) )
				manifestLocation = manifestLocation.Replace( "file:///", "" );
			else if( manifestLocation.StartsWith( "file://" ) )
				manifestLocation = manifestLocation.Replace( "file:", "" );

			// Cuts the file name off by length, so this holds only while the assembly file is
			// named Dorsaren.dll. The result keeps its trailing slash, e.g. "C:/Addin/".
			manifestLocation = manifestLocation.Substring( 0, manifestLocation.Length - "Dorsaren.dll".Length );

			return manifestLocation;
		}

		/// <summary>
		/// Displays a date in an "n days ago" format
		/// </summary>
		/// <param name="date">Date to diplay in "n ago" format</param>
		/// <param name="isUtcDate">True="this is UTC time"; False="use current time zone"</param>
		/// <returns></returns>
		public static string TimeAgo(DateTime date, bool isUtcDate)
		{
			TimeSpan span;
			// isUtcDate must match the kind of date passed in; a mismatch shifts the result by the
			// local UTC offset.
			if (isUtcDate)
			{
				DateTime nowUtc = DateTime.UtcNow;
				span = nowUtc.Subtract(date);
			}
			else
			{
				span = DateTime.Now.Subtract(date);
			}

			// A future date gives a negative span and shows "recently". The checks rely on their
			// order: each one only sees spans the earlier ones let through.
			if (span.TotalMinutes < 0)
				return "recently";
			if (span.TotalMinutes < 1)
				return "just now";
			if (span.TotalMinutes < 2)
				return "1 minute ago";
			// Below 60 total minutes, Minutes equals the whole minutes, e.g. 45.7 minutes shows
			// "45 minutes ago".
			if (span.TotalMinutes < 60)
				return string.Format("{0} minutes ago", span.Minutes);
			if (span.TotalMinutes < 120)
				return "1 hour ago";
			// Hours is truncated, so 5 h 50 min shows "5 hours ago".
			if (span.TotalHours < 24)
			{
				if (span.Hours == 1)
				{
					return string.Format("{0} hour ago", span.Hours);
				}
				return string.Format("{0} hours ago", span.Hours);
			}
			if (span.TotalDays == 1)
				return "yesterday";
			if (span.TotalDays < 7)
			{
				if (span.Days == 1)
					return string.Format("{0} day ago", span.Days);
				return string.Format("{0} days ago", span.Days);
			}
			if (span.TotalDays < 14)
				return "last week";
			if (span.TotalDays < 21)
				return "2 weeks ago";
			if (span.TotalDays < 28)
				return "3 weeks ago";
			if (span.TotalDays < 60)
				return "last month";
			// Months are days / 30, rounded half to even. 75 days gives 2.5, shown as "2 months
			// ago"; 100 days gives "3 months ago".
			if (span.TotalDays < 365)
				return string.Format("{0} months ago", Math.Round(span.TotalDays / 30));
			if (span.TotalDays < 730)
				return "last year";

			// E.g. 800 days / 365 = 2.19, shown as "2 years ago".
			return string.Format("{0} years ago", Math.Round(span.TotalDays / 365));
		}

		public static string GetEntryIdFromSearchItem(SearchItem searchItem)
		{
			// Non-local search items have no Outlook entry ID and give an empty string, not null.
			if (searchItem.IsLocal == false)
				return string.Empty;

			return SearchHandler.GetEntryIdFromUrl(searchItem.ItemURL);
		}

		/// <summary>
		/// Returns the specified Outlook default folder using late binding
		/// </summary>
		/// <returns>Outlook folder object</returns>
		internal static object GetDefaultFolder( object OutlookAppObj, ADXOlDefaultFolders DefaultFolder )
		{
			AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;

			object session;

			try
			{
				// With no session yet, the method returns null without logging. Callers must
				// handle null for a missing folder as well.
				if( ThisAddin.Session == null )
					return null;
				// Called by name through reflection on the session. An error raised by the member
				// can arrive wrapped, so the inner message is preferred when logging.
				session = ThisAddin.Session.GetType().InvokeMember
				(
					"GetDefaultFolder",
					System.Reflection.BindingFlags.InvokeMethod,
					null,
					ThisAddin.Session,
					new object[] { DefaultFolder }
				);
				return session;
			}
			catch( Exception ex)
			{
                //well ok, we don't have it
                //this isn't necessarily bad, should probably handle this better though

                string msg = ex.Message;
                if (ex.InnerException != null)
                    msg = ex.InnerException.Message;
                log.InfoFormat("Couldn't get default folder: {0}, {1}", DefaultFolder, msg);
				return null;
			}
		}

		/// <summary>
		/// Gets the public folders object from Outlook
		/// </summary>
		/// <param name="OutlookAppObj">Application object</param>
		/// <returns>Outlook folder object</returns>
		internal static object GetPublicFolders( object OutlookAppObj )
		{
			if (OutlookAppObj == null)
				return null;

			try
			{
				object inbox = null;

				try
				{
                    inbox = GetDefaultFolder(OutlookAppObj, ADXOlDefaultFolders.olFolderPublicFoldersAllPublicFolders);

                    //done like this because it was the only way I could find to map - works though
                    //kind of makes you want to cry
					if( inbox == null )
						return null;

					// The parent of All Public Folders is the Public Folders root. The child is
					// released in finally; the returned parent is a separate reference the caller
					// owns.
					return GetParentFolder( inbox );
				}
				finally
				{
					if (inbox != null && Marshal.IsComObject(inbox))
						Marshal.ReleaseComObject(inbox);
				}
			}
			catch
			{
				// Any failure, including one while releasing, gives null.
				return null;
			}
		}

		/// <summary>
		/// Gets the parent folder object from the given folder object
		/// In this version of Outlook, the Folder object does not expose the "Parent" property, so we
		/// have to invoke it using the type
		/// </summary>
		/// <param name="FolderObj">Outlook MAPIFolder object</param>
		/// <returns></returns>
		internal static object GetParentFolder( object FolderObj )
		{
			if (FolderObj == null)
				return null;

			try
			{
				// Any failure, including an object without a Parent, gives null. The caller owns
				// the returned object.
				return FolderObj.GetType().InvokeMember
				(
					"Parent",
					System.Reflection.BindingFlags.GetProperty,
					null,
					FolderObj,
					new object[] { }
				);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the default user data path, which is the assembly path
		/// </summary>
		/// <returns>string with full path to the user data folder</returns>
		public static string GetDefaultUserDataPath()
		{
			return GetAssemblyPath();
		}

		public static string GetTempUserDataPath()
		{
			string path = System.IO.Path.Combine(GetAssemblyPath(), "Temp");
			// Created on demand so callers can write to the returned path straight away.
			if (!Directory.Exists(path))			
				Directory.CreateDirectory(path);
			return path;
		}


		public static void ClearTempUserDataPath()
		{
			// Getting the path first creates the folder, so Delete never finds it missing. The
			// recursive delete removes the folder and its contents; the next GetTempUserDataPath
			// recreates it.
			string path =  GetTempUserDataPath();
			Directory.Delete(path, true);
		}
		

		/// <summary>
		/// Saves an MAPIItem. Creates a new item if create is true, otherwise the item exists.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="create">true, create a new item; false, save existing item.</param>
		public static void SaveItem( object item, bool create )
		{
			try
			{
				if( !create )
				{
					// An existing item with no EntryID has never been stored, so it is skipped.
					// With create true, Save is always called. Any failure is logged at Debug and
					// swallowed.
					string entryID = (string) OLLateBoundPropertyGetHelper( item, "EntryID" );
					if( string.IsNullOrEmpty( entryID ) )
						return;
				}
				OLLateBoundMethodHelper( item, "Save", null );
			}
			catch( Exception ex )
			{
				log.Debug( "Error saving the item", ex );
			}
		}

		/// <summary>
		/// Used for late bound calling methods from Outlook.
		/// </summary>
		/// <param name="targetObject">Any non retrieved COM object returned from Outlook.</param>
		/// <param name="methodName">Method name of the COM object to call</param>
		/// <param name="parameters">Parameters for the methodName method. example: GetItemFromID call can be array with string and null values.</param>
		/// <returns></returns>
		public static object OLLateBoundMethodHelper( object targetObject, string methodName, params object[] parameters )
		{
			try
			{
				return targetObject.GetType().InvokeMember( methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, targetObject,
					parameters, System.Globalization.CultureInfo.CurrentCulture );
			}
			catch (COMException comEx)
			{
				// Only COMException is wrapped, together with the member name. Other exceptions
				// pass through unchanged.
				throw new DorsarenCOMException(methodName, comEx);
			}
		}


		/// <summary>
		/// Used for late bound calling of properties from Outlook.
		/// </summary>
		/// <param name="targetObject">Any non retrieved COM object returned from Outlook.</param>
		/// <param name="propertyName">Property name to get from the COM object</param>
		/// <returns></returns>
		public static object OLLateBoundPropertyGetHelper( object targetObject, string propertyName )
		{
			return OLLateBoundPropertyGetHelper( targetObject, propertyName, false );
		}


		/// <summary>
		/// Used for late bound calling of properties from Outlook.
		/// </summary>
		/// <param name="targetObject">Any non retrieved COM object returned from Outlook.</param>
		/// <param name="propertyName">Property name to get from the COM object</param>
		/// <param name="suppressExceptions">Do not bble up exceptions when true</param>
		/// <returns></returns>
		public static object OLLateBoundPropertyGetHelper( object targetObject, string propertyName, bool suppressExceptions )
		{
			try
			{
				return targetObject.GetType().InvokeMember( propertyName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, targetObject, null,
					CultureInfo.CurrentCulture );
			}
			catch (COMException comEx)
			{
				// With suppressExceptions true, a COM failure gives null. Other exception types
				// still propagate.
				if (!suppressExceptions)
					throw new DorsarenCOMException(propertyName, comEx);
				return null;
			}
		}

		/// <summary>
		/// Used for late bound calling of properites from Outlook.
		/// </summary>
		/// <param name="targetObject"></param>
		/// <param name="propertyName"></param>
		/// <param name="Index">String which indexes the collection or array</param>
		/// <returns></returns>
		public static object OLLateBoundPropertyIndexGetHelper( object targetObject, string propertyName, string Index )
		{
			try
			{
				return targetObject.GetType().InvokeMember( propertyName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, targetObject, new object[] { Index },
					CultureInfo.CurrentCulture );
			}
            catch (COMException comEx)
            {
                throw new DorsarenCOMException(propertyName, comEx);
            }
		}

		/// <summary>
		/// Used for late bound calling of properites from Outlook.
		/// </summary>
		/// <param name="targetObject"></param>
		/// <param name="propertyName"></param>
		/// <param name="Index">Int which indexes the collection or array</param>
		/// <returns></returns>
		public static object OLLateBoundPropertyIndexGetHelper( object targetObject, string propertyName, int Index )
		{
			try
			{

                return targetObject.GetType().InvokeMember(propertyName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, targetObject, new object[] { Index },
                    CultureInfo.CurrentCulture);
            }
            catch (COMException comEx)
            {
                throw new DorsarenCOMException(propertyName, comEx);
            }
		}

		/// <summary>
		/// Used for late bound calling of set properties from Outlook.
		/// </summary>
		/// <param name="targetObject">Any non retrieved COM object returned from Outlook.</param>
		/// <param name="propertyName">Property name to set from the COM object</param>
		/// <param name="valueObject">Object to set property value</param>
		/// <returns></returns>
		public static object OLLateBoundPropertySetHelper( object targetObject, string propertyName, object valueObject )
		{
			try
			{
				return targetObject.GetType().InvokeMember( propertyName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, targetObject,
					new object[] { valueObject }, CultureInfo.CurrentCulture );
			}
            catch (COMException comEx)
            {
                throw new DorsarenCOMException(propertyName, comEx);
            }
		}

		/// <summary>
		/// Hard Deletes the mapiMesg
		/// </summary>
		/// <param name="item">Outlook Item</param>
		public static void OLLateBoundHardDeleteMailItem( object item )
		{
			AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
			RDOSession rdoSess = null;
            RDOMail deleteMail = null;
			Outlook.NameSpace oNameSpace = null;
			object oParentFolder = null;
			try
			{
				oNameSpace = ThisAddin.OutlookApp.Session;

				// Create RDOSession object.
				rdoSess = (RDOSession)MAPIFactory.CreateNewObject( typeof( RDOSession ) );

                string entryId = (string)OLLateBoundPropertyGetHelper(item, "EntryID");
                oParentFolder = OLLateBoundPropertyGetHelper(item, "Parent");
                // The store ID comes from the parent folder, so the message is opened from the
                // store that holds it.
                string storeId = (string)OLLateBoundPropertyGetHelper(oParentFolder, "StoreID");
                // Must be set before GetMessageFromID on the next line.
                rdoSess.MAPIOBJECT = OLLateBoundPropertyGetHelper(oNameSpace, "MAPIOBJECT");
                deleteMail = rdoSess.GetMessageFromID(entryId, storeId);

                if (deleteMail != null)                    
                    deleteMail.Delete(redDeleteFlags.dfSoftDelete);                    
			}
			catch( Exception ex )
			{
                // Failures are logged and swallowed, so the caller cannot tell whether the message
                // was deleted.
                log.Info("Error hard deleting message", ex);
			}
			finally
			{
                ReleaseCOMIfNotNull(deleteMail);
				ReleaseCOMIfNotNull(rdoSess);
				ReleaseCOMIfNotNull(oParentFolder);
				ReleaseCOMIfNotNull(oNameSpace);
			}
		}

        public static string OLGetDefaultEmailAddress()
        {
            AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
            RDOSession rdoSess = null;
            Outlook.NameSpace oNameSpace = null;
            string defaultAddress = string.Empty;
            try
            {
                oNameSpace = ThisAddin.OutlookApp.Session;

                // Create RDOSession object.
                rdoSess = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
                rdoSess.MAPIOBJECT = OLLateBoundPropertyGetHelper(oNameSpace, "MAPIOBJECT");

                RDOAddressEntry currUser = rdoSess.CurrentUser;
                // Offline or without a current user, the result stays an empty string.
                if (currUser != null)
                    defaultAddress = currUser.SMTPAddress;
            }
            catch (Exception ex)
            {
                //this could happen if we are offline, not a big deal
                log.Debug("Error getting current user SMTP address - may be offline", ex);
            }
            finally
            {
                ReleaseCOMIfNotNull(rdoSess);
                ReleaseCOMIfNotNull(oNameSpace);
            }

            return defaultAddress;
        }

		/// <summary>
		/// Maps a tag icon color to an Office 2007 category color.
		/// </summary>
		/// <param name="iconcolor">Icon Color representing a Tag from 1-8</param>
		/// <returns>values corresponding to new Office 2007 category colors</returns>
		public static int ConvertIconColorToOL2007CategoryColor( int iconcolor )
		{
			// Only 1 to 8 map to a category colour. Any other value, including 0, gives
			// olCategoryColorNone.
			int result = (int) Outlook.OlCategoryColor.olCategoryColorNone;

			int x = iconcolor;
			switch( x )
			{
				case 1:
					return (int) Outlook.OlCategoryColor.olCategoryColorRed;
				case 2:
					return (int) Outlook.OlCategoryColor.olCategoryColorBlue;
				case 3:
					return (int) Outlook.OlCategoryColor.olCategoryColorYellow;
				case 4:
					return (int) Outlook.OlCategoryColor.olCategoryColorGreen;
				case 5:
					return (int) Outlook.OlCategoryColor.olCategoryColorPurple;
				case 6:
					return (int) Outlook.OlCategoryColor.olCategoryColorDarkBlue;
				case 7:
					return (int) Outlook.OlCategoryColor.olCategoryColorOrange;
				case 8:
					return (int) Outlook.OlCategoryColor.olCategoryColorOlive;
			};

			return result;
		}

		public static void BootStrapDiagnostics()
		{
			//
			// Log out the assembly version
			//
			ILog internallog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

			Assembly assembly = Assembly.GetExecutingAssembly();
			internallog.Info("Assembly: " + assembly.FullName);

			Version version = assembly.GetName().Version;
			string dorsarenVersion = version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision;

			internallog.Info("Version: " + dorsarenVersion);
			internallog.Info(".NET version: " + RuntimeEnvironment.GetSystemVersion());

			AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
			// Needs the add-in instance with OutlookApp available; called before that, this line
			// throws.
			internallog.Info("Outlook version: " + ThisAddin.OutlookApp.Version);

			//
			// Operating System version
			//
			OperatingSystem os = Environment.OSVersion;
			internallog.Info("OS platform & version: " + os.Platform + "  " + os.Version);
		}

		/// <summary>
		/// Cleans up the COM interop by releasing the COM object if not null.  
		/// This is a note to future selves, because releasing the COM object
		/// when it's still being used is very bad. 
		/// </summary>
		public static void ReleaseCOMIfNotNull( object item )
		{
            if (item != null && Marshal.IsComObject(item))
            {
                // Decrements the wrapper's reference count. Once it reaches zero, any further use
                // of the object by any holder throws, so pass only objects no one will use again.
                Marshal.ReleaseComObject(item);
                item = null;
            }
        }

		public static void SetWindowPosition(Form form, string positions)
		{
			ILog internallog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

			if (internallog.IsInfoEnabled)
				internallog.Info("SetWindowPosition entered");

			if (internallog.IsInfoEnabled)
				internallog.Info("Form: " + form.Text);

			if (internallog.IsInfoEnabled)
				internallog.Info("Postion: " + positions);

			// The expected format is "top;left;width;height", e.g. "120;300;800;600". A null
			// string throws here. With a short or non-numeric string, any value not yet parsed
			// stays 0. Position and size are parsed separately, so a bad size keeps a good
			// position.
			string[] vals = positions.Split(new char[] { ';' });

			int left = 0;
			int top = 0;
			try
			{
				top = int.Parse(vals[0]);
				left = int.Parse(vals[1]);
			}
			catch
			{
				//empty
			}

			int width = 0;
			int height = 0;
			try
			{
				width = int.Parse(vals[2]);
				height = int.Parse(vals[3]);
			}
			catch
			{
				//empty
			}

			//make sure, we don't allocated the window on a wrong position depending on the screen resolution
			int LeftMax_Screen = 0;
			int LeftMax_Left = 0;
			int TopMax_Screen = 0;
			int TopMax_Top = 0;

			Screen[] screens = Screen.AllScreens;
			foreach (Screen s in screens)
			{
				if (internallog.IsInfoEnabled)
					internallog.Info("screen: Left:" + s.WorkingArea.Left + " Top:" + s.WorkingArea.Top);

				if (s.WorkingArea.Left <= LeftMax_Left)
					LeftMax_Left = s.WorkingArea.Left;
				// LeftMax_Left and TopMax_Top start at 0, so only screens left of or above the
				// primary one lower them. LeftMax_Screen takes the right edge of a screen whose
				// left is at or past the edge found so far. For screens at 0 and 1920, each 1920
				// wide, it ends at 3840 whichever is listed first.
				if (s.WorkingArea.Left >= LeftMax_Screen)
					LeftMax_Screen = s.WorkingArea.Left + s.WorkingArea.Width;

				if (s.WorkingArea.Top <= TopMax_Top)
					TopMax_Top = s.WorkingArea.Top;
				if (s.WorkingArea.Top >= TopMax_Screen)
					TopMax_Screen = s.WorkingArea.Top + s.WorkingArea.Height;
			}

			if (internallog.IsInfoEnabled)
				internallog.Info("Left upper/lower:" + LeftMax_Left + " - " + LeftMax_Screen);

			if (internallog.IsInfoEnabled)
				internallog.Info("Top  upper/lower:" + TopMax_Top + " - " + TopMax_Screen);

			// A window starting past the right edge is pulled back by its own width, e.g. left
			// 4000, edge 3840, width 800 gives 3040. A window past the left edge is clamped to the
			// leftmost screen edge.
			if (left > LeftMax_Screen)
				left = LeftMax_Screen - width;
			if (left < LeftMax_Left)
				left = LeftMax_Left;

			if (top > TopMax_Screen)
				top = TopMax_Screen - height;
			if (top < TopMax_Top)
				top = TopMax_Top;


			form.Top = top;
			form.Left = left;

			// The size is applied only when a width above 0 was read. Height is then used as
			// parsed, even if it is 0.
			if (width > 0)
			{
				form.Width = width;
				form.Height = height;
			}

			if (internallog.IsInfoEnabled)
				internallog.Info("Set position top; " + top + " left;" + left + " width;" + width + " height;" + height);
		}

		public static void SetWindowsState(Form form, string stateStr)
		{
			System.Windows.Forms.FormWindowState windowState = System.Windows.Forms.FormWindowState.Normal;
			if (string.IsNullOrEmpty(stateStr) == false)
			{
				try
				{
					// Parsing ignores case, so "maximized" gives Maximized. An unknown name is
					// logged and Normal is used; null or empty also gives Normal.
					windowState = (FormWindowState)Enum.Parse(typeof(FormWindowState),
						stateStr, true);
				}
				catch (ArgumentException aEx)
				{
					log.Error( aEx );
					windowState = FormWindowState.Normal;
				}
			}

			form.WindowState = windowState;
		}


		public static List<Group> ParseGroups(string emails)
		{
			List<Group> groups = new List<Group>();

			string matchEmailPattern =
				@"\b[A-Za-z0-9\._%-]+@[A-Za-z0-9\.-]+\.[A-Za-z]{2,}\b";

			Regex r = new Regex(matchEmailPattern, RegexOptions.IgnoreCase);

			MatchCollection matches = r.Matches(emails);

			Group g;
			foreach (Match m in matches)
			{
				g = new Group();
				g.EmailLink = new MailLink(m.Value);
				groups.Add(g);
			}

			// No address found gives null, not an empty list. Every match yields its own Group, so
			// a repeated address gives repeated groups. The pattern needs a top-level part of at
			// least two letters. A null emails throws in Regex.Matches.
			if( groups.Count == 0 )
				return null;
			return groups;
		}

		public static string BuildDefaultSearchScope(Outlook._Application outlookApp)
		{
			Outlook.NameSpace outlookNamespace = null;
			Outlook.MAPIFolder rootFolder = null;
			Outlook.MAPIFolder publicFolder = null;
			Outlook.Folders folders = null;
			Outlook.MAPIFolder folder = null;

			try
			{
				string scope = "";

				//new model - different then old model, ugg
				folder = outlookApp.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
				// The parent of the Inbox is the root of its store, so the scope lists the Inbox
				// and its sibling folders.
				rootFolder = (Outlook.MAPIFolder)folder.Parent;

				folders = rootFolder.Folders;
				for (int i = 1; i <= folders.Count; i++)
				{
					Outlook.MAPIFolder f = folders[i];
					try
					{
						scope += "'" + f.Name + "', ";
					}
					finally
					{
						ReleaseCOMIfNotNull(f);
					}
				}

				// Drops the trailing ", ", giving e.g. "'Inbox', 'Sent Items'". With no folders
				// the Substring length is -2, which throws, and the method returns "".
				scope = scope.Substring(0, scope.Length - 2);
				return scope;
			}
			catch
			{
				return "";
			}
			finally
			{
                ReleaseCOMIfNotNull(publicFolder);
                ReleaseCOMIfNotNull(folders);
                ReleaseCOMIfNotNull(rootFolder);
                ReleaseCOMIfNotNull(folder);
                ReleaseCOMIfNotNull(outlookNamespace);
			}
		}

		public static List<OutlookStoreIdentifier> GetOutlookStores(Outlook._Application outlookApp)
		{
			Outlook.NameSpace oNameSpace = null;
			Outlook.Folders folders = null;
			List<OutlookStoreIdentifier> storeIds = new List<OutlookStoreIdentifier>();
			try
			{
				oNameSpace = outlookApp.Session;
				folders = oNameSpace.Folders;

				for (int i = 1; i <= folders.Count; i++)
				{
					Outlook.MAPIFolder folder = null;
					try
					{
						folder = folders[i];
						// Top-level session folders are store roots. Only stores whose root
						// defaults to mail items are listed, in quoted path form, e.g. "'\Personal
						// Folders'".
						if (folder.DefaultItemType == Outlook.OlItemType.olMailItem)
						{
							string name = "'\\" + folder.Name+"'";
							string id = folder.StoreID;
							storeIds.Add( new OutlookStoreIdentifier( name, id ) );
						}

					}
					finally
					{
						Utils.ReleaseCOMIfNotNull(folder);
					}

				}
			}
			catch (Exception ex)
			{
				// Stores found before an error stay in the list, and the result is never null.
				log.Error( "Error loading Outlook stores", ex );
			}
			finally
			{
                ReleaseCOMIfNotNull(folders);
				ReleaseCOMIfNotNull(oNameSpace);
			}
			return storeIds;
		}

		/// <summary>
		/// Converts an input message that might have characters that would break and provides data in safe format
		/// </summary>
		/// <param name="inputCriteria">string that may contain single quotes</param>
		/// <returns>string with single quotes doubled</returns>
		public static string ConvertToSafeDASLQuery( string inputCriteria )
		{
			// E.g. "O'Brien" becomes "O''Brien" for use inside a single-quoted DASL value. A null
			// input throws.
			return inputCriteria.Replace( "'", "''" );
		}

		public static OutlookFolderNames GetOutlookFolderNames()
		{
			object deletedItems = null;
			object junk = null;
			object syncIssues = null;
			object outbox = null;

			OutlookFolderNames folderNames = new OutlookFolderNames();

			try
			{
				AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;

				//instead of being hardcoded, get names of common folders
				//that would cause trouble if accidentially tagged
				deletedItems = GetDefaultFolder( ThisAddin.OutlookApp, ADXOlDefaultFolders.olFolderDeletedItems );
				// A missing default folder gives an empty name. Errors reading Name are not caught
				// and propagate after the folders are released.
				folderNames.deletedItems = ( deletedItems != null ) ? (string) OLLateBoundPropertyGetHelper( deletedItems, "Name" ) : string.Empty;

				junk = GetDefaultFolder( ThisAddin.OutlookApp, ADXOlDefaultFolders.olFolderJunk );
				folderNames.junk = ( junk != null ) ? (string) OLLateBoundPropertyGetHelper( junk, "Name" ) : string.Empty;

				syncIssues = GetDefaultFolder( ThisAddin.OutlookApp, ADXOlDefaultFolders.olFolderSyncIssues );
				folderNames.syncIssues = ( syncIssues != null ) ? (string) OLLateBoundPropertyGetHelper( syncIssues, "Name" ) : string.Empty;

				outbox = GetDefaultFolder( ThisAddin.OutlookApp, ADXOlDefaultFolders.olFolderOutbox );
				folderNames.outbox = ( outbox != null ) ? (string) OLLateBoundPropertyGetHelper( outbox, "Name" ) : string.Empty;
			}
			finally
			{
                ReleaseCOMIfNotNull(deletedItems);
                ReleaseCOMIfNotNull(junk);
                ReleaseCOMIfNotNull(syncIssues);
                ReleaseCOMIfNotNull(outbox);
			}

			return folderNames;
		}

		/// <summary>
		/// Searches down the first level of the inbox and returns the 1st folder
		/// of name
		/// </summary>
		/// <param name="name">Searches down the first level of the inbox and returns the 1st folder matching name</param>
		public static Outlook.MAPIFolder FindFirstFolder( string name )
		{
			AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
			Outlook.NameSpace outlookNamespace = null;
			Outlook.MAPIFolder retFolder = null;
			Outlook.Folders innerFolders = null;
			Outlook.MAPIFolder inboxFolder = null;
			try
			{
				outlookNamespace = ThisAddin.OutlookApp.Session;
				inboxFolder = outlookNamespace.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);

				// Searches the root of the store holding the Inbox, i.e. the Inbox's siblings, not
				// folders inside the Inbox.
				retFolder = inboxFolder.Parent as Outlook.MAPIFolder;
				bool bfound = false;

				if (retFolder != null)
				{
					innerFolders = retFolder.Folders;
					for (int i = 1; i <= innerFolders.Count; i++)
					{
						Outlook.MAPIFolder folder = null;
						try
						{
							folder = innerFolders[i];
							if (folder.Name.Equals(name))
							{
								bfound = true;
								return folder;
							}
						}
						finally
						{
							// bfound keeps the matching folder alive while finally runs; the
							// caller owns it and must release it. Names match exactly and
							// case-sensitively.
							if (bfound == false)
								ReleaseCOMIfNotNull(folder);
						}
					}
				}
				return null;
			}
			finally
			{
                ReleaseCOMIfNotNull(innerFolders);
                ReleaseCOMIfNotNull(inboxFolder);
				ReleaseCOMIfNotNull(retFolder);
				ReleaseCOMIfNotNull(outlookNamespace);
			}
		}

		/// <summary>
		/// Searches down the first level of the parentFolder and returns the 1st folder
		/// of name
		/// </summary>
		/// <param name="parentFolder">folder object under testing</param>
		/// <param name="childFolderName">name of child folder</param>
		/// <returns>name of first folder found to match nam</returns>
		public static Outlook.MAPIFolder FindFirstChildFolder( Outlook.MAPIFolder parentFolder, string childFolderName )
		{
			bool bfound = false;
			// parentFolder stays owned by the caller. Only the Folders collection and non-matching
			// children are released here. A null parentFolder throws.
			Outlook.Folders childFolders = parentFolder.Folders;
			try
			{
				for( int i = 1; i <= childFolders.Count; i++ )
				{
					Outlook.MAPIFolder folder = null;
					try
					{
						folder = childFolders[i];
						if( folder.Name.Equals( childFolderName ) == true )
						{
							bfound = true;
							return folder;
						}
					}
					finally
					{
						// The match is returned unreleased, and the caller must release it.
						if( bfound == false )
							ReleaseCOMIfNotNull( folder );
					}
				}
			}
			finally
			{
				ReleaseCOMIfNotNull( childFolders );
			}

			return null;
		}

		/// <summary>
		/// Mov eOutlook focus to folder
		/// </summary>
		/// <param name="folder">Move outlook inbox here</param>
		public static void SelectFolder( Outlook.MAPIFolder folder )
		{
			AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
			Outlook.Explorer oActiveExp = null;

			try
			{
				oActiveExp = ThisAddin.OutlookApp.ActiveExplorer();

				// With no active explorer, e.g. only an inspector window open, nothing happens.
				// The folder stays owned by the caller.
				if( oActiveExp == null )
					return;

				oActiveExp.CurrentFolder = folder;
			}
			finally
			{
				ReleaseCOMIfNotNull( oActiveExp );
			}
		}


		/// <summary>
		/// Escapes characters that have a special meaning in regular expressions
		/// </summary>
		/// <param name="inputString">string to escape</param>
		/// <returns></returns>
		public static string ConvertToSafeRegExString(string inputString)
		{
			string safeStr = inputString;

			// Backslash must be escaped first. If it came later, the backslashes added for the
			// other characters would be doubled, e.g. "a.b" would become "a\\.b" instead of
			// "a\.b". Characters not listed, such as ']' and '}', pass through unchanged.
			safeStr = EscapeChar( safeStr, '\\' );
			safeStr = EscapeChar( safeStr, '.' );
			safeStr = EscapeChar(safeStr, '$');
			safeStr = EscapeChar(safeStr, '^');
			safeStr = EscapeChar(safeStr, '{');
			safeStr = EscapeChar(safeStr, '[');
			safeStr = EscapeChar(safeStr, '(');
			safeStr = EscapeChar(safeStr, '|');
			safeStr = EscapeChar(safeStr, ')');
			safeStr = EscapeChar(safeStr, '*');
			safeStr = EscapeChar(safeStr, '+');
			safeStr = EscapeChar(safeStr, '?');

			return safeStr;
		}

		private static string EscapeChar( string str, Char c )
		{
			return str.Replace( c.ToString(), @"\" + c );
		}

		/// <summary>
		/// Gets an item object from its entry id, if it still exists, otherwise null
		/// </summary>
		/// <param name="entryId"></param>
		/// <returns></returns>
		public static object GetItemFromEntryID( string entryId )
		{
			if (string.IsNullOrEmpty(entryId))
				return null;

			object retObj = null;
			Outlook.NameSpace nameSpace = null;
			try
			{
				AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
				nameSpace = ThisAddin.OutlookApp.Session;
                // The returned item belongs to the caller. An empty or null entryId gives null
                // without touching Outlook.
                retObj = nameSpace.GetItemFromID(entryId, Type.Missing);
			}
			finally
			{
				ReleaseCOMIfNotNull( nameSpace );
			}

			return retObj;
		}

		/// <summary>
		/// Case insensitive string search
		/// </summary>
		/// <param name="sourceStr">string to search</param>
		/// <param name="seekStr">string to search for</param>
		/// <returns></returns>
		public static bool Contains( string sourceStr, string seekStr )
		{
			// The comparison is culture-aware and case-insensitive. An empty seekStr returns true;
			// a null argument throws.
			return ( sourceStr.IndexOf( seekStr, StringComparison.CurrentCultureIgnoreCase ) >= 0 );
		}

		/// <summary>
		/// Gets information about an outlook folder.
		/// </summary>
		/// <param name="folderType"></param>
		/// <returns></returns>
		public static OutlookFolderInfo GetFolderInfo( ADXOlDefaultFolders folderType )
		{
			AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
			object folder = null;
			try
			{
				// If the default folder is missing, reading EntryID from the null result throws,
				// and nothing is caught here.
				folder = GetDefaultFolder(ThisAddin.OutlookApp, folderType);
				string entryId = (string)OLLateBoundPropertyGetHelper(folder, "EntryID");
				string storeId = (string)OLLateBoundPropertyGetHelper(folder, "StoreID");
				return new OutlookFolderInfo(storeId, entryId);
			}
			finally
			{
				ReleaseCOMIfNotNull(folder);
			}
		}

		/// <summary>
		/// Moves a list of items to the specified destination, does not actually do the designs of the move as set in Options page. Should
		/// refactor top eliminate and have moves always follow the field methods used from Preferences.
		/// </summary>
		/// <param name="destinationFolder">destination folder</param>
		/// <param name="entryIDs">List of itmes to move</param>
		/// <param name="progress">Implementation of IProgressCallback errors are thrown</param>
		public static void MoveItems( Outlook.MAPIFolder destinationFolder, List<string> entryIDs,
			IProgressCallback progress, Actions actions, Domain.Tag tag, TagActionTagCache originalTags )
		{
			log.Info( "MoveItems" );
			Outlook.NameSpace oNameSpace = null;
			RDOSession rdoSess = null;

			try
			{
				AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;

				oNameSpace = ThisAddin.OutlookApp.Session;
				// Create RDOSession object.
				rdoSess = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
				// Setting MAPIOBJECT makes the Redemption session reuse Outlook's MAPI logon. It
				// must be set before any GetMessageFromID or GetFolderFromID call.
				rdoSess.MAPIOBJECT = OLLateBoundPropertyGetHelper(oNameSpace, "MAPIOBJECT");


				foreach (string entryId in entryIDs)
				{
					// Cancellation is checked only before each item, so an item already started
					// always finishes.
					if (progress.IsCancelled) break;

					object item = null;
					try
					{

						try
						{
							item = oNameSpace.GetItemFromID(entryId, Type.Missing);
						}
						catch (Exception exMsg)
						{
							//item no longer available for move, log and moveon, no reason to
							//bother the user
							log.Info("Error moving the item", exMsg);
							continue;
						}

						//if tag has been removed, don't move
						if (!originalTags.ItemHasTag(item, tag))
						{
							continue;
						}

						// An exception from MoveItem leaves the loop through the outer catch. The
						// rest of the list is then not moved, and the error is only logged at
						// Debug.
						MoveItem(rdoSess, item, destinationFolder, actions);
						
					}
					finally
					{
						ReleaseCOMIfNotNull(item);
					}
					progress.Increment();

				}
			}
			catch( Exception ex )
			{
				log.Debug( "Error moving items", ex );
			}
			finally
			{
				ReleaseCOMIfNotNull( rdoSess );
				ReleaseCOMIfNotNull( oNameSpace );
			}
		}

		private static string GetDraftsFolderFullPath() 
		{
			// The path is cached for the process lifetime. An empty result is looked up again on
			// the next call.
			if (string.IsNullOrEmpty(draftFolderFullPath) )
			{
				AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
				draftFolderFullPath = (string) OLLateBoundPropertyGetHelper(
					GetDefaultFolder( ThisAddin.OutlookApp, ADXOlDefaultFolders.olFolderDrafts ), "FullFolderPath" );
			}

			return draftFolderFullPath;
		}


		/// <summary>
		/// Moves an item to the destination folder
		/// </summary>
		/// <param name="rdoSess">Redemption session object</param>
		/// <param name="item">Outlook item being moved</param>
		/// <param name="destinationFolder">destination folder.</param>
		public static void MoveItem(RDOSession rdoSess, object item, Outlook.MAPIFolder destinationFolder, Actions actions)
		{
			log.Info("MoveItem entered");
			if (log.IsDebugEnabled)
				log.LogStackTrace();

			RDOFolder rdoFolder = null;
			Outlook.MAPIFolder parentFolder = null;
			RDOMail oldMailItem = null;
			try
			{
				string entryId = (string)OLLateBoundPropertyGetHelper(item, "EntryID");
				// Categories are read before the move and written back after it if the moved
				// message no longer carries the same string.
				string cats = (string)OLLateBoundPropertyGetHelper(item, "Categories");
				parentFolder = (Outlook.MAPIFolder)OLLateBoundPropertyGetHelper(item, "Parent");
				string originalPath = (string)OLLateBoundPropertyGetHelper(parentFolder, "FullFolderPath");

				//do not try to move draft items.  messes up user operation and doesn't help anyway
				//the items will have no folder
				string draftsFolderPath = GetDraftsFolderFullPath();
				if (originalPath == draftsFolderPath)
				{
					log.Info("Item in Draft folder, could be editing, not moving");
					return;
				}

				string destPath = (string)OLLateBoundPropertyGetHelper(destinationFolder, "FullFolderPath");
				if (originalPath == destPath)
				{
					log.Info("Item already in destination folder");
					return;
				}

				//incase user filtered view - only valid types allowed
				if (!ItemAllowedInFolder(item, destinationFolder))
				{
					log.Info("Item not allowed in folder");
					return;
				}

				log.Info("Moving item to: " + destinationFolder.Name);
				string storeId = (string)OLLateBoundPropertyGetHelper(parentFolder, "StoreID");

				// Get the original message from where it is actually moved.
				// 16 = MAPI_BEST_ACCESS
				oldMailItem = rdoSess.GetMessageFromID(entryId, storeId, 16);

				rdoFolder = rdoSess.GetFolderFromID(destinationFolder.EntryID,
					destinationFolder.StoreID, 16);

				DateTime oldTime = oldMailItem.ReceivedTime;

				// Unless DoNotCloseItemBeforeMove is set, the Outlook item is first closed with
				// olSave, so open edits are written before the message is moved underneath it. A
				// failed close is only logged and the move goes ahead.
				if ((actions & Actions.DoNotCloseItemBeforeMove) == 0)
				{
					object[] args = new object[] { Outlook.OlInspectorClose.olSave };
					try
					{
						OLLateBoundMethodHelper(item, "Close", args);
					}
					catch (Exception ex)
					{
						log.Debug("Error closing item before move", ex);
					}
				}

				// Exceptions from here propagate to the caller. The Outlook item passed in stays
				// the caller's to release.
				oldMailItem.Move(rdoFolder);
				if (oldMailItem.Categories != cats)
				{
					oldMailItem.Categories = cats;
				}

				DateTime newTime = oldMailItem.ReceivedTime;
				if (newTime != oldTime)
				{
					//this is ok, log to analyze
					log.ErrorFormat("Received time changed after move. Time before move: {0}; Time after move: {1}; Restoring original time.. ", oldTime, newTime);
				}
				
				log.Info("MoveItem finished");
			}
			finally
			{
				ReleaseCOMIfNotNull(oldMailItem);
				ReleaseCOMIfNotNull(parentFolder);
				ReleaseCOMIfNotNull(rdoFolder);
			}
		}

		/// <summary>
		/// Handle case user filtered view == only show mails or whatever filter out the rest.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="destinationFolder"></param>
		/// <returns></returns>
		private static bool ItemAllowedInFolder( object item, Outlook.MAPIFolder destinationFolder )
		{
			log.Info("Default Message: " + destinationFolder.DefaultMessageClass);
			string messageClass = (string)OLLateBoundPropertyGetHelper(item, "MessageClass");


			// Message classes are compared exactly, so derived classes such as "IPM.Task.X" and
			// all mail items are allowed into any folder. An "IPM.Contact" item is rejected from a
			// folder defaulting to "IPM.Note".
			if (messageClass == "IPM.Task" && destinationFolder.DefaultMessageClass != "IPM.Task")
			{
				log.Info("Destination folder wrong type, aborted");
				return false;
			}

			if (messageClass == "IPM.Appointment" && destinationFolder.DefaultMessageClass != "IPM.Appointment")
			{
				log.Info("Destination folder wrong type, aborted");
				return false;
			}

			if (messageClass == "IPM.Contact" && destinationFolder.DefaultMessageClass != "IPM.Contact")
			{
				log.Info("Destination folder wrong type, aborted");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the Folder Name of the specified Outlook default folder
		/// </summary>
		/// <returns>Outlook Folder Name</returns>
		public static string GetDefaultFolderName( ADXOlDefaultFolders folderType )
		{
			AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
			Outlook.MAPIFolder folder = null;
			try
			{
				folder = (Outlook.MAPIFolder) GetDefaultFolder( ThisAddin.OutlookApp, folderType );
				// Only COM failures are mapped to an empty name; other exceptions propagate.
				return folder.Name;
			}
			catch( COMException )
			{
				//empty
			}
			finally
			{
				ReleaseCOMIfNotNull( folder );
			}
			return string.Empty;
		}


		public static OutlookFolderInfo GetDefaultFolderInfo(ADXOlDefaultFolders folderType)
		{
			AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
			Outlook.MAPIFolder folder = null;
			try
			{
				folder = (Outlook.MAPIFolder)GetDefaultFolder(ThisAddin.OutlookApp, folderType);
				return new OutlookFolderInfo(folder.StoreID, folder.EntryID, folder.Name);
			}
			catch (COMException)
			{
				//empty
			}
			finally
			{
				ReleaseCOMIfNotNull(folder);
			}
			return null;
		}

		/// <summary>
		/// Displays information regarding upgrading to Pro version when a pro version feature is selected in the UI
		/// </summary>
		public static void ShowUpgradeToProMessage()
		{
			DialogResultEx res = MessageAndProgressForm.Show(Resources.EM_ProfessionalFeature_Text,
													Resources.EM_ProfessionalFeature, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Information);
			// The purchase page opens in the default browser only when the user answers Yes.
			if (res == DialogResultEx.Yes)
			{
				System.Diagnostics.Process.Start("http://www.vendor.example/buy.html");
			}
		}

		/// <summary>
		/// Get an RDO Mail item based on the item passed in
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public static RDOMail GetRDOMailItem(object item)
		{
			AddinModule ThisAddin = ADXAddinModule.CurrentInstance as AddinModule;
			RDOSession rdoSess = null;
			RDOMail oldMailItem;
			Outlook.NameSpace oNameSpace = null;
			object oParentFolder = null;
			try
			{
				oNameSpace = ThisAddin.OutlookApp.Session;

				// Create RDOSession object.
				rdoSess = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));

                string entryId = (string)OLLateBoundPropertyGetHelper(item, "EntryID");
                oParentFolder = OLLateBoundPropertyGetHelper(item, "Parent");
                string storeId = (string)OLLateBoundPropertyGetHelper(oParentFolder, "StoreID");

                rdoSess.MAPIOBJECT = OLLateBoundPropertyGetHelper(oNameSpace, "MAPIOBJECT");
                oldMailItem = rdoSess.GetMessageFromID(entryId, storeId);
				// The returned RDOMail belongs to the caller. Null is returned after any failure.
				return oldMailItem;
			}
			catch (Exception ex)
			{
				log.Info("Error loading RDOMail", ex);
				log.LogStackTrace();
			}
			finally
			{
				ReleaseCOMIfNotNull(rdoSess);
				ReleaseCOMIfNotNull( oParentFolder );
				ReleaseCOMIfNotNull( oNameSpace );
			}
			return null;
		}

		public static SuperToolTip GetSimpleSuperTip( string tooltip )
		{
			SuperToolTip DorsarenToolTip = new SuperToolTip();
			ToolTipItem item = new ToolTipItem();
			item.Text = tooltip;

			DorsarenToolTip.Items.Add( item );

			return DorsarenToolTip;
		}

		public static SuperToolTip GetSimpleSuperTip( string tooltip, string title )
		{
			SuperToolTip DorsarenToolTip = new SuperToolTip();
			ToolTipTitleItem titleItem = new ToolTipTitleItem();
			ToolTipItem item = new ToolTipItem();

			titleItem.Text = title;
			item.Text = tooltip;

			// The title item is added first so it shows above the text.
			DorsarenToolTip.Items.Add( titleItem );
			DorsarenToolTip.Items.Add( item );

			return DorsarenToolTip;
		}

		public static Image GetImageForExtension( string extension )
		{
			if( string.IsNullOrEmpty( extension ) )
				return null;

			// Only dots at the ends are trimmed and case is lowered, so ".PDF" becomes "pdf". A
			// full name like "report.pdf" matches nothing and gets the generic icon. An empty or
			// null extension gives null instead.
			string ext = extension.Trim( new char[] { '.' } ).ToLower();
			if( ext == "pdf" )
			{
				return Dorsaren.Properties.Resources.pdfIcon16x16TransBg;
			}

			if( ext == "doc" || ext == "docx" )
			{
				return Dorsaren.Properties.Resources.docIcon16x16TransBg;
			}

			if( ext == "xls" || ext == "xlsx" )
			{
				return Dorsaren.Properties.Resources.xlsIcon16x16TransBg;
			}

			if( ext == "txt" )
			{
				return Dorsaren.Properties.Resources.txtIcon16x16TransBg;
			}

			if( ext == "zip" )
			{
				return Dorsaren.Properties.Resources.zipIcon16x16TransBg;
			}

			if( ext == "ppt" || ext == "pptx" )
			{
				return Dorsaren.Properties.Resources.pptIcon16x16TransBg;
			}

			if( ext == "jpg" || ext == "jpeg" || ext == "png" || ext == "bmp" || ext == "gif" )
			{
				return Dorsaren.Properties.Resources.jpgIcon16x16TransBg;
			}

			if( ext == "wav" )
			{
				return Dorsaren.Properties.Resources.wavIconTransBg16x16;
			}

			if( ext == "msg" )
			{
				return Dorsaren.Properties.Resources.msgIconTransBg16x16;
			}

			if( ext == "pub" )
			{
				return Dorsaren.Properties.Resources.pubIconTransBg16x16;
			}

			if( ext == "xml" )
			{
				return Dorsaren.Properties.Resources.xmlIconTransBg16x16;
			}

			return Dorsaren.Properties.Resources.fileIcon16x16TransBg;
		}

		/// <summary>
		/// Scrub the preview text.  This is a rudamentary way of handling text body
		/// so we don't dump UNC or URI's to user and/or send them off without dumping
		/// too much body.
		/// </summary>
		/// <param name="preview"></param>
		/// <returns></returns>
		public static string ScrubPreviewText( string preview, int maxLength )
		{
			// Null gives an empty string, while an empty input or a preview cut down to nothing
			// gives "...".
			if (preview == null)
				return string.Empty;

			//trim to max length to start
			int startLength = preview.Length;
			// A maxLength of 0 or less means the default of 400 characters.
			if( maxLength < 1 )
				maxLength = 400;

			if( startLength > maxLength )
				preview = preview.Substring( 0, maxLength );

			// A marker at positions 0 to 5 does not cut, so a preview that itself starts with
			// "From:" survives. "Hi Bob From: x" is cut at 7 to "Hi Bob ".
			int pos = preview.IndexOf( "from:", StringComparison.InvariantCultureIgnoreCase );
			if( pos > 5 )
				preview = preview.Substring( 0, pos );

			pos = preview.IndexOf( "http", StringComparison.InvariantCultureIgnoreCase );
			if( pos == 0 )
				return "[Web link]...";
			else if( pos > -1 )
				preview = preview.Substring( 0, pos );

			pos = preview.IndexOf( "hyperlink", StringComparison.InvariantCultureIgnoreCase );
			if( pos == 0 )
				return "[Web link]...";
			else if( pos > -1 )
				preview = preview.Substring( 0, pos );

			pos = preview.IndexOf( "cid:", StringComparison.InvariantCultureIgnoreCase );
			if( pos == 0 )
				return "[Image]...";
			else if( pos > -1 )
				preview = preview.Substring( 0, pos );

			pos = preview.IndexOf( "----", StringComparison.InvariantCultureIgnoreCase );
			if( pos > 5 )
				preview = preview.Substring( 0, pos );

			pos = preview.IndexOf( "____", StringComparison.InvariantCultureIgnoreCase );
			if( pos > 5 )
				preview = preview.Substring( 0, pos );

			pos = preview.IndexOf( "orginal message", StringComparison.InvariantCultureIgnoreCase );
			if( pos > 5 )
				preview = preview.Substring( 0, pos );

			pos = preview.IndexOf( "file://", StringComparison.InvariantCultureIgnoreCase );
			if( pos == 0 )
				return "[File link]...";
			else if( pos > -1 )
				preview = preview.Substring( 0, pos );

			if (string.IsNullOrEmpty(preview))
				return "...";

			if( startLength > preview.Length )
				preview = preview.Trim() + "...";

			//prettier
			preview = preview.Replace( Environment.NewLine, " " );
			preview = preview.Replace( "\n", " " );

			return preview;
		}
		#endregion
	}
}
