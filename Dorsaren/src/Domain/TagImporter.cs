using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System;

using log4net;

using Dorsaren.Forms;
using Dorsaren.Domain.Config;

namespace Dorsaren.Domain
{
    /// <summary>
    /// Collects tags from the version 1 config file, from Outlook categories, and from the
    /// bookmarking service.
    /// </summary>
    public class TagImporter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private MasterConfiguration masterConfiguration;
        public MasterConfiguration MasterConfiguration
        {
            get { return masterConfiguration; }
            set { masterConfiguration = value; }
        }

        public event EventHandler ImportUserCategoriesAsTagsAsyncCompleted;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public TagImporter()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="masterconfiguration"> A master configuration with whom this importer is associated with.</param>
        public TagImporter(Config.MasterConfiguration masterconfiguration)
        {
            this.masterConfiguration = masterconfiguration;
        }

        /// <summary>
        /// Reads Dorsaren V1 tags XML file.
        /// </summary>
        /// <returns>A generic List of V1 tags or null if the file doesn't exist.</returns>
        public List<string> ReadDorsarenV1Tags()
        {
            List<string> dorsarenV1Tags = new List<string>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"DalbeNo Software\Dorsaren\");
                string fileName = path + "tagsconfig.xml";
                // A missing file shows a message and returns null; any other failure also returns
                // null, but silently.
                if (!File.Exists(fileName))
                {
                    MessageAndProgressForm.Show(Properties.Resources.EM_TagImport_V1NotFound, Properties.Resources.EM_TagImport_V1NotFound_Caption, MessageBoxButtonsEx.OK, MessageBoxIcon.Information);
                    return null;
                }
                xmlDoc.Load(fileName);
                XmlNodeList tagList = xmlDoc.GetElementsByTagName("Tag");
                foreach (XmlElement element in tagList)
                {
                    XmlNodeList tagName = element.GetElementsByTagName("Name");
                    // Only the first Name child of each Tag element is used. A Tag with no Name
                    // throws, and the whole import then returns null.
                    dorsarenV1Tags.Add(tagName.Item(0).InnerText);
                }
            }
            catch
            {
                return null;
            }

            return dorsarenV1Tags;
        }

        /// <summary>
        /// Imports the Outlook categories as tags in a background thread.
        /// </summary>
        public void ImportUserCategoriesAsTagsAsync()
        {
            // Does nothing without a configuration; in that case the completed event is never
            // raised.
            if (masterConfiguration != null)
            {
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Event handler to handle the Background thread DoWork event. This copies all the Outlook tags.
        /// </summary>
        /// <param name="sender"> Refrence to the object raising the event.</param>
        /// <param name="e"> DoWorkEventArgs.</param>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and only reads the configuration; adding tags waits for the
            // completed handler.
            List<string> tagNames = ReadAllCategories();
            List<Tag> tagsToBeAdded = new List<Tag>();
            if (tagNames != null && tagNames.Count > 0)
            {
                foreach (string tagName in tagNames)
                {
                    // Category names may carry trailing null characters, so they are trimmed along
                    // with whitespace; names that end up blank are dropped.
                    string trimmedTag = tagName.Trim().Trim('\0');
                    if (!string.IsNullOrEmpty(trimmedTag))
                    {
                        Tag newTag = new Tag(trimmedTag);
                        // Only duplicates of tags already stored are filtered; duplicates inside
                        // one batch of categories are not.
                        if (!masterConfiguration.AllTags.TagExists(newTag))
                        {
                            tagsToBeAdded.Add(newTag);
                        }
                    }
                }
            }

            e.Result = tagsToBeAdded;
        }

        /// <summary>
        /// Event handler to handle the Background thread RunWorkerCompleted event.
        /// </summary>
        /// <param name="sender"> Refrence to the object raising the event.</param>
        /// <param name="e"> RunWorkerCompletedEventArgs.</param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            List<Tag> newTags = e.Error == null ? e.Result as List<Tag> : null;
            if (newTags != null)
            {
                bool currentBundlesLoadingState = false;
                try
                {
                    // Bundle loading is suspended while tags are added, and the earlier state is
                    // always restored in finally, even if Add throws.
                    currentBundlesLoadingState = masterConfiguration.AllBundles.BeginLoad();
                    masterConfiguration.UserConfiguration.Tags.Add(newTags, false);
                }
                finally
                {
                    masterConfiguration.AllBundles.EndLoad(currentBundlesLoadingState);
                }
            }
            if (ImportUserCategoriesAsTagsAsyncCompleted != null)
            {
                // Raised on the completed path even when the worker failed and newTags is null.
                ImportUserCategoriesAsTagsAsyncCompleted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Reads all the available categories from the outlook.
        /// </summary>
        /// <returns>List of all the outlook categories/tags.</returns>
        public List<string> ReadAllCategories()
        {
            List<string> categoriesList = new List<string>();

            Categories catObj = new Categories();
            catObj.ReadAllCategories(new CategoryHandler(categoriesList.Add));

            return categoriesList;
        }


        /// <summary>
        /// Reads the all the tags from the Del.icio.us
        /// </summary>
        /// <param name="uid"> del.icio.us user name</param>
        /// <param name="pwd">del.icio.us password</param>
        /// <returns> List of all the del.icio.us tags. 
        /// Returns a null if the provided uid and pwd are incorrect OR if http://api.del.icio.us/v1/tags/get is not reachable.
        /// </returns>
        public List<string> ReadAllDelicious(string uid, string pwd)
        {
            List<string> deliciousTags = new List<string>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                NetworkCredential appCredential = new NetworkCredential(uid, pwd);

                //the query capability that we are using here is documented at http://del.icio.us/help/api/.
                string taglistUrl = "https://api.del.icio.us/v1/tags/get";
                // Preemptive credentials send them on the first request rather than waiting for a
                // challenge.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(taglistUrl);
                request.Method = "GET";
                request.KeepAlive = false;
                request.PreAuthenticate = true;
                request.Credentials = appCredential;
                HttpWebResponse result = null;
                try
                {
                    result = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException webEx)
                {
                    // A protocol error (such as 401) is shown as a login failure; any other
                    // failure is shown as the service being unreachable. Both return null.
                    if (webEx.Status == WebExceptionStatus.ProtocolError)
                    {
                        MessageAndProgressForm.Show(Properties.Resources.EM_TagImport_DeliciousLoginFailed, Properties.Resources.EM_TagImport_DeliciousLoginFailed_Caption, MessageBoxButtonsEx.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageAndProgressForm.Show(Properties.Resources.EM_TagImport_DeliciousUnreachable, Properties.Resources.EM_TagImport_DeliciousUnreachable_Caption, MessageBoxButtonsEx.OK, MessageBoxIcon.Error);
                    }
                    return null;
                }

                if (result.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    xmlDoc.Load(result.GetResponseStream());
                    result.Close();
                    XmlNodeList tagList = xmlDoc.SelectNodes("//tags/tag");
                    foreach (XmlNode tag in tagList)
                    {
                        // Each tag element must carry a "tag" attribute; one without it throws and
                        // the outer catch returns null.
                        deliciousTags.Add(tag.Attributes["tag"].Value);
                    }
                }
                else
                {
                    // A response other than OK returns an empty list, not null.
                    result.Close();
                }
            }
            catch
            {
                return null;
            }
            return deliciousTags;
        }
    }
}
