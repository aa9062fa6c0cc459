/*
 * Sends a tag request for a group message to the web service on a background thread and only logs
 * the outcome. TagGroupMessage packs its inputs into a TagMessageArgs. async_Tag calls WebServices
 * with them and stores the HTTP status back in that same object. async_TagCompleted then reads the
 * status to choose a log line. WebServices has to be set before a call, and the caller gets no
 * result back.
 */
using log4net;
using System.ComponentModel;
using System.Net;

namespace Dorsaren.Domain.Group.Message
{
    public class GroupMessageTagService
    {
        /// <summary>
        /// Arguments used to process request in background
        /// </summary>
        private class TagMessageArgs
        {
            /// <summary>
            /// Starts as Accepted and is replaced on the worker thread by the service's status or
            /// by InternalServerError before the completed handler reads it.
            /// </summary>
            public HttpStatusCode status = HttpStatusCode.Accepted;
            public readonly string groupEmail = "";
            public readonly string messageId = "";
            public readonly string tags = "";

            public TagMessageArgs(string groupEmail, string messageId, string tags)
            {
                this.groupEmail = groupEmail;
                this.messageId = messageId;
                this.tags = tags;
            }
        }

        #region Private Fields

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private IWebServiceProxy webServices = null;
        private TagGroupMessageCallback asyncTagCallback = null;

        #endregion

        #region Properties

        public IWebServiceProxy WebServices
        {
            get { return webServices; }
            set { webServices = value; }
        }

        public TagGroupMessageCallback AsyncTagCallback
        {
            get { return asyncTagCallback; }
            set { asyncTagCallback = value; }
        }

        #endregion

        #region Methods

        public void TagGroupMessage(string groupEmail, string messageId, string tags)
        {
            //Run tag operation as a background task
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            // A new worker per call keeps concurrent requests from sharing state, and the method
            // returns without waiting.
            backgroundWorker.DoWork += new DoWorkEventHandler(async_Tag);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(async_TagCompleted);
            backgroundWorker.RunWorkerAsync(new TagMessageArgs(groupEmail, messageId, tags));
        }

        private void async_Tag(object sender, DoWorkEventArgs e)
        {
            //Obtain parameters, use them to call web service
            TagMessageArgs args = e.Argument as TagMessageArgs;
            // Any exception from the call, including one from an unset WebServices, is logged and
            // turned into InternalServerError, so it reaches the completed handler as a status
            // rather than as e.Error.
            try
            {
                HttpStatusCode status = webServices.TagGroupMessage(args.groupEmail, args.messageId, args.tags);
                args.status = status;
            }
            catch (System.Exception ex)
            {
                log.Error("TagGroupMessage", ex);
                args.status = HttpStatusCode.InternalServerError;
            }

            e.Result = args;
        }

        private static void async_TagCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("GroupMessageTagService_async_TagCompleted");

            // e.Error is set only when something escapes async_Tag, because its own try catches
            // failures of the service call.
            if (e.Error != null)
            {
                log.Error("TagGroupMessage", e.Error);
            }
            else
            {
                TagMessageArgs args = e.Result as TagMessageArgs;
                switch (args.status)
                {
                    // Only Created counts as success. Any other status, such as 200 OK or the
                    // InternalServerError set by async_Tag, falls to the default branch and is
                    // logged as an error.
                    case HttpStatusCode.Created:
                        break;
                    case HttpStatusCode.Forbidden:
                        log.ErrorFormat("TagGroupMessage not allowed: group:{0}, message:{1}", args.groupEmail, args.messageId);                        
                        break;
                    case HttpStatusCode.NotFound:
                        log.ErrorFormat("TagGroupMessage not found: group:{0}, message:{1}", args.groupEmail, args.messageId);
                        break;
                    default:
                        log.ErrorFormat("TagGroupMessage error: group:{0}, message:{1}", args.groupEmail, args.messageId);
                        break;
                }
            }
        }

        #endregion     

    }   
}
