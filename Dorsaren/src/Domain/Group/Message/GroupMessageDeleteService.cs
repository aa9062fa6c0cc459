/*
 * Deletes group messages by URI on a BackgroundWorker thread and records the outcome only in the
 * log, so the caller receives no status. Each URI is sent to the web service in list order, and
 * every non-OK status is logged per message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using log4net;

namespace Dorsaren.Domain.Group.Message
{
    public class GroupMessageDeleteService
    {
        private IWebServiceProxy webServices;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IWebServiceProxy WebServices
        {
            get { return webServices; }
            set { webServices = value; }
        }

        /// <summary>
        /// calls asynchronously
        /// </summary>
        public void DeleteGroupMessages(List<String> messageUris)
        {
            System.ComponentModel.BackgroundWorker bgw = new System.ComponentModel.BackgroundWorker();

            // Handlers are attached before RunWorkerAsync, so the completion handler sees any
            // error raised by the work.
            bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(async_Delete);
            bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(async_DeleteCompleted);

            bgw.RunWorkerAsync(messageUris);
        }

        private void async_Delete(object sender, System.ComponentModel.DoWorkEventArgs e)
        {            
            // Relies on the argument being the list passed to RunWorkerAsync; an argument of
            // another type makes messageUris null.
            List<string> messageUris = e.Argument as List<string>;
            HttpStatusCode statusCode;
            foreach (string messageUri in messageUris)
            {
                // An exception here stops the loop, leaving later URIs undeleted, and reaches the
                // completion handler as e.Error.
                statusCode = webServices.DeleteGroupMessage(messageUri);

                switch (statusCode)
                {
                    case HttpStatusCode.Forbidden:
                        log.ErrorFormat("DeleteGroupMessage not allowed: messageUri:{0}", messageUri);
                        break;
                    case HttpStatusCode.NotFound:
                        log.ErrorFormat("DeleteGroupMessage not found: messageUri:{0}", messageUri);
                        break;
                    // OK is the only status that is not logged.
                    case HttpStatusCode.OK:
                        break;
                    default:
                        log.ErrorFormat("DeleteGroupMessage error: messageUri:{0}", messageUri);
                        break;
                }
            }            
        }

        private static void async_DeleteCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            log.Info("GroupMessageDeleteService_async_DeleteCompleted");
            // BackgroundWorker catches exceptions thrown in DoWork and hands them over here, where
            // they are logged rather than rethrown.
            if (e.Error != null)
            {
                log.Error("DeleteGroupMessage", e.Error);
            }
        }
    }
}
