using System;
using Redemption;
using Dorsaren.Inf;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren
{
  #region EmailAddress class

  /// <summary>
  /// Sender or recipient address whose SMTP form may be resolved lazily through an
  /// ISmtpEmailAddress.
  /// </summary>
  public class EmailAddress
  {
    /// <summary>
    /// Shared sentinel; IsEmpty compares by reference against it as well as checking for an empty
    /// address.
    /// </summary>
    public static EmailAddress EMPTY = new EmailAddress();

    private string address = null;
    private ISmtpEmailAddress smtpAddress = null;
    private bool isExchangeAddress = false;
    private string alias = null;

    private EmailAddress()
    {
    }

    public EmailAddress(string address, bool isExchange, ISmtpEmailAddress smtpAddress)
    {
      this.address = address;
      this.isExchangeAddress = isExchange;
      this.smtpAddress = smtpAddress;
    }

    /// <summary>
    /// A plain SMTP string is stored both as the address and as an already fetched SMTP address.
    /// </summary>
    public EmailAddress(string smtpAddress) : this(smtpAddress, false, new StringSmtpEmailAddress(smtpAddress))
    {
    }

    /// <summary>
    /// Resolves the smtp address if its not already fetched
    /// </summary>
    public string SmtpAddress
    {
      get
      {
        // Reading Address on a lazy implementation may trigger a MAPI lookup; this getter never
        // returns null.
        if(smtpAddress == null)
        {
          return string.Empty;
        }
        else
        {
          return smtpAddress.Address;
        }
      }
    }

    /// <summary>
    /// Does not resolve the smtp address if its not already fetched
    /// </summary>
    public string PreFetchedSmtpAddress
    {
      get
      {
        // Never triggers a lookup: it uses the SMTP form only when already fetched, else the raw
        // address or alias.
        if(this.IsEmpty)
        {
          return string.Empty;
        }
        else if(smtpAddress != null && smtpAddress.IsFetched)
        {
          return smtpAddress.Address;
        }
        else
        {
          // Return the non-pre-fetched address
          return this.Address;
        }
      }
    }

    public string Address
    {
      get
      {
        // For Exchange addresses the alias is the text after the last "cn=", taken from a
        // lowercased copy, e.g. "/o=org/ou=x/cn=recipients/cn=jsmith" gives "jsmith".
        if(IsExchangeAddress)
        {
          // The alias is recomputed while it is still empty, so an empty result is parsed again on
          // each call.
          if(string.IsNullOrEmpty(alias) && !string.IsNullOrEmpty(address))
          {
            string s = address.ToLowerInvariant();
            int startLastIndex = s.LastIndexOf("cn=");
            int startIndex = startLastIndex + "cn=".Length;
            // A missing "cn=" or one at the very end yields an empty alias, which is cached so the
            // parse is not repeated.
            if(-1 != startLastIndex && startIndex < s.Length)
            {
              alias = s.Substring(startIndex, s.Length - startIndex);
            }
            else
            {
              alias = string.Empty;
            }
          }
          return alias;
        }
        else
        {
          return address;
        }
      }
    }

    /// <summary>
    /// true if the address is an exchange address.
    /// </summary>
    public bool IsExchangeAddress
    {
      get { return isExchangeAddress; }
    }

    /// <summary>
    /// Is the instance the just default constructed object?
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        return this == EMPTY ||
          string.IsNullOrEmpty(address);
      }
    }
  }

  public class StringSmtpEmailAddress : ISmtpEmailAddress
  {
    private readonly string address;

    public StringSmtpEmailAddress(string address)
    {
      this.address = address;
    }

    public string Address
    {
      get { return address; }
    }

    /// <summary>
    /// A plain string needs no lookup, so it always counts as fetched.
    /// </summary>
    public bool IsFetched { get { return true; } }
  }

  /// <summary>
  /// Outlook based address entry. Due to performance issues, we have to defer resolving it until we need to.
  /// </summary>
  public class AddressEntrySmtpEmailAddress : ISmtpEmailAddress
  {
    private readonly string entryID;
    /// <summary>
    /// the actual email address is not resolved until it is requested
    /// </summary>
    private string address = null;

    public AddressEntrySmtpEmailAddress(string entryID)
    {
      this.entryID = entryID;
    }

    public string Address
    {
      get
      {
        // A null address means "not resolved yet"; failures to find the entry store an empty
        // string so the lookup is not repeated.
        if(address == null)
        {
          RDOSession s = null;
          Outlook.NameSpace ns = null;
          RDOAddressEntry e = null;
          //resolve the address
          try
          {
            AddinModule module = AddinModule.CurrentInstance as AddinModule;
            ns = module.OutlookApp.Session;

            s = MAPIFactory.CreateNewObject(typeof(RDOSession)) as RDOSession;
            // The Redemption session shares Outlook's MAPI session instead of logging on
            // separately.
            s.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(ns, "MAPIOBJECT");

            e = s.GetAddressEntryFromID(entryID, 16);
            if(null != e)
            {
              address = e.SMTPAddress ?? string.Empty;
              //update cache
              module.SmtpAddressLookup.Add(e.Address, address);
            }
            else
            {
              address = string.Empty;
            }
            return address;
          }
          finally
          {
            Utils.ReleaseCOMIfNotNull(e);
            Utils.ReleaseCOMIfNotNull(ns);
            Utils.ReleaseCOMIfNotNull(s);
          }
        }
        return address;
      }
    }

    public bool IsFetched
    {
      get
      {
        return address != null;
      }
    }
  }

  /// <summary>
  /// Outlook based item sender. Due to performance issues, we have to defer resolving it until we need to.
  /// </summary>
  public class ItemSenderSmtpEmailAddress : ISmtpEmailAddress
  {
    private readonly string entryID;
    private readonly string storeID;
    /// <summary>
    /// the actual email address is not resolved until it is requested
    /// </summary>
    private string address = null;

    public ItemSenderSmtpEmailAddress(string entryID, string storeID)
    {
      this.entryID = entryID;
      this.storeID = storeID;
    }

    public string Address
    {
      get
      {
        if(address == null)
        {
          RDOSession s = null;
          Outlook.NameSpace ns = null;
          RDOMail m = null;
          //resolve the address
          try
          {
            AddinModule module = AddinModule.CurrentInstance as AddinModule;
            ns = module.OutlookApp.Session;

            s = MAPIFactory.CreateNewObject(typeof(RDOSession)) as RDOSession;
            s.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(ns, "MAPIOBJECT");

            m = s.GetMessageFromID(entryID, storeID, 16);

            // With no message or no SentOnBehalfOf the sender resolves to an empty string.
            if(null != m && m.SentOnBehalfOf != null)
            {
              address = m.SentOnBehalfOf.SMTPAddress ?? string.Empty;
              //update cache
              module.SmtpAddressLookup.Add(m.SentOnBehalfOfEmailAddress, address);
            }
            else
            {
              address = string.Empty;
            }
            return address;
          }
          finally
          {
            Utils.ReleaseCOMIfNotNull(m);
            Utils.ReleaseCOMIfNotNull(ns);
            Utils.ReleaseCOMIfNotNull(s);
          }
        }
        return address;

      }
    }

    public bool IsFetched
    {
      get
      {
        return address != null;
      }
    }
  }

  #endregion
}
