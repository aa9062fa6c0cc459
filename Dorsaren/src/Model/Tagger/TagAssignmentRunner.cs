/*
 * Applies a tag change to a batch of items from an item provider, either by replacing the whole
 * tag list or by adding and removing tags, and can carry the tags over to whole watched
 * conversations. Run loads the items and sets aside group messages for one batch web-service call
 * after the loop. Every other item goes through TagItemOrConversation, which picks between tagging
 * the conversation and tagging the single item. taggedItems and taggedConversations grow across
 * the run, so each conversation id is tagged at most once and callers can read the entry ids.
 * Cancellation is checked before each item and kept in isCancelled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using C5;
using Dorsaren.Domain;
using Dorsaren.Domain.Group.Message;
using Dorsaren.Forms;
using Dorsaren.Inf;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Domain.ConversationTagging;

namespace Dorsaren.Model.Tagger
{
	/// <summary>
	/// Carry out the process of tagging items which have been selected.
	/// <para>
	/// Handles case of applying added/removed tags or all tags, as well
	/// as tagging whole conversations.
	/// </para>
	/// </summary>
	public class TagAssignmentRunner
	{
		private readonly IItemProvider itemProvider;
		private readonly List<Tag> addedTags;
		private readonly List<Tag> removedTags;
		private readonly List<Tag> allTags;
		/// <summary>
		/// Conversation versions of the three tag lists, built in the constructor by
		/// Tags.FilterConversationTags and used for conversation-wide tagging and for items the
		/// user did not tag directly.
		/// </summary>
		private List<Tag> addedConversationTags;
		private List<Tag> removedConversationTags;
		private List<Tag> allConversationTags;
		/// <summary>
		/// Set through the ref argument of the three filter calls; when true, items are also tagged
		/// one by one even after their conversation was handled.
		/// </summary>
		private bool haveConversationExemptTags;

		/// <summary>
		/// Set of entry ids for already tagged items
		/// </summary>
		private C5.HashSet<string> taggedItems = new C5.HashSet<string>();

		/// <summary>
		/// Set of unique ids for already tagged conversations
		/// </summary>
		private C5.HashSet<string> taggedConversations = new C5.HashSet<string>();

		private readonly AddinModule addin;
		private bool isCancelled;

		/// <summary>
		/// Once TagConversation returns true, conversation tagging is skipped for every remaining
		/// item in this run.
		/// </summary>
		private bool userChoseToCancelTagConversation;

		/// <summary>
		/// Create insteance for the specified item provider, and added and
		/// removed tag sets (which may be empty).
		/// </summary>
		public TagAssignmentRunner(IItemProvider itemProvider, List<Tag> addedTags, List<Tag> removedTags, List<Tag> allTags)
		{
			this.itemProvider = itemProvider;
			this.addedTags = addedTags;
			this.removedTags = removedTags;
			this.allTags = allTags;
			this.addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
			// Must come after the tag list fields are assigned, because it reads them.
			FilterConversationTags();
		}

		private void FilterConversationTags()
		{
			addedConversationTags = Tags.FilterConversationTags(addedTags, ref haveConversationExemptTags);
			removedConversationTags = Tags.FilterConversationTags(removedTags, ref haveConversationExemptTags);
			allConversationTags = Tags.FilterConversationTags(allTags, ref haveConversationExemptTags);
		}

		/// <returns>An enumerable set of entry ids (includes items which were previously tagged)</returns>
		public IEnumerable<String> TaggedItems
		{
			get
			{
				return taggedItems;
			}
		}

		public bool IsCancelled
		{
			get
			{
				return isCancelled;
			}
		}

		/// <summary>
		/// Taggs the items.
		/// </summary>
		/// <param name="progress">Progress callback.</param>
		public void Run(IProgressCallback progress)
		{
			Outlook.NameSpace ns = null;

			var items = itemProvider.GetItems(progress);

			// GetItems takes the progress callback, so the user may already have cancelled while
			// items were loading.
			if (InternalCancelled(progress))
			{
				return;
			}

			var groupMessagesToTag = new List<TagItemInfo>();

			try
			{
				ns = addin.OutlookApp.Session;

				progress.Reset();
				progress.Title = Properties.Resources.EM_Tagger_AssignTagsProgressDialog_Caption;
				// One Increment per item, so the bar is full when the loop ends.
				progress.Maximum = items.Count;

				foreach (var itemInfo in items)
				{
					if (InternalCancelled(progress))
					{
						return;
					}

					// Group messages are not loaded through Outlook. They are collected, reported
					// to the provider with applyAllTags false, and tagged together after the loop.
					if (itemInfo.IsGroupMessage)
					{
						groupMessagesToTag.Add(itemInfo);
						AfterTagItem(itemInfo, false, allTags, addedTags, removedTags, false);
					}
					else
					{
						TagItemOrConversation(ns, itemInfo);
					}

					progress.Increment();
				}

				if (!progress.IsCancelled && groupMessagesToTag.Count > 0)
				{
					var batchGroupMessageTagging = new BatchGroupMessagesTagService();
					batchGroupMessageTagging.WebServices = addin.WebServices;
					batchGroupMessageTagging.TagGroupMessages(groupMessagesToTag);
				}
			}
			finally
			{
				// Runs on early returns too, so the session reference is released even when the
				// run is cancelled.
				Utils.ReleaseCOMIfNotNull(ns);

				// Don't call finished before returning as otherwise the next item after
				// the loop gets run despite being cancelled.
				if (!InternalCancelled(progress))
				{
					progress.Finished(true);
				}
			}
		}

		/// <summary>
		/// Tags an item and/or its conversation.
		/// </summary>
		private void TagItemOrConversation(Outlook.NameSpace ns, TagItemInfo itemInfo)
		{
			// An item that cannot be loaded is still reported to the provider, so every listed
			// item reaches AfterTagItem.
			var item = itemInfo.LoadItem(ns);
			if (item == null)
			{
				AfterTagItem(itemInfo, false, allTags, addedTags, removedTags, false);
				return;
			}

			try
			{
				bool conversationTagged = false;
				if (itemProvider.ShouldTagConversations && !userChoseToCancelTagConversation)
				{
					string conversationId = OutlookConversationIdHelper.GetConversationID(item);
					// On the first sight of a conversation id, only a conversation found among the
					// watched conversations is tagged. Otherwise conversationTagged stays false
					// and the item is tagged on its own.
					if (!taggedConversations.Contains(conversationId))
					{
						var conversation = GetTaggedConversation(conversationId);
						if (conversation != null)
						{
							conversationTagged = true;
							taggedConversations.Add(conversationId);
							userChoseToCancelTagConversation = TagConversation(conversationId, conversation, item);
							AfterTagItem(itemInfo, allConversationTags != null, allConversationTags, addedConversationTags, removedConversationTags, true);
						}
					}
					else
					{
						// The conversation was already tagged earlier in this run, so only the
						// provider is notified.
						conversationTagged = true;
						AfterTagItem(itemInfo, allConversationTags != null, allConversationTags, addedConversationTags, removedConversationTags, true);
					}
				}
				if (!conversationTagged || haveConversationExemptTags)
				{
					// Items the user tagged directly get the full lists. Other items get the
					// conversation lists and keep their existing conversation-exempt tags.
					if (itemProvider.ItemWasTaggedByUser(itemInfo))
					{
						this.TagItem(itemInfo, item, itemProvider.ReplaceTagsOnItemsByDefault, allTags, addedTags, removedTags, false);
						// applyAllTags is false whenever allTags is null, whatever
						// ReplaceTagsOnItemsByDefault says.
						this.AfterTagItem(itemInfo, this.allTags != null ? itemProvider.ReplaceTagsOnItemsByDefault : false, allTags, addedTags, removedTags, false);
					}
					else
					{
						this.TagItem(itemInfo, item, itemProvider.ReplaceTagsOnItemsByDefault, allConversationTags, addedConversationTags, removedConversationTags, true);
						this.AfterTagItem(itemInfo, this.allTags != null ? itemProvider.ReplaceTagsOnItemsByDefault : false, allConversationTags, addedConversationTags, removedConversationTags, true);
					}
				}
			}
			finally
			{
				Utils.ReleaseCOMIfNotNull(item);
			}
		}

		/// <summary>
		/// In replace mode the item's tag string is overwritten with allItemTags joined, merged
		/// with the item's current conversation-exempt tags when asked. Otherwise the added and
		/// removed lists are applied. The item is then saved, and its entry id is recorded unless
		/// it is null or empty.
		/// </summary>
		private void TagItem(TagItemInfo itemInfo, object item, bool replaceTags, List<Tag> allItemTags, List<Tag> addedItemTags, List<Tag> removedItemTags, bool keepExistingConversationExemptTags)
		{
			itemProvider.BeforeTagItem(item, itemInfo);
			if (replaceTags)
			{
				string tagsString = string.Empty;
				if (keepExistingConversationExemptTags)
				{
					string existingTagsString = Tags.GetTagsFromItem(item);
					string convExemptTagsString = Tags.ExtractConversationExemptTags(existingTagsString);
					tagsString = Domain.Tags.Merge(convExemptTagsString, Tags.Join(allItemTags, Forms.Tagger.TagSeparators));
				}
				else
				{
					tagsString = Tags.Join(allItemTags, Forms.Tagger.TagSeparators);
				}
				Tags.SetTagsToItem(item, tagsString);
			}
			else
			{
				Tags.AddTagsToItem(item, addedItemTags);
				Tags.RemoveTagsFromItem(item, removedItemTags);
			}
			Utils.SaveItem(item, false);
			if (!string.IsNullOrEmpty(itemInfo.EntryID))
			{
				taggedItems.Add(itemInfo.EntryID);
			}
		}

		private void AfterTagItem(TagItemInfo itemInfo, bool applyAllTags, List<Tag> allItemTags, List<Tag> addedItemTags, List<Tag> removedItemTags, bool keepExistingConversationExemptTags)
		{
			itemProvider.AfterTagItem(itemInfo, addedItemTags, removedItemTags, allItemTags, applyAllTags, keepExistingConversationExemptTags);
		}

		/// <summary>
		/// Runs a TagConversationRunner in a modal progress dialog. It uses the full list when
		/// allConversationTags is set, otherwise the added and removed lists. On success it merges
		/// the runner's tagged ids, updates the watched conversation's LastUsed and TagsString,
		/// stores it, and returns false. On cancel it asks the user, and returns true only for Yes.
		/// </summary>
		private bool TagConversation(string conversationId, WatchedConversation wc, object item)
		{
			TagConversationRunner ctr;
			if (allConversationTags != null)
			{
				ctr = new TagConversationRunner(conversationId, Tags.Join(allConversationTags, Forms.Tagger.TagSeparators));
			}
			else
			{
				ctr = new TagConversationRunner(conversationId, Tags.Join(addedConversationTags, Forms.Tagger.TagSeparators), Tags.Join(removedConversationTags, Forms.Tagger.TagSeparators));
			}
			string conversationTopic = (string)Utils.OLLateBoundPropertyGetHelper(item, "ConversationTopic");
			string progressMessage = string.Format(Properties.Resources.TagConversation_ProgressMessage, conversationTopic);
			DialogResultEx result = MessageAndProgressForm.ShowProgressDialog(progressMessage, Properties.Resources.TagConversation_ProgressCaption, true, ctr.Run, null);
			if (result != DialogResultEx.Cancel)
			{
				taggedItems.AddAll<string>(ctr.TaggedItems);
				wc.LastUsed = DateTime.Now;
				wc.TagsString = Tags.FormatTagsString(wc.TagsString, addedConversationTags, removedConversationTags, allConversationTags, allConversationTags != null, false);
				addin.Configuration.WatchedConversations.AddOrUpdate(wc);
				return false;
			}
			// Return true if the user clicked the Stop Conversation Tagging in dialog.
			string text = Properties.Resources.EM_BulkTagging_StopConversationTagging;
			string caption = Properties.Resources.EM_BulkTagging_StopConversationTagging_Caption;
			result = MessageAndProgressForm.Show(text, caption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Asterisk);
			if (result == DialogResultEx.Yes)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns null when the id is not among the watched conversations.
		/// </summary>
		private WatchedConversation GetTaggedConversation(string conversationId)
		{
			WatchedConversation wc;
			if (addin.Configuration.WatchedConversations.Find(conversationId, false, out wc))
			{
				return wc;
			}
			return null;
		}

		/// <summary>
		/// Latches isCancelled. Nothing resets it to false, so IsCancelled stays true after any
		/// cancelled check.
		/// </summary>
		private bool InternalCancelled(IProgressCallback progress)
		{
			bool cancelled = progress.IsCancelled;
			if (cancelled)
			{
				isCancelled = true;
			}
			return cancelled;
		}
	}
}
