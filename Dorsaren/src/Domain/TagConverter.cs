/*
 * Adds or removes square brackets around every category on Outlook items that have categories.
 * SearchForTaggedItems queries the Windows Search system index for communication items and
 * collects their URLs. EditItems opens each item through LoadLocalItemFromUrl, then rewrites and
 * saves its Categories. Each stage reports text through the UpdateProgress event. Setting the
 * public Cancel flag stops the search after the current row and stops the edit loop before the
 * next item.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.Search.Interop;
using Dorsaren.Domain.Search;

namespace Dorsaren.Domain
{
	public class TagConvertorProgressEventArgs : EventArgs {
		public string Progress;
	}

	public class TagConverter
	{
		/// <summary>
		/// Delegate chain behind UpdateProgress; its add and remove accessors are synchronized on
		/// this instance.
		/// </summary>
		private TagConverter.RefreshUpdate hp;

		public delegate void RefreshUpdate(TagConvertorProgressEventArgs e);

	    public bool Cancel;

	    /// <summary>
	    /// Column order matters: SearchForTaggedItems reads index 3 (System.Keywords) as the tags
	    /// and index 10 (System.ItemUrl) as the URL, so inserting or reordering columns shifts
	    /// those reads.
	    /// </summary>
	    const string DefaultQueryColumns = "System.Message.ToName,System.Message.FromName,System." +
	                                       "ItemNameDisplay,System.Keywords,System.ItemDate,System." +
	                                       "ItemFolderPathDisplay,System.ItemType,System.Search." +
	                                       "AutoSummary,System.Message.ToName,System.Category,System." +
	                                       "ItemUrl,System.Message.Store,System.Message.ConversationID";

        private CSearchCatalogManager catalogManager;

	    public event RefreshUpdate UpdateProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				hp = (RefreshUpdate)Delegate.Combine(hp, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				hp = (RefreshUpdate)Delegate.Remove(hp, value);
			}
		}

		public void RemoveBrackets()
		{
			EditItems(true);
		}

		public void AddBrackets()
		{
			EditItems(false);
		}

		private void EditItems(bool RemoveBrackets)
		{
            const char prefix = '[';
            const char suffix = ']';
			List<SearchItem> resultsDataSet = new List<SearchItem>();
			SearchForTaggedItems(resultsDataSet);
			if (Cancel)
				return;

			if (resultsDataSet.Count < 1)
				return;

			var ev = new TagConvertorProgressEventArgs() { Progress = "Initializing conversion with results..." };
			OnUpdateProgress(ev);

			AddinModule addinModule = AddinModule.CurrentInstance as AddinModule;

			string tagSeparators = Forms.Tagger.TagSeparators;
			// Separator used to rebuild the string: the first configured separator plus a space,
			// for example ", " when the separators start with a comma.
			string tagSeparator = tagSeparators[0] + " ";

			int count = 0;
			foreach (SearchItem item in resultsDataSet)
			{
				if (Cancel) break;

				object OutlookItem = LoadLocalItemFromUrl(addinModule.OutlookApp, item.ItemURL);
				if (OutlookItem != null)
				{
					string cats = Utils.OLLateBoundPropertyGetHelper(OutlookItem, "Categories") as string;
					if (!string.IsNullOrEmpty(cats))
					{
						string[] catFields = cats.Split(tagSeparators.ToCharArray());

						// The builder starts with the separator and each tag is followed by one,
						// so the duplicate check can match separator+tag+separator even for the
						// first tag. Example with AddBrackets on "a, [b], a" and ',' first: "a"
						// becomes "[a]", "[b]" is kept and the second "[a]" is skipped. The
						// builder then holds ", [a], [b], ", and the saved result is "[a], [b]".
						StringBuilder newCats = new StringBuilder().Append(tagSeparator);

						foreach(string cat in catFields)
						{
							var newCat = cat.Trim();

							if (!string.IsNullOrEmpty(newCat))
							{
                                // Only tags that both start with '[' and end with ']' count as
                                // bracketed. Trim strips every leading and trailing bracket, so
                                // "[[x]]" becomes "x". A tag already in the wanted form is kept
                                // unchanged.
                                if (newCat.StartsWith(prefix.ToString()) && newCat.EndsWith(suffix.ToString())) {
                                    if (RemoveBrackets)
                                        newCat = newCat.Trim(suffix).Trim(prefix);
                                } else if (!RemoveBrackets) {
                                    newCat = prefix + newCat.Trim() + suffix;
                                }
							}

							if (!string.IsNullOrEmpty(newCat) && !newCats.ToString().Contains(tagSeparator + newCat + tagSeparator)) {
								newCats.Append(newCat).Append(tagSeparator);
							}
						}

						// At least one tag must lie between the leading and trailing separators;
						// if every field was empty, nothing is saved.
						if (newCats.Length > tagSeparator.Length * 2) {
							string saveToCats =
								newCats.ToString(tagSeparator.Length, newCats.Length - tagSeparator.Length * 2);
                            // The item is saved only when the rebuilt string differs from the
                            // original; carriage returns are removed after this comparison.
                            if (cats != saveToCats)
                            {
                                //remove carriage returns from categories
                                saveToCats = saveToCats.Replace("\r", "");

                                // A failing set or save is reported for that item and the loop
                                // moves on. count is not yet incremented at this point, so the
                                // first item reports as "0 of N".
                                try
                                {
                                    //save the categories to an outlook item.
                                    Utils.OLLateBoundPropertySetHelper(OutlookItem, "Categories", saveToCats);
                                    Utils.OLLateBoundMethodHelper(OutlookItem, "Save", null);

                                    TagConvertorProgressEventArgs ev1 = new TagConvertorProgressEventArgs();
                                    ev1.Progress = count + " of " + resultsDataSet.Count + ". Updated: " +
                                                   Utils.OLLateBoundPropertyGetHelper(OutlookItem, "Subject") + " (replaced " + cats + " WITH " + saveToCats + ")";
                                    OnUpdateProgress(ev1);
                                }
                                catch (Exception ex)
                                {
                                    TagConvertorProgressEventArgs ev2 = new TagConvertorProgressEventArgs();
                                    ev2.Progress = count + " of " + resultsDataSet.Count + ". Item errored: " +
                                                   Utils.OLLateBoundPropertyGetHelper(OutlookItem, "Subject") + " (" + ex.Message + ")";
                                    OnUpdateProgress(ev2);
                                }
							}
						}
					}
                    
                    // Each loaded item's COM object is released whether or not it was changed.
                    Utils.ReleaseCOMIfNotNull(OutlookItem);
				}

				// count also includes items that could not be loaded. Every 250 items a percentage
				// is sent: 250 of 1000 gives "Working... 25% done".
				count++;

				//do a progress update every 250 items
				if (count % 250 == 0)
				{
					var ev3 = new TagConvertorProgressEventArgs();
					var iteration = (float)count;
					var total = (float)resultsDataSet.Count;
					float percentComplete = 0f;

					if (iteration != 0 && total != 0) {
                        percentComplete = (iteration / total) * 100;
						ev3.Progress = "Working... " + Math.Round(percentComplete, 0) + "% done";
						OnUpdateProgress(ev3);
					}
				}
			}

			if (!Cancel)
			{
				var evDone = new TagConvertorProgressEventArgs { Progress = "Conversion complete" };
			    OnUpdateProgress(evDone);
			}
		}

		private void OnUpdateProgress(TagConvertorProgressEventArgs p)
		{
            if (hp != null)
                hp(p);
		}

		private void SearchForTaggedItems(ICollection<SearchItem> resultsDataSet)
		{
			OleDbConnection conn = null;

			// Any exception ends the search without a message, leaving the items already collected
			// for EditItems to process.
			try
			{
				CSearchManager csm = new CSearchManagerClass();
				catalogManager = csm.GetCatalog("SystemIndex");
				CSearchQueryHelper helper = catalogManager.GetQueryHelper();
				helper.QuerySelectColumns = DefaultQueryColumns;
				helper.QuerySorting = "System.ItemDate DESC";
				helper.QueryWhereRestrictions = "AND CONTAINS(System.Kind,'communication')";

				//Pull everything from the datasource
				string sqlQuery = "SELECT " + DefaultQueryColumns + ",  \"System.Category\" FROM \"SystemIndex\"..scope() WHERE " + "(\"System.Category\" IS NOT NULL) AND CONTAINS(System.Kind,'communication') ORDER BY System.ItemDate DESC";

				// Only the connection string comes from the SystemIndex query helper. The
				// hand-built query selects items that have a category and are of kind
				// communication, newest first.
				using (conn = new OleDbConnection(helper.ConnectionString))
				{
					var cmd = new OleDbCommand(sqlQuery, conn);
					conn.Open();

					var ev3 = new TagConvertorProgressEventArgs
					{
						Progress =
							"Running a large query on your Outlook data, please wait..."
					};

					OnUpdateProgress(ev3);

					using (var reader = cmd.ExecuteReader())
					{
						int count = 0;
						while (reader.Read())
						{
							var searchItem = new SearchItem
							{
									ItemURL = reader.GetString(10), //ItemURL
							};

							// Rows whose Keywords value is empty or not a string array are counted
							// but not collected.
							var itemTags = reader.GetValue(3) as string[];
							if (itemTags != null && itemTags.Length > 0) {
								searchItem.Tags = String.Join(",", itemTags);
							}

							if (!String.IsNullOrEmpty(searchItem.Tags)) {
								resultsDataSet.Add(searchItem);
							}

							// count covers every row read, so a progress message goes out every
							// 100 rows.
							count++;

							//Don't update the status bar too often...this will save cpu usage considerably
							if ((count % 100) == 0)
							{
								var ev = new TagConvertorProgressEventArgs();
								ev.Progress = "Search results gathered so far: " + count;
                                OnUpdateProgress(ev);
							}

							if (Cancel)
								break;
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				if (conn != null)
					conn.Close();
			}
		}

		/// <summary>
		/// The store name is the text between the first "}/" and the first "($", so the URL must
		/// contain both in that order or Substring throws outside any try. The entry ID is
		/// everything after the last '/'.
		/// </summary>
		private static object LoadLocalItemFromUrl(Microsoft.Office.Interop.Outlook._Application outlook, string url)
		{
			//Parse out the store info using:
			//$}/storeName($:
			var startIndx = url.IndexOf("($");
			var lastIndx = url.IndexOf("}/") + "}/".Length;
			var storeName = url.Substring(lastIndx, startIndx - lastIndx);

			string storeId = SearchStores.FindStoreIdByName(storeName);

			//Parse out the EntryID portion of the URL
			//Retrieve a store, if one exists.
			int idStart = url.LastIndexOf('/') + 1;
			int endIdx = url.Length;
			string eidEncoded = url.Substring(idStart, endIdx - idStart);

			var eidDecoded = EIDFromEncodedStringWDS30(eidEncoded);

			if (!String.IsNullOrEmpty(eidDecoded)) {
				try
				{
					// With no store ID found, GetItemFromID is called without one. Any exception
					// while opening the item yields null.
					return string.IsNullOrEmpty(storeId) ? 
						outlook.Session.GetItemFromID(eidDecoded, Type.Missing) : 
						outlook.Session.GetItemFromID(eidDecoded, storeId);
				}
				catch
				{
					return null;
				}
			}

			return null;
		}

		/// <summary>
		/// Each character becomes two hex digits: 0xAC00 is subtracted from its 16-bit code and the
		/// low byte is kept, so U+AC41 gives "41" and the output is twice the input length. Any
		/// exception yields an empty string, which makes LoadLocalItemFromUrl return null.
		/// </summary>
		private static string EIDFromEncodedStringWDS30(string strEIDEncoded)
		{
			//Extract the EntryID (EID) from a Microsoft Windows Desktop Search v3.0
			//Outlook URL protocol property value.
			//This format is undocumented and recovered through analysis.

			try
			{
				var sb = new StringBuilder(strEIDEncoded.Length);

				for (int i = 0, len = strEIDEncoded.Length; i < len; i++)
				{
					ulong n = 0xAC00;
					ulong nDecoded = (strEIDEncoded[i] & 0xFFFFUL) - n;
					sb.AppendFormat("{0:X2}", (nDecoded) & 0xFF);
				}

				return sb.ToString();
			}
			catch
			{
				return "";
			}
		}
	}
}
