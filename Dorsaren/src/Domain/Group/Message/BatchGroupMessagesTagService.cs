/*
 * Sends the tags for a list of group messages to a web service on a background thread, making one
 * call per message and logging each result. TagGroupMessages hands the list to a BackgroundWorker
 * and returns at once. async_Tag then runs on a pool thread and reads each item's group email and
 * message id. It passes them, with the item's tags, to WebServices, which must be set before the
 * worker runs. Only a Created status counts as success; any other status, and any exception, is
 * logged, and the loop goes on to the next message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Reflection;
using log4net;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Tagger;

namespace Dorsaren.Domain.Group.Message
{
    public class BatchGroupMessagesTagService
    {
        private IWebServiceProxy webServices;
        public IWebServiceProxy WebServices { get { return webServices; } set { webServices = value; } }

        public void TagGroupMessages(IList<TagItemInfo> messages)
        {
            // No completion handler is attached, so the caller gets no result or completion
            // signal; the outcome of each call shows up only in the log.
            var worker = new BackgroundWorker();
            worker.DoWork += async_Tag;
            worker.RunWorkerAsync(messages);
        }

        // This event handler is where the actual,
        // potentially time-consuming work is done.
        private void async_Tag(object sender, DoWorkEventArgs e)
        {
            log.Info("TagGroupMessages - async_Tag entered");

            var groupMessages = e.Argument as IList<TagItemInfo>;
            foreach (var groupMessage in groupMessages)
            {
                var groupMessageInfo = groupMessage.GroupMessageInfo;
                var groupEmail = groupMessageInfo.groupEmail;
                var groupMessageId = groupMessageInfo.groupMessageId;

                // Starting from InternalServerError means a call that throws still falls through
                // to the default branch below, so it logs a generic error after the exception.
                HttpStatusCode responseStatusCode = HttpStatusCode.InternalServerError;
                try
                {
                    responseStatusCode = webServices.TagGroupMessage(groupEmail, groupMessageId, groupMessage.Tags);
                }
                catch (Exception ex)
                {
                    log.Error("TagGroupMessages", ex);
                }

                
                // For example, a NotFound reply logs the "not found" line with the group and
                // message id, Created logs nothing, and a status such as OK or BadRequest goes to
                // the default error line.
                switch (responseStatusCode)
                {
                    case HttpStatusCode.Forbidden:
                        log.ErrorFormat("TagGroupMessages not allowed: group:{0}, message:{1}", 
                            groupEmail, groupMessageId);
                        break;
                    case HttpStatusCode.NotFound:
                        log.ErrorFormat("TagGroupMessages not found: group:{0}, message:{1}",
                            groupEmail, groupMessageId);
                        break;
                    case HttpStatusCode.Created:
                        break;
                    default:
                        log.ErrorFormat("TagGroupMessages error: group:{0}, message:{1}",
                                        groupEmail, groupMessageId);
                        break;
                }
            }

            log.Info("TagGroupMessages - async_Tag finished");
        }
        
        /// <summary>
        /// The logger is named after the declaring type, found through reflection on the running
        /// method.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
