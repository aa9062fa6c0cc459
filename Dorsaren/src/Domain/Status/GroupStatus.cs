/*
 * Fetches the latest status message for an email address across a set of groups, and posts new
 * status text to a group; both go through the add-in's web-service proxy. GetStatusForEmailAddress
 * gets the server's XML reply from GetStatus. It then reads the first Message under SearchResults
 * into a StatusMessage and turns the group address in the message href into a display name taken
 * from the supplied groups. Errors from the server call and from reading the reply's nodes are
 * logged and give null, and a failed post gives false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Web;
using System.Xml;
using log4net;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Search;

namespace Dorsaren.Domain.Status
{
    class GroupStatus
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public StatusMessage GetStatusForEmailAddress(string emailAddress, List<Group.Group> groups)
        {
            string status = GetStatus(groups, emailAddress);

            if(!String.IsNullOrEmpty(status))
            {
	            XmlDocument xmldoc = new XmlDocument();
	            // Clearing the resolver stops LoadXml from fetching any external DTD or entity
	            // that the server reply refers to.
	            xmldoc.XmlResolver = null;
	            xmldoc.LoadXml(status);
	            StatusMessage returnVal = null;
	            try
	            {
					XmlNamespaceManager xmlNsMgr = new XmlNamespaceManager(xmldoc.NameTable);
					xmlNsMgr.AddNamespace("t", "http://www.zaltefen.net/dorsaren");
					// Only the first message counts, and a reply with no Message gives null. Every
					// node read below must exist; if one is missing, the resulting
					// NullReferenceException is caught and the whole status becomes null.
					XmlNode message = xmldoc.SelectSingleNode("//t:SearchResults/t:Message[1]", xmlNsMgr);
					if (message != null)
					{
						returnVal = new StatusMessage();
						returnVal.ViewAllHref = xmldoc.SelectSingleNode("//t:SearchResults/t:link", xmlNsMgr).Attributes.GetNamedItem("href").Value;
						returnVal.Text = message.SelectSingleNode("t:BodyDigest", xmlNsMgr).InnerText;
						returnVal.Screen_Name = message.SelectSingleNode("t:From", xmlNsMgr).InnerText;
						string href = message.Attributes.GetNamedItem("href").Value;
						// The group's address is taken from the message's href through the
						// group-message URI template, not from a separate element.
						var uriParams = GroupSearch.GetGroupMessageUriTemplateParameters(href);
						returnVal.Group = uriParams ["group"];
						returnVal.GroupName = GetGroupName(returnVal.Group, groups);
						returnVal.ViewHref = message.SelectSingleNode("t:link", xmlNsMgr).Attributes.GetNamedItem("href").Value;
						returnVal.EmailAddress = emailAddress;

                        string dateString = message.SelectSingleNode("t:Date", xmlNsMgr).InnerText;
                        // AdjustToUniversal converts any offset to UTC; for example, a time
                        // written as 10:00:00+02:00 is stored as 08:00:00.
                        DateTime dtUtc = DateTime.Parse(dateString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AdjustToUniversal);
						returnVal.Created_At = dtUtc;
						returnVal.Source = "TeamFeed Server";
					}
	            }
	            catch(Exception e)
	            {
	                log.Error("TeamFeed Status Parsing error", e);
	                return null;
	            }
	            
				return returnVal;
            }
            return null;
        }

        /// <summary>
        /// A linear search using case-sensitive string equality. An address that matches no group
        /// gives an empty name, not null.
        /// </summary>
        private string GetGroupName(string groupAddress, IEnumerable<Group.Group> groups)
        {
            foreach (Group.Group group in groups)
            {
                if(group.Email.Address.Equals(groupAddress))
                {
                    return group.Name;
                }
            }
            return string.Empty;
        }

        private string GetStatus(List<Group.Group> groups, string emailAddress)
        {
            var addin = AddinModule.CurrentInstance as AddinModule;
            try
            {
                // Collects the groups' addresses, in list order, into the array the server query
                // takes.
                var groupAdresses = new string[groups.Count];
                int i = 0;
                foreach(Group.Group group in groups)
                {
                    groupAdresses[i++] = group.Email.Address;
                }
                return addin.WebServices.GetStatusFromServer(emailAddress, groupAdresses);
            }
            catch (Exception e)
            {
                log.Error("GetStatusForEmailAddress error: ", e);
                return null;
            }
        }

        public bool PostUpdateMessage(string message, string groupAddress)
        {
            log.Info("PostUpdateMessage to: "+groupAddress);
            var addin = AddinModule.CurrentInstance as AddinModule;
            HttpStatusCode status = HttpStatusCode.OK;
            try
            {
                // The message is URL-encoded before sending, and any exception from the proxy is
                // logged and reported as false.
                addin.WebServices.SaveStatusToServer(HttpUtility.UrlEncode(message), groupAddress);
            }
            catch(Exception e)
            {
                log.Error("SaveStatusToServer error: "+status, e);
                return false;
            }
            return true;
        }

    }
}
