/*
 * Holds one search result's mail fields as a TagItemInfo and uses its ItemURL together with the
 * IsLocal flag to reach the underlying item. Local items go through static SearchHandler helpers
 * to load the item and get its entry ID. Non-local items are treated as group messages: their
 * group email and message ID are parsed out of the URL, and they load through the add-in's default
 * search handler. ItemURL and IsLocal should be set before the derived members are read.
 */
using System;
using System.Windows.Forms;
using Dorsaren.Domain;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Tagger;
using Microsoft.Search.Interop;
using log4net;
using Dorsaren.Domain.Config;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Domain.Search
{
  public class SearchItem : TagItemInfo
  {
    /// <summary>
    /// Defaults to true, so an item whose flag is never set takes the local path in LoadItem and
    /// EntryID.
    /// </summary>
    private bool isLocal = true;
    private string fileType = string.Empty;
    private string fileTypeText = string.Empty;
    private string to;
    private string from;
    private string cc;
    private string subject;
    private DateTime itemDate;
    private string location;
    private string tags;
    private string preview;
    private string itemURL;
    private string conversationID;
    private bool hasAttachments;
    private bool isAttachment;

    public string To
    {
      get { return to; }
      set { to = value; }
    }

    public string From
    {
      get { return from; }
      set { from = value; }
    }

    public string Cc
    {
      get { return cc; }
      set { cc = value; }
    }

    public string Subject
    {
      get { return subject; }
      set { subject = value; }
    }

    public DateTime ItemDate
    {
      get { return itemDate; }
      set { itemDate = value; }
    }

    public string Location
    {
      get { return location; }
      set { location = value; }
    }

    public GroupMessageInfo GroupMessageInfo
    {
      get
      {
        // Parsed from ItemURL on every read and not cached, so changing ItemURL changes the
        // result.
        if(false == IsLocal)
        {
          string groupEmail;
          string groupMessageId;
          GroupSearch.ExtractSearchParametersFromUrl(ItemURL, out groupEmail, out groupMessageId);

          return new GroupMessageInfo
          {
            groupEmail = groupEmail,
            groupMessageId = groupMessageId
          };
        }

        // Local items carry no group data, so no URL parsing happens and the type's default value
        // is returned.
        return default(GroupMessageInfo);
      }
    }

    public string Tags
    {
      // Null reads back as an empty string, unlike the other string properties, which return null
      // when unset.
      get { return tags ?? string.Empty; }
      set { tags = value; }
    }

    public string Preview
    {
      get { return preview; }
      set { preview = value; }
    }

    public string ItemURL
    {
      get { return itemURL; }
      set { itemURL = value; }
    }

    public string ConversationID
    {
      get { return conversationID; }
      set { conversationID = value; }
    }

    public bool HasAttachments
    {
      get { return hasAttachments; }
      set { hasAttachments = value; }
    }

    public bool IsAttachment
    {
      get { return isAttachment; }
      set { isAttachment = value; }
    }

    public bool IsLocal
    {
      get { return isLocal; }
      set { isLocal = value; }
    }

    public string FileType
    {
      get { return fileType; }
      set { fileType = value; }
    }

    public string FileTypeText
    {
      get { return fileTypeText; }
      set { fileTypeText = value; }
    }

    #region Utility Functions

    /// <summary>
    /// Load the outlook item with a specified id or full url.  Callers must
    /// handle FileNotFoundException
    /// </summary>
    /// <returns>The Outlook item or null if not found</returns>
    public object LoadItem(Outlook.NameSpace ns)
    {
      if(IsLocal)
      {
        return SearchHandler.LoadLocalItemFromUrl(ItemURL);
      }
      else
      {
        // Server items go through the running add-in instance's handler instead of a static call.
        AddinModule module = AddinModule.CurrentInstance as AddinModule;
        return module.DefaultSearchHandler.LoadServerItemFromUrl(ItemURL);
      }
    }

    public bool IsGroupMessage
    {
      // Just the inverse of IsLocal, so every non-local item counts as a group message.
      get { return !IsLocal; }
    }

    public string EntryID
    {
      get
      {
        if(IsLocal)
        {
          return SearchHandler.GetEntryIdFromUrl(ItemURL);
        }

        // Non-local items get an empty string instead of having their URL parsed.
        return string.Empty;
      }
    }
    #endregion
  }
}
