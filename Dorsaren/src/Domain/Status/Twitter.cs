/*
 * Looks up a Twitter user's latest status by email address and posts status updates, both over
 * HTTP with XML responses. GetStatusForEmailAddress keeps a per-instance dictionary keyed by
 * address. Entries with an Id are reused for five minutes and then fetched again through
 * GetShowMessage, which parses the response and adds the result to the same dictionary. Failed or
 * incomplete lookups are stored too, without an Id. PostUpdateMessage does not touch the cache and
 * reads credentials from the application configuration.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web;
using System.Xml;
using AddinExpress.MSO;
using System.Text.RegularExpressions;
using log4net;
using System.Reflection;


namespace Dorsaren.Domain.Status
{
    class Twitter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created on the first lookup; GetShowMessage adds to it, so it must exist before that
        /// call.
        /// </summary>
        private Dictionary<string, StatusMessage> statusMessageCache;


        public StatusMessage GetStatusForEmailAddress(string emailAddress)
        {
            if (statusMessageCache == null)
                statusMessageCache = new Dictionary<string, StatusMessage>();

            // Keys match with the dictionary's default ordinal, case-sensitive string comparison,
            // so addresses that differ only in case get separate entries.
            if (statusMessageCache.ContainsKey(emailAddress))
            {
                StatusMessage statusmessage = statusMessageCache[emailAddress];
                if (statusmessage.Id != null)
                {
                    // An entry cached five or more minutes ago is dropped and fetched again. The
                    // removal must come first because GetShowMessage uses Add, which throws on an
                    // existing key.
                    if (statusmessage.Cached_At <= (DateTime.Now - TimeSpan.Parse("00:05:00")))
                    {
                        statusMessageCache.Remove(emailAddress);
                        return GetShowMessage(emailAddress);
                    }
                    else
                    {
                        log.Info("Used twitter cache");
                        return statusmessage;
                    }
                }
                else
                {
                    // An entry without an Id records an earlier failed call; it never expires, so
                    // this instance does not query that address again.
                    log.Info("Used twitter cache of bad call");
                    return null;
                }
            }
            else
            {
                // On the first lookup for an address the result is returned as is, including an
                // empty message from a failed call.
                StatusMessage statusmessage = GetShowMessage(emailAddress);
                log.Info("First time cache filling");
                return statusmessage;
            }
        }

        private StatusMessage GetShowMessage(string emailAddress)
        {
            string ResultMessage;
            string URLString = "http://twitter.com/users/show.xml?email=" + emailAddress;

            log.Info("Call: " + URLString);
            // Created before the request so every failure path can cache and return the same
            // object, with its Id still null.
            StatusMessage statusmessage = new StatusMessage();

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(URLString);
                request.Method = "GET";
                // GetResponse throws WebException for error statuses such as 404, so those reach
                // the outer catch rather than the non-OK branch.
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response != null)
                    {
                        HttpStatusCode Status = response.StatusCode;

                        if (Status == HttpStatusCode.OK)
                        {
                            XmlDocument doc = new XmlDocument();
                            // With no resolver set, the document does not fetch external resources
                            // named in the XML.
                            doc.XmlResolver = null;
                            doc.Load(response.GetResponseStream());

                            try
                            {
                                // A missing node makes SelectSingleNode return null and InnerText
                                // throw, and the catch then caches the partly filled message. Id
                                // is read after screen name, text and source, so a failure before
                                // it leaves Id null.
                                statusmessage.Screen_Name = doc.SelectSingleNode("//screen_name").InnerText;
                                statusmessage.Text = doc.SelectSingleNode("//status/text").InnerText;
                                ResultMessage = doc.SelectSingleNode("//status/source").InnerText;
                                if (ResultMessage.Contains("<a"))
                                {
                                    // The lazy pattern removes each HTML tag, so a linked source
                                    // keeps only its visible text.
                                    ResultMessage = Regex.Replace(ResultMessage, "<(.|\\n)*?>", string.Empty);
                                }
                                statusmessage.Source = ResultMessage;
                                statusmessage.Id = doc.SelectSingleNode("//status/id").InnerText;
                                string Created_at = doc.SelectSingleNode("//status/created_at").InnerText;
                                string format = "ddd MMM dd HH:mm:ss zzzz yyyy";
                                DateTime CreateDate;
                                // If the text does not match the format, TryParseExact leaves
                                // CreateDate as DateTime.MinValue without raising an error;
                                // AdjustToUniversal converts a match to UTC.
                                DateTime.TryParseExact(Created_at, format, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out CreateDate);
                                statusmessage.Created_At = CreateDate;
                                // Cached_At uses local time, matching the DateTime.Now comparison
                                // in GetStatusForEmailAddress.
                                statusmessage.Cached_At = DateTime.Now;
                                statusMessageCache.Add(emailAddress, statusmessage);
                                log.Info("Added to twitter cache");
                                return statusmessage;
                            }
                            catch
                            {
                                statusMessageCache.Add(emailAddress, statusmessage);
                                log.Info("Added fail to twitter cache");
                                return statusmessage;
                            }
                        }
                        else
                        {
                            statusMessageCache.Add(emailAddress, statusmessage);
                            return statusmessage;
                        }
                    }
                }
            }
            catch (WebException w)
            {
                statusMessageCache.Add(emailAddress, statusmessage);
                log.Info("Twitter user not read - " + emailAddress + " :" + w.Status);
            }

            return statusmessage;
        }

        public bool PostUpdateMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return false;
            }

            // Messages longer than 140 characters are cut to their first 140 before URL encoding.
            if (message.Length > 140)
            {
                message = message.Substring(0, 140);
            }

            var currentContext = ADXAddinModule.CurrentInstance;

            // Construct the call URL
            string URLString = "https://twitter.com/statuses/update.xml?status=" + HttpUtility.UrlEncode(message);

            log.Info("Twitter Call: " + URLString);
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(URLString);
                request.Method = "POST";
                request.UserAgent = "Dorsaren";
                request.ContentType = "application/x-www-form-urlencoded";
                // The status travels in the URL query string, so the POST body is empty.
                request.ContentLength = 0;

                var config = ApplicationConfiguration.GetInstance();

                // The user name and password are read from the application configuration on each
                // call.
                var netCred = new NetworkCredential(config.TwitterUID, config.TwitterPWD);

                request.Credentials = netCred;

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response != null)
                    {
                        HttpStatusCode Status = response.StatusCode;
                        // Only a 200 response counts as sent; anything thrown, including web
                        // errors, is logged and gives false.
                        if (Status == HttpStatusCode.OK)
                        {
                            log.Info("Twitter sent successfully");

                            return true;
                        }
                        else
                        {
                            log.Info("Twitter not sent - error: " + response.StatusCode);
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Twitter not sent", e);
                return false;
            }
            return false;
        }
    }
}
