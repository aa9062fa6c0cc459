/*
 * Checks which ConnectionStatus and sign-in state WebServiceProxy leaves on a ServerConnection
 * after the server refuses a call. The theory points a connection at a private StatusListener on a
 * free local port. The facts use the class's ServerProcess fixture, building every connection with
 * SyncConflictTests.Connection, which starts it signed in. Each call goes through a proxy over
 * that connection, and the assertions then read the connection object itself, so what they see is
 * what the most recent call left there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Search;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// The server's error answers as WebServiceProxy reads them into the connection status (which the sync status
    /// button and sign-in show): from the server stand-in where it gives the code, else from a listener in the test
    /// that answers every request with one status, with or without the X-Dorsaren-Server header. Also alerts deleted
    /// in one batch as the server reads it, and a repeated alert name (409).
    /// </summary>
    [Collection("Addin")]
    public class ServerErrorTests : IClassFixture<ServerProcess>
    {
        /// <summary>
        /// One instance per class through IClassFixture, so the subscriptions and groups created by
        /// one fact are still on the server in the next.
        /// </summary>
        private readonly ServerProcess server;

        public ServerErrorTests(ServerProcess server)
        {
            this.server = server;
        }

        /// <summary>
        /// Columns are the answer's status, whether it carries the X-Dorsaren-Server header, the
        /// expected ConnectionStatus, and whether SignInStatus ends as Failed. With the header, 404
        /// gives NotFound and keeps the sign-in; without it, the same 404 gives ServerError and
        /// fails the sign-in, and 500 splits the same way. Status 0 starts no listener, so a
        /// refused connection is also read as ServerError with a failed sign-in, while 401 always
        /// fails it.
        /// </summary>
        [Theory]
        [InlineData(401, true, ServerConnection.ConnectionStatus.UserAuthorizationFailed, true)]
        [InlineData(403, true, ServerConnection.ConnectionStatus.Forbidden, false)]
        [InlineData(404, true, ServerConnection.ConnectionStatus.NotFound, false)]
        [InlineData(404, false, ServerConnection.ConnectionStatus.ServerError, true)]
        [InlineData(500, true, ServerConnection.ConnectionStatus.DorsarenServerError, false)]
        [InlineData(500, false, ServerConnection.ConnectionStatus.ServerError, true)]
        [InlineData(0, false, ServerConnection.ConnectionStatus.ServerError, true)]
        public void ErrorAnswerSetsTheConnectionStatus(int status, bool fromDorsaren, ServerConnection.ConnectionStatus expected, bool signInFailed)
        {
            using (StatusListener listener = new StatusListener(status, fromDorsaren))
            {
                // Connection sets SignInStatus to SignedIn, so a Failed value afterwards can only
                // come from this call.
                ServerConnection connection = SyncConflictTests.Connection(listener.Root, "alice@example.com");
                // LoadUserGroups throws for every row, so only the state left on the connection
                // tells the cases apart.
                Assert.Throws<WebException>(() => new WebServiceProxy(connection).LoadUserGroups());
                Assert.Equal(expected, connection.Status);
                Assert.Equal(signInFailed, connection.SignInStatus == ServerConnection.SignedInFlag.Failed);
            }
        }

        [Fact]
        public void CallsTellTheServersOwnAnswersApart()
        {
            ServerConnection aliceConnection = SyncConflictTests.Connection(server.Root, "alice@example.com", "first");
            WebServiceProxy alice = new WebServiceProxy(aliceConnection);
            Assert.True(alice.VerifyConnection());
            // Same user, wrong password: verification returns false instead of throwing and marks
            // the connection UserAuthorizationFailed.
            ServerConnection intruder = SyncConflictTests.Connection(server.Root, "alice@example.com", "wrong");
            Assert.False(new WebServiceProxy(intruder).VerifyConnection());
            Assert.Equal(ServerConnection.ConnectionStatus.UserAuthorizationFailed, intruder.Status);

            ServerConnection dan = SyncConflictTests.Connection(server.Root, "zz-dan@example.com");
            // Unlike LoadUserGroups, TagGroupMessage returns the 403 as its result for a user the
            // server does not let tag this group's mail.
            Assert.Equal(HttpStatusCode.Forbidden, new WebServiceProxy(dan).TagGroupMessage("team@groups.example", "0001", "x"));
            Assert.Equal(ServerConnection.ConnectionStatus.Forbidden, dan.Status);
            using (StatusListener forbidden = new StatusListener(403, true))
            {
                ServerConnection status = SyncConflictTests.Connection(forbidden.Root, "alice@example.com");
                // A 403 carrying the header makes GetStatusFromServer return an empty string
                // instead of throwing.
                Assert.Equal(string.Empty, new WebServiceProxy(status).GetStatusFromServer("bob@example.com", new[] { "team@groups.example" }));
                Assert.Equal(ServerConnection.ConnectionStatus.Forbidden, status.Status);
            }

            // An unknown message id on a known group gives 404, and the shared connection now
            // reads NotFound.
            Assert.Equal(HttpStatusCode.NotFound, alice.TagGroupMessage("team@groups.example", "zz-missing", "x"));
            Assert.Equal(ServerConnection.ConnectionStatus.NotFound, aliceConnection.Status);
            // An unknown group's tags load as null, again with NotFound.
            Assert.Null(alice.LoadGroupTags("zz-none@groups.example", Inf.EntityTag.Empty));
            Assert.Equal(ServerConnection.ConnectionStatus.NotFound, aliceConnection.Status);

            Group projects = new Group(new MailLink("projects@groups.example")) { Name = "Projects" };
            // Creating (true) a group whose address already exists gives 412, which, unlike 403
            // and 404, gets no status of its own and is recorded as ServerError.
            Assert.Equal(HttpStatusCode.PreconditionFailed, alice.CreateOrUpdateGroup(projects, true));
            Assert.Equal(ServerConnection.ConnectionStatus.ServerError, aliceConnection.Status);
            projects.Name = "Team";
            // An update (false) to a name already in use gives 409, yet the status returns to
            // Success: a conflict counts as a good exchange with the server.
            Assert.Equal(HttpStatusCode.Conflict, alice.CreateOrUpdateGroup(projects, false));
            Assert.Equal(ServerConnection.ConnectionStatus.Success, aliceConnection.Status);
        }

        [Fact]
        public void AlertsAreDeletedInOneBatchAndARepeatedNameIsReported()
        {
            // A user of its own, so the alert names here meet no others on the shared server.
            ServerConnection connection = SyncConflictTests.Connection(server.Root, "zz-alerts@example.com");
            WebServiceProxy proxy = new WebServiceProxy(connection);
            // One name holds an ampersand, so creating and the batch delete must both carry it
            // intact.
            foreach (string name in new[] { "Zz one", "Zz two & more", "Zz three" })
            {
                Assert.Equal(HttpStatusCode.Created, proxy.CreateSubscription(new Subscription(name) { Query = "budget" }));
            }
            // Reusing a name is answered 409 without touching the connection status.
            Assert.Equal(HttpStatusCode.Conflict, proxy.CreateSubscription(new Subscription("Zz three")));
            Assert.Equal(ServerConnection.ConnectionStatus.Success, connection.Status);

            // Both alerts go in one call that gets one 200 back; the listing afterwards proves
            // each was removed.
            Assert.Equal(HttpStatusCode.OK, proxy.DeleteSubscriptions(new List<Subscription> { new Subscription("Zz one"), new Subscription("Zz two & more") }));
            Assert.Equal(new[] { "Zz three" }, proxy.LoadSubscriptions().subscriptions.SubscriptionsList.Select(a => a.Name));
        }

        /// <summary>Answers every request with one status (0: accepts nothing, the port is closed).</summary>
        private sealed class StatusListener : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly Thread thread;
            /// <summary>
            /// Set when the object is built, so even status 0 has an address, one that nothing
            /// listens on.
            /// </summary>
            public readonly string Root = "http://127.0.0.1:" + AddinHost.FreePort() + "/";

            public StatusListener(int status, bool fromDorsaren)
            {
                // With status 0 the listener is never started and thread stays null, which is what
                // Dispose checks.
                if (status == 0)
                {
                    return;
                }
                listener.Prefixes.Add(Root);
                listener.Start();
                thread = new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            // Blocks until a request arrives; closing the listener makes it throw,
                            // and that is the loop's only way out.
                            HttpListenerContext context = listener.GetContext();
                            context.Response.StatusCode = status;
                            if (fromDorsaren)
                            {
                                context.Response.AddHeader("X-Dorsaren-Server", "test");
                            }
                            // Sends the status with an empty body.
                            context.Response.Close();
                        }
                    }
                    catch (Exception)
                    {
                        // The listener was stopped.
                    }
                }) { IsBackground = true };
                // A background thread, so a loop that is never stopped cannot hold the test
                // process open.
                thread.Start();
            }

            public void Dispose()
            {
                if (thread != null)
                {
                    // Closing first unblocks GetContext, then the thread gets up to 5000 ms to
                    // end.
                    listener.Close();
                    thread.Join(5000);
                }
            }
        }
    }
}
