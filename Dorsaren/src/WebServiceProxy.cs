/*
 * Wraps the Dorsaren REST endpoints in synchronous HttpWebRequest calls for user configuration,
 * group tags, membership and invites, subscriptions, message search, status text, license
 * activation and account checks. Each public method builds its address with FormatRequestUri or
 * FormatLicenseRequestUri, attaches shared credentials through AuthenticateRequest where it needs
 * them, sends the request, and turns the response into a domain object, a string or an HTTP status
 * code. Most methods write their outcome into the Status of the ServerConnection given to the
 * constructor, using HandleStandardResponseErrors, HandleProtocolError and HandleNotFoundResponse
 * to classify failures. Some expected codes are returned; other failures are recorded and
 * rethrown.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using log4net;
using System.Net.Cache;
using Dorsaren.Domain;
using Dorsaren.Domain.User;
using Dorsaren.Domain.Activation;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Config;
using Dorsaren.Inf.Xml.Serialization;
using Dorsaren.Services;

using Dorsaren.Domain.License;
using Dorsaren.Inf;
using Dorsaren.Domain.Search;
using Dorsaren.Domain.Invite;


namespace Dorsaren
{
    /// <summary>
    /// Holds no instance state besides the ServerConnection; server address, user id, sign-in flag,
    /// credentials and connection status are all read from or written to that object, so several
    /// proxies built over one connection share one status.
    /// </summary>
    public class WebServiceProxy : IWebServiceProxy
    {
        /// <summary>
        /// Logger named after this class; most methods log their entry and the full request URI at
        /// Info level, which puts escaped user and group addresses into the log.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // these vars are kind of unsightly but good for DRY
        private static readonly string uriTemplate1 = @"{0}/dorsaren.aspx/{1}/{2}/{3}";
        private static readonly string uriTemplate2 = @"{0}/dorsaren.aspx/{1}/{2}/{3}/{4}";
        /// <summary>
        /// Seven arguments fill {1} to {7}; TagGroupMessage passes groups, email, messages, id,
        /// tags, replace and the tag string, giving
        /// .../groups/{email}/messages/{id}/tags?replace={tags}, where the query name and value are
        /// escaped like the path segments.
        /// </summary>
        private static readonly string uriTemplate3With1QueryParam = @"{0}/dorsaren.aspx/{1}/{2}/{3}/{4}/{5}?{6}={7}";
        /// <summary>
        /// Takes two arguments after the root: groups and a group address give
        /// {root}/dorsaren.aspx/groups/{address}, the path for the group resource itself.
        /// </summary>
        private static readonly string uriTemplate4With2Params = @"{0}/dorsaren.aspx/{1}/{2}";
        /// <summary>
        /// Addresses a file or page directly under the server root, outside dorsaren.aspx;
        /// CheckForUpdate and VerifyConnection use it.
        /// </summary>
        private static readonly string uriTemplate5 = @"{0}/{1}";
        /// <summary>
        /// The search terms are query values: q takes the escaped query text and tags, optionalTags
        /// and excludeTags each take a comma-joined list from JoinTags, so a null or empty list
        /// leaves its value empty, as in tags=&amp;.
        /// </summary>
        private static readonly string searchTemplate = @"{0}/dorsaren.aspx/{1}/{2}/{3}?q={4}&tags={5}&optionalTags={6}&excludeTags={7}";
        // unauthenticated
        private static readonly string uriTemplateUnauth1 = @"{0}/dorsaren2.aspx/{1}/{2}";

        /// <summary>
        /// Source of the address, user id, sign-in flag, credentials and account flag, and the sink
        /// for every status this class records; being readonly, it stays the same object for the
        /// proxy's lifetime.
        /// </summary>
        private readonly ServerConnection serverConnection;

        /// <summary>
        /// Stores the connection without checking it; a null connection surfaces later as a
        /// NullReferenceException at the first property read.
        /// </summary>
        public WebServiceProxy(ServerConnection serverConnection)
        {
            this.serverConnection = serverConnection;
        }

        /// <summary>
        /// Root address read by FormatRequestUri; DeleteGroupMember, CreateOrUpdateGroup,
        /// DeleteGroupInvite and DeleteGroup test it for null as their only guard instead of
        /// SignedIn.
        /// </summary>
        private Uri ServerAddr
        {
            get { return serverConnection.ServerAddr; }
        }

        /// <summary>
        /// Current user id, placed after users in the config, groups, status and subscription
        /// paths.
        /// </summary>
        private string Uid
        {
            get { return serverConnection.Uid; }
        }

        /// <summary>
        /// Gate checked by most public methods before a request is built; when false they return
        /// null, an empty string, EntityTag.Empty, a default args object or a sentinel status code
        /// instead of sending anything.
        /// </summary>
        public bool SignedIn
        {
            get { return serverConnection.SignedIn; }
        }

        /// <summary>
        /// Set when handling Web response. The value may be a transient status
        /// no longer applicable on next requests, so need to make sure it is
        /// reset when handling web responses.
        /// 
        /// In some cases, a API failure may have no code that calls this setter.
        /// It defaults to the value in this case.
        /// </summary>
        private ServerConnection.ConnectionStatus LastConnectionStatus
        {
            // Reads and writes straight through to the connection, so a value set here is visible
            // to every holder of the same ServerConnection and stays until a later call overwrites
            // it.
            get { return serverConnection.Status; }
            set { serverConnection.Status = value; }
        }

        #region Config Interface
        /// <summary>
        /// Fetches the user's configuration with a conditional GET. A non-empty entityTag is sent
        /// as If-None-Match, so an unchanged resource answers 304, which HttpWebRequest raises as a
        /// WebException and the handler turns into an empty Configuration carrying the caller's
        /// tag. A 200 yields the parsed Configuration stamped with the response ETag. A 404 from
        /// this server returns null; other HTTP errors are mapped and rethrown. entityTag must not
        /// be null, since IsEmpty is read on it.
        /// </summary>
        public Configuration LoadTagsFromServer(EntityTag entityTag)
        {
            log.Info("LoadTagsFromServer entered");

            if (!SignedIn)
            {
                log.Info("LoadTagsFromServer - Not logged in");
                return null;
            }

            var uri = FormatRequestUri(uriTemplate1, "users", Uid, "config");
            log.Info("Call: " + uri);

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "GET";

                // An empty tag means no version is held yet, so the GET goes out unconditional and
                // must return the full body.
                if (!entityTag.IsEmpty)
                {
                    req.Headers.Add(HttpRequestHeader.IfNoneMatch, entityTag.HttpFormat());
                }

                // GetResponse returns normally only for responses the framework does not treat as
                // errors; 4xx and 5xx answers, and the 304 above, arrive in the WebException
                // handler instead.
                using (var resp = (HttpWebResponse) req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        // The ETag is read from the headers before the body is consumed and
                        // replaces whatever the deserialized object held, so the returned tag is
                        // this response's, or EntityTag.Empty when the header is absent.
                        EntityTag httpEntityTag = GetEntityTag(resp);
                        var result = LoadConfigFromResponse(resp);
                        result.ETag = httpEntityTag;
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                        return result;
                    }

                    // Reached for a non-exception response other than 200, such as 204; the method
                    // then leaves the try and returns null with ServerError recorded.
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                // The response is null for transport failures such as DNS errors or timeouts;
                // using accepts null and disposes nothing, while a real response is disposed
                // before the rethrow leaves the block.
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        switch (response.StatusCode)
                        {
                            case HttpStatusCode.NotModified:
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                                // A new Configuration holding only the caller's tag signals that
                                // the server copy is unchanged; no configuration data comes with
                                // it.
                                return new Configuration() { ETag = entityTag };
                            case HttpStatusCode.NotFound:
                                // Passing true keeps the previous status when this server sent the
                                // 404 and records ServerError when something else did; either way
                                // the caller gets null.
                                LastConnectionStatus = HandleNotFoundResponse(response, true);
                                return null;
                            default:
                                HandleStandardResponseErrors(we, response);
                                // A bare throw rethrows the original WebException with its stack;
                                // the status just recorded survives, because the following catch
                                // clause does not handle exceptions raised inside this one.
                                throw;
                        }
                    }

                    // No HTTP response, so the failure is recorded as ServerError whatever the
                    // WebException status; HandleStandardResponseErrors would instead record
                    // ServerNotFound for a DNS failure.
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                // Covers everything else thrown inside the try, such as an XML deserialization
                // error or a null entityTag, so a half-read response is recorded as ServerError
                // before being rethrown.
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return null;
        }

        /// <summary>
        /// Turns the ETag response header into an EntityTag; a missing or empty header gives
        /// EntityTag.Empty instead of handing an empty string to HttpParse.
        /// </summary>
        private static EntityTag GetEntityTag(WebResponse resp)
        {
            string et = resp.Headers[HttpResponseHeader.ETag];
            if (string.IsNullOrEmpty(et))
                return EntityTag.Empty;
            return EntityTag.HttpParse(et);
        }

        /// <summary>
        /// Deserializes the whole body as a Configuration; the as-cast yields null rather than
        /// throwing on a type mismatch, and disposing the reader also closes the response stream.
        /// </summary>
        private static Configuration LoadConfigFromResponse(WebResponse resp)
        {
            Configuration configurationObj;

            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                var ser = new XmlSerializer(typeof(Configuration));
                configurationObj = ser.Deserialize(sr) as Configuration;
            }

            return configurationObj;
        }

        /// <summary>
        /// Fetches the signed-in user's group list. Unlike the config and tag loads it has no
        /// special 404 case: every WebException goes through HandleStandardResponseErrors and is
        /// rethrown, so a missing resource surfaces as an exception. A non-200 success returns null
        /// with ServerError recorded.
        /// </summary>
        public UserGroups LoadUserGroups()
        {
            log.Info("LoadUserGroups entered");

            if (!SignedIn)
            {
                log.Info("LoadUserGroups - Not logged in");
                return null;
            }

            var uri = FormatRequestUri(uriTemplate1, "users", Uid, "groups");
            log.Info("Call: " + uri);

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "GET";
                req.ContentType = "application/xml; ";

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        var result = LoadUserGroupsFromResponse(resp);
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                        return result;
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                // response may be null here; HandleStandardResponseErrors then decides from the
                // WebException status alone, so NameResolutionFailure records ServerNotFound and a
                // timeout records ServerError.
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    HandleStandardResponseErrors(we, response);
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return null;
        }

        /// <summary>
        /// Parses the body with UserGroupsXmlSerializer and, when that yields a list while the
        /// connection's UserAccountVerified reads false, calls
        /// TeamFeedAccountController.RegisterAccountCreated. The call happens on each such load for
        /// as long as that flag stays false; a null result skips it, and a parse error throws
        /// before reaching it.
        /// </summary>
        private UserGroups LoadUserGroupsFromResponse(WebResponse resp)
        {
            UserGroups result;

            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                var ser = new UserGroupsXmlSerializer();
                result = ser.ReadXml(sr);
            }

            if (result != null)
            {
                if (!serverConnection.UserAccountVerified)
                {
                    TeamFeedAccountController.RegisterAccountCreated();
                }
            }

            return result;
        }

        /// <summary>
        /// Asks for the newest message tagged #status from the given sender across the given groups
        /// and returns the raw UTF-8 body unparsed. Groups are joined with semicolons into one path
        /// segment, and null groups give an empty segment. Not signed in, 403 and 404 all return an
        /// empty string, so the return value alone cannot tell them apart; other errors are mapped
        /// and rethrown.
        /// </summary>
        public string GetStatusFromServer(string userEmailAddress, string[] groups)
        {
            if (!SignedIn)
                return string.Empty;

            string group = groups != null ? string.Join(";", groups) : string.Empty;

            // Only the placeholders are escaped, not the literal query around them. Escaping
            // matters for {2}: "#status" becomes %23status, so the # is sent as data instead of
            // starting a URI fragment; groups a and b become a;b and then a%3Bb.
            var uri = FormatRequestUri(@"{0}/dorsaren.aspx/Groups/{1}/Messages?q=tag:""{2}"" sender:""{3}""&orderBy=sortDate&count=1", 
                group, "#status", userEmailAddress);
            log.Info("Call: " + uri);
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                // KeepAlive false asks for the connection to be closed after this response rather
                // than returned to the pool.
                req.KeepAlive = false;
                req.Method = "GET";
                req.ContentType = "application/xml; ";

                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                        // Success is recorded before the body is read; if reading fails, one of
                        // the catch clauses overwrites it with an error status.
                        using (StreamReader reader = new StreamReader(resp.GetResponseStream(), System.Text.Encoding.UTF8))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        HttpStatusCode code = response.StatusCode;

                        switch (code)
                        {
                            // The standard handler records Forbidden for this 403, but the method
                            // still returns empty text instead of throwing.
                            case HttpStatusCode.Forbidden:
                                HandleStandardResponseErrors(we, response);
                                return string.Empty;

                            case HttpStatusCode.NotFound:
                                LastConnectionStatus = HandleNotFoundResponse(response, true);
                                return string.Empty;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }

                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return string.Empty;
        }

        /// <summary>
        /// Posts a status message for one group, with the message in the query string and no body.
        /// Only 201 counts as success; any other non-error code is returned as-is with ServerError
        /// recorded. Not signed in returns 401 without sending anything. HTTP errors are mapped and
        /// rethrown, so the initial InternalServerError is returned only if GetResponse yields
        /// null.
        /// </summary>
        public HttpStatusCode SaveStatusToServer(string message, string groupAddress)
        {
            log.Info("SaveStatusToServer entered");

            if (!SignedIn)
            {
                log.Info("SaveTagsToServer - Not logged in");
                return HttpStatusCode.Unauthorized;
            }

            var uri = this.FormatRequestUri(uriTemplate2, "users", Uid, "groups", groupAddress);
            // Appended after FormatRequestUri, so the message gets its own EscapeDataString, and a
            // null message is sent as an empty status; group g with message "a b" ends in
            // /groups/g/status?status=a%20b.
            uri += "/status?status=" + Uri.EscapeDataString(message ?? string.Empty);
            log.Info("Call: " + uri);

            var returnCode = HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "POST";
                req.ContentType = "application/xml; ";
                // Nothing is written to the request stream, so the POST declares an explicit
                // zero-length body.
                req.ContentLength = 0;

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.Created)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        HandleStandardResponseErrors(we, response);
                    }
                    else
                    {
                        LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    }
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }
            return returnCode;
        }

        /// <summary>
        /// Uploads the user's configuration with optimistic concurrency. A null tag sends an
        /// unconditional PUT, an empty tag sends If-None-Match so the PUT may only create, and any
        /// other tag sends If-Match so it only replaces that version. 201 returns the new ETag and
        /// 412 returns EntityTag.Empty with Success recorded. Not signed in and any non-201 success
        /// also return EntityTag.Empty, so LastConnectionStatus is needed to tell these cases
        /// apart.
        /// </summary>
        public EntityTag SaveTagsToServer(EntityTag entityTag, Configuration configuration)
        {
            log.Info("SaveTagsToServer entered");

            if (!SignedIn)
            {
                log.Info("SaveTagsToServer - Not logged in");
                return EntityTag.Empty;
            }

            var uri = FormatRequestUri(uriTemplate1, "users", Uid, "config");
            log.Info("Call: " + uri);

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "PUT";
                req.ContentType = "application/xml; ";

                if (entityTag != null)
                {
                    if(entityTag.IsEmpty)
                    { // CRUD semantics - integration - create
                      // HTTP promise: If no existing resource is mapped to the
                      // request URI, and the condition evaluates to false, then servers
                      // MUST respond with 404 (Not Found) or 412 (Precondition Failed).
                        req.Headers.Add(HttpRequestHeader.IfNoneMatch, EntityTag.All.HttpFormat());
                    }
                    else
                        req.Headers.Add(HttpRequestHeader.IfMatch, entityTag.HttpFormat());
                }

                // The body is serialized and the writer disposed, closing the request stream,
                // before GetResponse is called; the request is not complete until that stream is
                // closed.
                using (StreamWriter sr = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(Configuration));
                    ser.Serialize(sr, configuration);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        var returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.Created)
                        {
                            // Passing this tag back into the next call makes that save conditional
                            // on the version just written.
                            EntityTag httpEntityTag = GetEntityTag(resp);
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            // signals resolve, rather than just nothing
                            return httpEntityTag;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        HttpStatusCode code = response.StatusCode;
                        if (code == HttpStatusCode.PreconditionFailed)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            // signals rebase, implies conflict
                            return EntityTag.Empty;
                        }
                        else
                        {
                            // Every other HTTP error, including a 404 answering the create-only
                            // case, goes to the standard handler and is rethrown.
                            HandleStandardResponseErrors(we, response);
                        }
                    }
                    else
                    {
                        // No response at all: recorded as ServerError, then the WebException is
                        // rethrown.
                        LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    }
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            // Reached only when a response arrived that was neither 201 nor an error.
            return EntityTag.Empty;
        }

        #endregion

        #region Group Management Interface

        /// <summary>
        /// Writes a group's tag set to groups/{groupEmail}/tags under the same conditional-PUT
        /// rules as SaveTagsToServer: a null tag is unconditional, an empty tag create-only, any
        /// other tag sent as If-Match. It returns the server's new ETag on 201 and EntityTag.Empty
        /// with Success on 412, and rethrows other HTTP errors after mapping them.
        /// </summary>
        public EntityTag SaveGroupTags(string groupEmail, EntityTag entityTag, Domain.Tags tags)
        {
            log.Info("SaveGroupTags entered");

            if (!SignedIn)
            {
                log.Info("SaveGroupTags - Not logged in");
                return EntityTag.Empty;
            }

            // The group email becomes one escaped path segment, so its @ is percent-encoded on the
            // wire.
            var uri = FormatRequestUri(uriTemplate1, "groups", groupEmail, "tags");
            log.Info("Call: " + uri);

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "PUT";
                req.ContentType = "application/xml; ";

                if (entityTag != null)
                {
                    if (entityTag.IsEmpty)
                    {
                        // CRUD semantics - integration - create
                        // HTTP promise: If no existing resource is mapped to the
                        // request URI, and the condition evaluates to false, then servers
                        // MUST respond with 404 (Not Found) or 412 (Precondition Failed).
                        req.Headers.Add(HttpRequestHeader.IfNoneMatch, EntityTag.All.HttpFormat());
                    }
                    else
                        req.Headers.Add(HttpRequestHeader.IfMatch, entityTag.HttpFormat());
                }

                using (StreamWriter sr = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(Domain.Tags));
                    ser.Serialize(sr, tags);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        var returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.Created)
                        {
                            EntityTag httpEntityTag = GetEntityTag(resp);
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            // signals resolve, rather than just nothing
                            return httpEntityTag;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        HttpStatusCode code = response.StatusCode;
                        if (code == HttpStatusCode.PreconditionFailed)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            // signals rebase, implies conflict
                            return EntityTag.Empty;
                        }
                        else
                        {
                            HandleStandardResponseErrors(we, response);
                        }
                    }
                    else
                    {
                        LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    }
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return EntityTag.Empty;
        }

        /// <summary>
        /// Reads a group's tags with a conditional GET mirroring LoadTagsFromServer. A 200 returns
        /// CachedTags pairing the response ETag with the parsed tags; a 304 returns CachedTags
        /// holding only the caller's tag; a 404 from this server returns null and keeps the
        /// previous status. entityTag must be non-null.
        /// </summary>
        public CachedTags LoadGroupTags(string groupEmail, EntityTag entityTag)
        {
            log.Info("LoadGroupTags entered");

            if (!SignedIn)
            {
                log.Info("LoadGroupTags - Not logged in");
                return null;
            }

            var uri = FormatRequestUri(uriTemplate1, "groups", groupEmail, "tags");
            log.Info("Call: " + uri);

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "GET";

                if (!entityTag.IsEmpty)
                {
                    req.Headers.Add(HttpRequestHeader.IfNoneMatch, entityTag.HttpFormat());
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        EntityTag httpEntityTag = GetEntityTag(resp);
                        var tags = LoadGroupTagsFromResponse(resp);
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                        return new CachedTags(httpEntityTag, tags);
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        switch (response.StatusCode)
                        {
                            case HttpStatusCode.NotModified:
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                                // Built from the tag alone, so the result carries no tag set of
                                // its own; it only confirms that the caller's version is current.
                                return new CachedTags(entityTag);
                            case HttpStatusCode.NotFound:
                                LastConnectionStatus = HandleNotFoundResponse(response, true);
                                return null;
                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }

                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return null;
        }

        /// <summary>
        /// Deserializes the body into Domain.Tags; XmlSerializer throws InvalidOperationException
        /// on a document it cannot map, which the caller's general catch records as ServerError.
        /// </summary>
        private static Domain.Tags LoadGroupTagsFromResponse(WebResponse resp)
        {
            Domain.Tags tags;
            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                var ser = new XmlSerializer(typeof(Domain.Tags));
                tags = ser.Deserialize(sr) as Domain.Tags;
            }

            return tags;
        }
        #endregion

        #region Search Interface

        /// <summary>
        /// Formats the request URI using the configured server address.
        /// </summary>
        private string FormatRequestUri(string requestUriTemplate, params string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // The array is rewritten in place; every caller here passes separate strings, so
                // the compiler builds a new array per call and no caller data is altered.
                args[i] = Uri.EscapeDataString(args[i]);
            }

            string rootPath = ServerAddr.AbsoluteUri;
            if(rootPath.EndsWith("/"))
                rootPath = rootPath.Substring(0, rootPath.Length - 1);

            // Shifting the arguments by one slot makes {1} the caller's first argument.
            string[] nargs = new string[args.Length + 1];
            nargs[0] = rootPath;
            args.CopyTo(nargs, 1);
            return string.Format(requestUriTemplate, nargs);
        }

        /// <summary>
        /// Formats the request URI using the configured license server address.
        /// </summary>
        private string FormatLicenseRequestUri(string requestUriTemplate, params string[] args)
        {
            // Same escaping and slash trimming as FormatRequestUri, but the root is the
            // LicenseServerAddress string from the ApplicationConfiguration instance, used as
            // written rather than normalized through Uri. A root ending in two slashes keeps one,
            // and a null address throws NullReferenceException at EndsWith.
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = Uri.EscapeDataString(args[i]);
            }

            ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
            string rootPath = appConfig.LicenseServerAddress;
            if(rootPath.EndsWith("/"))
                rootPath = rootPath.Substring(0, rootPath.Length - 1);

            string[] nargs = new string[args.Length + 1];
            nargs[0] = rootPath;
            args.CopyTo(nargs, 1);
            return string.Format(requestUriTemplate, nargs);
        }

        /// <summary>
        /// Search within a group for any matching tags and keywords as well as
        /// filtered search.
        /// </summary>
        /// <param name="groupNames"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public SearchResults SearchGroupMessages(List<string> groupNames, GroupSearchCriteria criteria)
        {
            // Searches messages across several groups at once and returns the parsed
            // SearchResults. groupNames must not be null, and a null Query makes FormatRequestUri
            // throw before any request. Groups a and b, query x, tags t1 and t2, with no optional
            // or excluded tags, give
            // .../groups/a%3Bb/messages?q=x&tags=t1%2Ct2&optionalTags=&excludeTags=. Every HTTP
            // error is mapped and rethrown; a non-200 success returns null.
            log.Info("SearchGroupMessages entered");

            if (!SignedIn)
            {
                log.Info("SearchGroupMessages - Not logged in");
                return null;
            }

            // A single group yields just its name, and an empty list yields an empty path segment.
            string groups = string.Join(";", groupNames.ToArray());

            var uri = FormatRequestUri(searchTemplate, "groups",  groups, "messages", criteria.Query,
                        JoinTags(criteria.Tags), JoinTags(criteria.OptionalTags), JoinTags(criteria.ExcludeTags));
            log.Info("Call: " + uri);

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "GET";
                req.ContentType = "application/xml; ";

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        var results = LoadSearchFromResponse(resp);
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                        return results;
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    HandleStandardResponseErrors(we, response);
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return null;
        }

        /// <summary>
        /// Joins a tag list with commas for a query value; null and an empty list both give an
        /// empty string, and FormatRequestUri later escapes each comma.
        /// </summary>
        private static string JoinTags(List<string> tags)
        {
            if (tags == null)
                return "";
            return string.Join(",", tags.ToArray());
        }

        /// <summary>
        /// Maps a WebException onto the shared status by its transport status first: a DNS failure
        /// records ServerNotFound, a protocol error (an HTTP error response) goes to
        /// HandleProtocolError, and anything else, such as a timeout or refused connection, records
        /// ServerError. It only records; each caller decides whether to return or rethrow.
        /// </summary>
        private void HandleStandardResponseErrors(WebException we, HttpWebResponse response)
        {
            switch (we.Status)
            {
                case WebExceptionStatus.NameResolutionFailure:
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerNotFound;
                    break;
                case WebExceptionStatus.ProtocolError:
                    HandleProtocolError(response);
                    break;
                default:
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    break;
            }
        }

        /// <summary>
        /// Classifies an HTTP error response: 401 records UserAuthorizationFailed, 403 Forbidden,
        /// 407 ProxyAuthenticationRequired, and 404 goes to HandleNotFoundResponse with ignore
        /// false, so a 404 from this server records NotFound. A null response falls back to
        /// ServerError.
        /// </summary>
        private void HandleProtocolError(HttpWebResponse response)
        {
            if (response != null)
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.Unauthorized:
                        LastConnectionStatus = ServerConnection.ConnectionStatus.UserAuthorizationFailed;
                        break;
                    case HttpStatusCode.Forbidden:
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Forbidden;
                        break;
                    case HttpStatusCode.NotFound:
                        LastConnectionStatus = HandleNotFoundResponse(response, false);
                        break;
                    case HttpStatusCode.ProxyAuthenticationRequired:
                        LastConnectionStatus = ServerConnection.ConnectionStatus.ProxyAuthenticationRequired;
                        break;
                    default:
                        {
                            // Any other HTTP error is attributed to this server only when it sent
                            // the X-Dorsaren-Server header. This distinguishes the server's own
                            // failures from those of intermediaries.
                            if (String.IsNullOrEmpty(response.GetResponseHeader("X-Dorsaren-Server")))
                            {
                                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                            }
                            else
                            {
                                LastConnectionStatus = ServerConnection.ConnectionStatus.DorsarenServerError;
                            }
                        }
                        break;
                }
            }
            else
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
            }
        }

        /// <summary>
        /// A 404 only counts as an application-level "not found" when the response carries the
        /// X-Dorsaren-Server header. Without it, the 404 came from something other than this
        /// server, such as a proxy or a wrong host, and is reported as ServerError.
        /// </summary>
        private ServerConnection.ConnectionStatus HandleNotFoundResponse(HttpWebResponse response, bool ignore)
        {
            // Returns a status for the caller to assign rather than setting it. With ignore true
            // and the header present it returns the current status, so the assignment leaves it
            // unchanged: if the last call recorded Forbidden, Forbidden stays. With ignore false
            // and the header present it returns NotFound.
            if (String.IsNullOrEmpty(response.GetResponseHeader("X-Dorsaren-Server")))
            {
                return ServerConnection.ConnectionStatus.ServerError;
            }

            //  Successfully found, but no messages, ignore
            if (ignore)
            {
                return LastConnectionStatus;
            }

            //  Cant find group
            return ServerConnection.ConnectionStatus.NotFound;
        }

        /// <summary>
        /// Deserializes SearchResults through an XmlTextReader over the response stream; disposing
        /// the StreamReader closes the stream under that reader, so the XmlTextReader is not used
        /// past the using block.
        /// </summary>
        private static SearchResults LoadSearchFromResponse(WebResponse response)
        {
            SearchResults results;
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                var ser = new XmlSerializer(typeof(SearchResults));
                XmlReader reader = new XmlTextReader(sr);
                results = (SearchResults)ser.Deserialize(reader);
            }
            return results;
        }

        /// <summary>
        /// Downloads one message as raw text from an address the caller already holds. href is used
        /// verbatim, so it must be an absolute, already-escaped URI, and it is not compared with
        /// the configured server. Not signed in, 403 and 404 give an empty string; other errors are
        /// mapped and rethrown.
        /// </summary>
        public string GetGroupMessage(string href)
        {
            log.Info("GetGroupMessage entered");

            if (!SignedIn)
            {
                return string.Empty;
            }

            var uri = href;
            log.Info("Call: " + uri); 
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "GET";
                req.ContentType = "application/xml; ";

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        string mailItem = LoadMailItemFromResponse(resp);
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                        return mailItem;
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        HttpStatusCode code = response.StatusCode;

                        switch (code)
                        {
                            case HttpStatusCode.Forbidden:
                                HandleStandardResponseErrors(we, response);
                                return string.Empty;

                            case HttpStatusCode.NotFound:
                                LastConnectionStatus = HandleNotFoundResponse(response, true);
                                return string.Empty;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }

                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the whole body into a string with StreamReader's default UTF-8 plus
        /// byte-order-mark detection, whereas GetStatusFromServer names UTF-8 explicitly.
        /// </summary>
        private static string LoadMailItemFromResponse(WebResponse resp)
        {
            string messageBody;

            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                messageBody = sr.ReadToEnd();        
            }
            return messageBody;
        }


        /// <summary>
        /// Creates a named subscription by PUT to users/{uid}/subscriptions/{name} with the
        /// serialized Subscription as body. 201 is success, and 409 is also recorded as Success and
        /// returned. Not signed in returns 400 without sending. subscription and its Name must be
        /// non-null or building the URI throws; other HTTP errors are mapped and rethrown.
        /// </summary>
        public HttpStatusCode CreateSubscription(Subscription subscription)
        {
            log.Info("CreateSubscription entered");

            if (!SignedIn)
            {
                log.Info("CreateSubscription - Not logged in");
                return System.Net.HttpStatusCode.BadRequest;
            }

            var uri = FormatRequestUri(uriTemplate2, "users", Uid, 
                                "subscriptions", subscription.Name);
            log.Info("Call: " + uri);

            var returnCode = HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "PUT";
                req.ContentType = "application/xml; ";

                using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(Subscription));
                    ser.Serialize(sw, subscription);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.Created)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        // returnCode takes the error code before the check so the 409 branch can
                        // return it.
                        returnCode = response.StatusCode;
                        if (returnCode == HttpStatusCode.Conflict)
                        {   // item exists
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                        HandleStandardResponseErrors(we, response);
                    }
                    else
                    {
                        LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    }
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }
            return returnCode;
        }

        /// <summary>
        /// Reads the user's subscriptions and wraps them with the HTTP status in
        /// LoadSubscriptionArgs. Not signed in gives args holding 400; a non-200 success gives args
        /// holding that code and no subscriptions; every HTTP error, 404 included, is mapped and
        /// rethrown.
        /// </summary>
        public LoadSubscriptionArgs LoadSubscriptions()
        {
            log.Info("LoadGroupTags entered");

            if (!SignedIn)
            {
                log.Info("LoadGroupTags - Not logged in");
                return new LoadSubscriptionArgs(HttpStatusCode.BadRequest);
            }

            var uri = FormatRequestUri(uriTemplate1, "users", Uid, "subscriptions");
            log.Info("Call: " + uri);

            var returnCode = HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "GET";

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.OK)
                        {
                            var subscriptions = LoadSubscriptionsFromResponse(resp);
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return new LoadSubscriptionArgs(returnCode, subscriptions);
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    // A 404 is not special-cased here: HandleProtocolError records NotFound when
                    // this server sent it, and the exception is still rethrown.
                    HandleStandardResponseErrors(we, response);
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return new LoadSubscriptionArgs(returnCode);
        }

        private static Subscriptions LoadSubscriptionsFromResponse(HttpWebResponse response)
        {
            Subscriptions subscriptions;
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                var ser = new XmlSerializer(typeof(Subscriptions));
                subscriptions = ser.Deserialize(sr) as Subscriptions;
            }
            return subscriptions;
        }

        /// <summary>
        /// Deletes several subscriptions in one POST to the batch endpoint, whose body holds one
        /// delete operation per subscription. Only 200 counts as success; other non-error codes are
        /// returned with ServerError recorded. An empty list still sends an empty batch, and not
        /// signed in returns 400.
        /// </summary>
        public HttpStatusCode DeleteSubscriptions(List<Subscription> subscriptions)
        {
            log.Info("DeleteSubscriptions entered");

            if (!SignedIn)
            {
                return System.Net.HttpStatusCode.BadRequest;
            }

            var uri = FormatRequestUri(uriTemplate1, "users", Uid, "subscriptions/batch");
            log.Info("Call: " + uri);

            var returnCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "POST";
                req.ContentType = "application/xml; ";

                using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
                {
                    // The batch is built inside the writer's using block, after the request stream
                    // is open, so a null list throws here and the general catch records
                    // ServerError.
                    Batch batch = BatchDeletedSubscriptions(subscriptions);
                    var ser = new BatchXmlSerializer(typeof(Subscription), Subscription.XMLNS, Subscription.ElementName);
                    ser.Serialize(sw, batch);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.OK)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            } 
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        HandleStandardResponseErrors(we, response);
                    }
                    else
                    {
                        LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    }
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }
            return returnCode;
        }

        /// <summary>
        /// Adds one delete BatchOperation per subscription in enumeration order; duplicates in the
        /// input become duplicate operations.
        /// </summary>
        private static Batch BatchDeletedSubscriptions(IEnumerable<Subscription> subscriptions)
        {
            Batch batch = new Batch();
            foreach (var subscription in subscriptions)
            {
                BatchOperation operation = new BatchOperation(BatchOperationType.delete, subscription);
                batch.Operations.Add(operation);
            }

            return batch;
        }

        /// <summary>
        /// Replaces the tags on one group message with a PUT whose data is all in the URI, the tags
        /// string going whole into the replace query value. 201 is success. 403 and 404 are
        /// returned rather than thrown; other errors are mapped and rethrown.
        /// </summary>
        public HttpStatusCode TagGroupMessage(string groupEmail, string messageId, string tags)
        {
            log.Info("TagGroupMessage entered");

            if (!SignedIn)
            {
                return System.Net.HttpStatusCode.BadRequest;
            }

            var uri = FormatRequestUri(uriTemplate3With1QueryParam, "groups", groupEmail, "messages", 
                        messageId, "tags", "replace", tags);
            log.Info("Call: " + uri);

            var returnCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "PUT";
                // PUT with no body, so the length is declared as zero.
                req.ContentLength = 0;

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.Created)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        returnCode = response.StatusCode;
                        switch (returnCode)
                        {
                            case HttpStatusCode.Forbidden:
                                HandleStandardResponseErrors(we, response);
                                return returnCode;

                            case HttpStatusCode.NotFound:
                                // ignore false: a 404 from this server records NotFound, whereas
                                // DeleteGroupMessage keeps the old status for its 404.
                                LastConnectionStatus = HandleNotFoundResponse(response, false);
                                return returnCode;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }
            return returnCode;
        }

        /// <summary>
        /// Deletes a message at a caller-supplied absolute URI, used verbatim. Only 200 counts as
        /// success. 403 records Forbidden and is returned; other errors are mapped and rethrown.
        /// </summary>
        public HttpStatusCode DeleteGroupMessage(string messageUri)
        {
            log.Info("DeleteGroupMessage entered");

            if (!SignedIn)
            {
                return System.Net.HttpStatusCode.BadRequest;
            }

            log.Info("Call: " + messageUri);

            var returnCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(messageUri);
                AuthenticateRequest(req);
                req.Method = "DELETE";
                req.ContentLength = 0;

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.OK) 
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        returnCode = response.StatusCode;
                        switch (returnCode)
                        {
                            case HttpStatusCode.Forbidden:
                                HandleStandardResponseErrors(we, response);
                                return returnCode;

                            case HttpStatusCode.NotFound:
                                // ignore true: a missing message from this server leaves the
                                // previous status in place, and the 404 is handed back.
                                LastConnectionStatus = HandleNotFoundResponse(response, true);
                                return returnCode;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }
                    else
                    {
                        LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    }
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }
            return returnCode;
        }
        #endregion

        /// <summary>
        /// Attaches the connection's credential cache and turns on PreAuthenticate, so once a
        /// request has authenticated, later requests under the same path send credentials up front
        /// instead of waiting for a 401 challenge. Requests built without this call go out
        /// anonymously.
        /// </summary>
        private void AuthenticateRequest(WebRequest req)
        {
            req.Credentials = serverConnection.CredentialCache;
            req.PreAuthenticate = true;  
        }

        #region Membership Control Interface

        /// <summary>
        /// Fetches a group's member list and returns it in GetGroupMembersArgs with the status code
        /// and the group. group must be non-null with an EmailLink. Not signed in returns a default
        /// args object; a non-200 success returns args holding only that code; HTTP errors are
        /// mapped and rethrown.
        /// </summary>
        public GetGroupMembersArgs GetGroupMembers(Group group)
        {
            log.Info("GetGroupMembersArgs entered");

            if (!SignedIn)
            {
                log.Info("GetGroupMembersArgs - Not logged in");
                return new GetGroupMembersArgs();
            }
            var uri = FormatRequestUri(uriTemplate1, "groups", group.EmailLink.Address, "members");
            log.Info("Call: " + uri);

            var returnCode = HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "GET";

                // Revalidate lets a cached member list be used only after the server confirms it
                // is current, so changes are seen while an unchanged list can still come from
                // cache.
                var cachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.Revalidate);
                req.CachePolicy = cachePolicy;

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.OK)
                        {
                            var groupMembers = LoadGroupMembersFromResponse(resp);
                            // A body that deserializes to null makes this assignment throw, and
                            // the general catch records ServerError.
                            groupMembers.Group = group;
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return new GetGroupMembersArgs(returnCode, groupMembers, group);
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    HandleStandardResponseErrors(we, response);
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            //indicates no report, no exception if not found
            return new GetGroupMembersArgs(returnCode);
        }

        private static GroupMembers LoadGroupMembersFromResponse(WebResponse resp)
        {
            GroupMembers membersObj;

            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                var ser = new XmlSerializer(typeof(GroupMembers));
                membersObj = ser.Deserialize(sr) as GroupMembers;
            }

            return membersObj;
        }

        /// <summary>
        /// PUTs one member to groups/{group}/members/{user}. 201 and 204 both count as success,
        /// covering create and update, and 409 is recorded as Success; 404 and 409 are returned
        /// rather than thrown. Not signed in returns 400; other HTTP errors are mapped and
        /// rethrown.
        /// </summary>
        public HttpStatusCode AddOrUpdateGroupMember(GroupMemberBound member)
        {
            log.Info("AddOrUpdateGroupMember entered");

            if (!SignedIn)
            {
                log.Info("AddOrUpdateGroupMember - Not logged in");
                return System.Net.HttpStatusCode.BadRequest;
            }
            
            var uri = FormatRequestUri(uriTemplate2, "groups", member.Group.EmailLink.Address, "members", member.UserName.Address);
            log.Info("Call: " + uri);

            var returnCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "PUT";
                req.ContentType = "application/xml; ";

                // A new GroupMember is filled instead of serializing the bound member, so only
                // Role, UserName and InviteCode reach the XML body.
                var gm = new GroupMember();
                gm.Role = member.Role;
                gm.UserName = member.UserName;
                gm.InviteCode = member.InviteCode;
                using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(GroupMember));
                    ser.Serialize(sw, gm);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.Created || returnCode == HttpStatusCode.NoContent)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        returnCode = response.StatusCode;
                        switch (returnCode)
                        {
                            case HttpStatusCode.NotFound:
                                // No header check here, unlike HandleNotFoundResponse: any 404,
                                // even one not from this server, records NotFound.
                                LastConnectionStatus = ServerConnection.ConnectionStatus.NotFound;
                                return returnCode;

                            case HttpStatusCode.Conflict:
                                // treat like NoContent
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                                return returnCode;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }
            
            return returnCode;
        }


        /// <summary>
        /// Sends an invite for one user to groups/{group}/invites/{user} as a GroupInvite wrapping
        /// a new GroupMember. 201 returns the invite the server sent back with the group. 404 and
        /// 403 return an InviteResult holding only the code, and 409 returns one built from the
        /// local member with Success recorded. Not signed in returns null, as does a non-201
        /// success.
        /// </summary>
        public InviteResult InviteGroupMember(GroupMemberBound member)
        {
            log.Info("InviteGroupMember entered");

            if (!SignedIn)
            {
                log.Info("InviteGroupMember - Not logged in");
                return null;
            }

            //http://{0}/dorsaren.aspx/groups/{1}/invites/{2}
            var uri = FormatRequestUri(uriTemplate2, "groups", member.Group.EmailLink.Address, 
                                        "invites", member.UserName.Address);
            log.Info("Call: " + uri);

            var returnCode = System.Net.HttpStatusCode.InternalServerError;
            // Declared before the try so the 409 branch can wrap the same member that was sent.
            GroupMember groupMember = null;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "PUT";
                req.ContentType = "application/xml; ";

                // Only user name and role go into the invite; InviteCode is not copied, unlike the
                // member PUT and DELETE bodies.
                groupMember = new GroupMember(member.UserName, member.Role);
                var groupInvite = new GroupInvite();
                groupInvite.Member = groupMember;

                using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(GroupInvite));
                    ser.Serialize(sw, groupInvite);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.Created)
                        {
                            var result = LoadGroupInviteFromResponse(resp);
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return new InviteResult(result, returnCode, member.Group);
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        returnCode = response.StatusCode;
                        switch (returnCode)
                        {
                            case HttpStatusCode.NotFound:
                                LastConnectionStatus = ServerConnection.ConnectionStatus.NotFound;
                                return new InviteResult(returnCode);

                            case HttpStatusCode.Forbidden:
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Forbidden;
                                return new InviteResult(returnCode);

                            // The 409 body is not parsed, so the locally built member stands in
                            // for the server's copy.
                            case HttpStatusCode.Conflict:
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                                return new InviteResult(new GroupInvite(groupMember), returnCode);

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return null;
        }

        /// <summary>
        /// Deserializes the 201 body as a GroupInvite; a null from the as-cast is passed into
        /// InviteResult without a check.
        /// </summary>
        private static GroupInvite LoadGroupInviteFromResponse(WebResponse resp)
        {
            GroupInvite itemObj;

            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                var ser = new XmlSerializer(typeof(GroupInvite));
                itemObj = ser.Deserialize(sr) as GroupInvite;
            }

            return itemObj;
        }

        /// <summary>
        /// Removes a member by DELETE to groups/{group}/members/{user}, still sending the member as
        /// an XML body. The guard tests only that ServerAddr is set, so a signed-out connection
        /// with an address still sends the request. Only 204 counts as success; 403 and 409 are
        /// recorded as Success and returned; other errors are mapped and rethrown.
        /// </summary>
        public HttpStatusCode DeleteGroupMember(GroupMemberBound member)
        {
            log.Info("DeleteGroupMember entered");
            if (ServerAddr == null)
            {
                log.Info("DeleteGroupMember - Not logged in");
                return System.Net.HttpStatusCode.BadRequest;
            }

            //http://{0}/dorsaren.aspx/groups/{1}/members/{2}
            var uri = FormatRequestUri(uriTemplate2, "groups", member.Group.EmailLink.Address, "members", member.UserName.Address);
            log.Info("Call: " + uri);

            var returnCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "DELETE";
                req.ContentType = "application/xml; ";

                var gm = new GroupMember();
                gm.Role = member.Role;
                gm.UserName = member.UserName;
                gm.InviteCode = member.InviteCode;
                using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(GroupMember));
                    ser.Serialize(sw, gm);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.NoContent)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        returnCode = response.StatusCode;
                        switch (returnCode)
                        {
                            case HttpStatusCode.Forbidden:
                                // already deleted or not a member
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                                return returnCode;

                            case HttpStatusCode.Conflict:
                                // treat like accepted
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                                return returnCode;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return returnCode;
        }

        /// <summary>
        /// PUTs the serialized group to groups/{address}. 201 and 204 are success, 409 is recorded
        /// as Success, 403 and 404 record their own statuses, and 412 records ServerError; all of
        /// these are returned rather than thrown. Other errors are mapped and rethrown, and the
        /// guard is ServerAddr, not SignedIn.
        /// </summary>
        public HttpStatusCode CreateOrUpdateGroup(Group group, bool addGroup)
        {
            log.Info("CreateOrUpdateGroup entered");
            if (ServerAddr == null)
            {
                log.Info("CreateOrUpdateGroup - Not logged in");
                return System.Net.HttpStatusCode.BadRequest;
            }

            //http://{0}/dorsaren.aspx/groups/{1}
            var uri = FormatRequestUri(uriTemplate4With2Params, "groups", group.EmailLink.Address);
            log.Info("Call: " + uri);

            var returnCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "PUT";
                req.ContentType = "application/xml; ";

                if (addGroup) // optimistic concurrency
                {
                    req.Headers.Add(HttpRequestHeader.IfNoneMatch, "*");
                }

                using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(Group));
                    ser.Serialize(sw, group);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.Created || returnCode == HttpStatusCode.NoContent)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        returnCode = response.StatusCode;
                        switch (returnCode)
                        {
                            case HttpStatusCode.Forbidden:
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Forbidden;
                                return returnCode;

                            case HttpStatusCode.NotFound:
                                LastConnectionStatus = ServerConnection.ConnectionStatus.NotFound;
                                return returnCode;
                            
                            case HttpStatusCode.Conflict:
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                                return returnCode;

                            // Can arise when addGroup sent If-None-Match: * and the group already
                            // exists; recorded as ServerError yet returned to the caller.
                            case HttpStatusCode.PreconditionFailed: 
                                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                                return returnCode;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return returnCode;
        }

        /// <summary>
        /// Fetches ClientUpdateCheck.xml from the server root anonymously, with no try block and no
        /// status updates, so a network or HTTP error reaches the caller as a raw WebException and
        /// the connection status stays as it was. A non-200 success returns a new UpdateCheck.
        /// </summary>
        public UpdateCheck CheckForUpdate()
        {
            log.Info("CheckForUpdate entered");

            var uri = FormatRequestUri(uriTemplate5, "ClientUpdateCheck.xml");
            log.Info("Call: " + uri);

            var req = (HttpWebRequest)WebRequest.Create(uri);
            req.Method = "GET";

            using (var resp = (HttpWebResponse)req.GetResponse())
            {
                if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                {
                    return LoadUpdateCheckFromResponse(resp);
                }
            }
            return new UpdateCheck();
        }

        /// <summary>
        /// Sets Verified on the parsed object; a body that deserializes to null makes that
        /// assignment throw NullReferenceException.
        /// </summary>
        private static UpdateCheck LoadUpdateCheckFromResponse(WebResponse resp)
        {
            UpdateCheck updateCheck;
            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                var ser = new XmlSerializer(typeof(UpdateCheck));
                updateCheck = ser.Deserialize(sr) as UpdateCheck;
            }

            updateCheck.Verified = true;
            return updateCheck;
        }

        /// <summary>
        /// Probes VerifyConnection.aspx at the server root with the user's credentials and without
        /// following redirects, so only a direct 200 gives true with Success; a redirect answer is
        /// judged on its own. A 401 gives false with UserAuthorizationFailed recorded; any other
        /// failure is mapped and rethrown.
        /// </summary>
        public bool VerifyConnection()
        {
            log.Info("VerifyConnection entered");

            var uri = FormatRequestUri(uriTemplate5, "VerifyConnection.aspx");
            log.Info("Call: " + uri);

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "GET";
                req.AllowAutoRedirect = false;

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                        return true;
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    HandleStandardResponseErrors(we, response);
                    // The standard handler runs first so the status can be read back here; 401 is
                    // the one failure reported through the return value.
                    if (LastConnectionStatus == ServerConnection.ConnectionStatus.UserAuthorizationFailed)
                    {
                        log.Info("User Authorization failed");
                        return false;
                    }
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Posts the client license to license/activate on the license server and returns the
        /// response body unparsed on 200. It uses the dorsaren2.aspx template yet still attaches
        /// the connection's credentials, and it skips the SignedIn check. The outcome lands in the
        /// same shared status as main-server calls. HTTP errors are mapped and rethrown; a non-200
        /// success returns an empty string.
        /// </summary>
        public string ActivateLicense(ClientLicense license)
        {
            log.Info("ActivateLicense entered");
            
            var uri = FormatLicenseRequestUri(uriTemplateUnauth1, "license", "activate");
            log.Info("Call: " + uri);

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "POST";
                req.ContentType = "application/xml;";

                using (StreamWriter sr = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(ClientLicense));
                    ser.Serialize(sr, license);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        // Success is recorded before the body is read; a read failure is caught
                        // and overwritten with an error status.
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                        string licenseString = LoadSignedClientLicenseFromResponse(resp);
                        return licenseString;
                    }

                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        HttpStatusCode code = response.StatusCode;
                        HandleStandardResponseErrors(we, response);
                    }
                    else
                    {
                        LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    }
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the body as text with the reader's default encoding; the signed license is
        /// returned exactly as received.
        /// </summary>
        private static string LoadSignedClientLicenseFromResponse(WebResponse resp)
        {
            string licenseString;

            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                licenseString = sr.ReadToEnd();
            }

            return licenseString;
        }

        #region RemoteResources Interface

        /// <summary>
        /// Lists a group's invites the way GetGroupMembers lists members, revalidating any cached
        /// copy and assigning the group to the parsed result. A non-200 success returns a default
        /// args object without the status code, whereas GetGroupMembers keeps the code. Not signed
        /// in also returns a default object.
        /// </summary>
        public GetGroupInvitesArgs GetGroupInvites(Group group)
        {
            log.Info("GetGroupInvites entered");

            if (!SignedIn)
            {
                log.Info("GetGroupInvites - Not logged in");
                return new GetGroupInvitesArgs();
            }
            var uri = FormatRequestUri(uriTemplate1, "groups", group.EmailLink.Address, "invites");
            log.Info("Call: " + uri);

            var returnCode = HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "GET";

                var cachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.Revalidate);
                req.CachePolicy = cachePolicy;

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.OK)
                        {
                            var groupMembers = LoadGroupInvitesFromResponse(resp);
                            groupMembers.Group = group;
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return new GetGroupInvitesArgs(returnCode, groupMembers);
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    HandleStandardResponseErrors(we, response);
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            //indicates no report, no exception if not found
            return new GetGroupInvitesArgs();
        }

        private static GroupInvites LoadGroupInvitesFromResponse(WebResponse resp)
        {
            GroupInvites itemsObj;

            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                var ser = new XmlSerializer(typeof(GroupInvites));
                itemsObj = ser.Deserialize(sr) as GroupInvites;
            }

            return itemsObj;
        }

        /// <summary>
        /// Withdraws an invite by DELETE to groups/{group}/invites/{user}, sending role, user name
        /// and invite code as an XML body. Only 204 is success; 403 is recorded as Success and
        /// returned; other errors are mapped and rethrown. The guard tests ServerAddr only.
        /// </summary>
        public HttpStatusCode DeleteGroupInvite(GroupMemberBound member)
        {
            log.Info("DeleteGroupInvite entered");
            if (ServerAddr == null)
            {
                log.Info("DeleteGroupInvite - Not logged in");
                return System.Net.HttpStatusCode.BadRequest;
            }

            //http://{0}/dorsaren.aspx/groups/{1}/invites/{2}
            var uri = FormatRequestUri(uriTemplate2, "groups", member.Group.EmailLink.Address, "invites", member.UserName.Address);
            log.Info("Call: " + uri);

            var returnCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);  // member == invite in payload resource
                AuthenticateRequest(req);
                req.Method = "DELETE";
                req.ContentType = "application/xml; ";

                var gm = new GroupMember();
                gm.Role = member.Role; //basically signaling acceptance, but taking a predictable empty role
                gm.UserName = member.UserName;
                gm.InviteCode = member.InviteCode;
                using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(GroupMember));
                    ser.Serialize(sw, gm);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.NoContent)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        returnCode = response.StatusCode;
                        switch (returnCode)
                        {
                            case HttpStatusCode.Forbidden:
                                // already deleted or not a member
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                                return returnCode;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return returnCode;
        }

        /// <summary>
        /// Deletes a group by DELETE to groups/{address}, sending the whole serialized group as
        /// body. The address comes from group.Email, while CreateOrUpdateGroup builds the same path
        /// from group.EmailLink. 204 is success; 403 is recorded as Success and returned; other
        /// errors are mapped and rethrown.
        /// </summary>
        public HttpStatusCode DeleteGroup(Group group)
        {
            log.Info("DeleteGroup entered");
            if (ServerAddr == null)
            {
                log.Info("DeleteGroup - Not logged in");
                return System.Net.HttpStatusCode.BadRequest;
            }

            //http://{0}/dorsaren.aspx/groups/{1}
            var uri = FormatRequestUri(uriTemplate4With2Params, "groups", group.Email.Address);
            log.Info("Call: " + uri);

            var returnCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.Method = "DELETE";
                req.ContentType = "application/xml; ";

                using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
                {
                    var ser = new XmlSerializer(typeof(Group));
                    ser.Serialize(sw, group);
                }

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.NoContent)
                        {
                            LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                            return returnCode;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        returnCode = response.StatusCode;
                        switch (returnCode)
                        {
                            case HttpStatusCode.Forbidden:
                                LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                                return returnCode;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return returnCode;
        }

        /// <summary>
        /// Builds users/{userId}/groups/{address}/tags?count=30 for whatever user id is passed, not
        /// necessarily Uid, and hands it to GetInfoTagCloud. The URI is built before the SignedIn
        /// check, so a null userId or address throws even when signed out.
        /// </summary>
        public string LoadInfoTagCloud(Group group, string userId)
        {
            var uri = this.FormatRequestUri(uriTemplate2, "users", userId, "groups", group.Email.Address);
            uri += "/tags?count=30";
            return this.GetInfoTagCloud(uri);
        }

        /// <summary>
        /// Performs the tag-cloud GET and returns the UTF-8 body text. Not signed in, 403 and 404
        /// give an empty string; other errors are mapped and rethrown.
        /// </summary>
        private string GetInfoTagCloud(string href)
        {
            log.Info("LoadInfoTagCloud entered");

            if (!SignedIn)
            {
                return string.Empty;
            }

            var uri = href;
            log.Info("Call: " + uri); 
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                AuthenticateRequest(req);
                req.KeepAlive = false;
                // MaxStale with zero time accepts a cached copy only while it is still fresh;
                // anything stale is fetched from the server.
                var cachePolicy = new HttpRequestCachePolicy(HttpCacheAgeControl.MaxStale, new TimeSpan(0, 0, 0));
                req.CachePolicy = cachePolicy;

                req.Method = "GET";
                req.ContentType = "application/xml; ";

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        LastConnectionStatus = ServerConnection.ConnectionStatus.Success;
                        using (StreamReader reader = new StreamReader(resp.GetResponseStream(), System.Text.Encoding.UTF8))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        HttpStatusCode code = response.StatusCode;

                        switch (code)
                        {
                            case HttpStatusCode.Forbidden:
                                HandleStandardResponseErrors(we, response);
                                return string.Empty;

                            case HttpStatusCode.NotFound:
                                LastConnectionStatus = HandleNotFoundResponse(response, true);
                                return string.Empty;

                            default:
                                HandleStandardResponseErrors(we, response);
                                throw;
                        }
                    }

                    LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                    throw;
                }
            }
            catch (Exception)
            {
                LastConnectionStatus = ServerConnection.ConnectionStatus.ServerError;
                throw;
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks for an account with a HEAD request to the unauthenticated users endpoint, sending
        /// no credentials and recording no status. 200 gives true, a 404 carrying the
        /// X-Dorsaren-Server header gives false, and a non-200 success also gives false; any other
        /// error is rethrown. URI and request are built outside the try, so a bad address throws
        /// directly.
        /// </summary>
        public bool VerifyUserAccountExists(string emailAddress)
        {
            log.Info("VerifyUserAccountExists entered");

            var uri = FormatRequestUri(uriTemplateUnauth1, "users", emailAddress);
            log.Info("Call: " + uri);

            var req = (HttpWebRequest)WebRequest.Create(uri);
            req.Method = "HEAD";

            try
            {
                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                }

            }
            catch (WebException we)
            { 
                var response = we.Response as HttpWebResponse;
                // As elsewhere, a null response passes through using and reaches the rethrow.
                using (response)
                {
                    if (response != null)
                    {
                        HttpStatusCode code = response.StatusCode;
                        // Only a 404 carrying the X-Dorsaren-Server header means "no such
                        // account". Any other error, including a 404 from elsewhere, is rethrown.
                        if (code == HttpStatusCode.NotFound)
                        {
                            if (!String.IsNullOrEmpty(response.GetResponseHeader("X-Dorsaren-Server")))
                            {
                                return false;
                            }
                        }
                    }
                    throw;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates an account with an empty, unauthenticated PUT to users/{email} and records no
        /// status. 201 gives true; 409 gives false, as does any other success code, so the return
        /// value alone cannot separate them; other HTTP errors are rethrown.
        /// </summary>
        public bool CreateUserAccount(string emailAddress)
        {
            log.Info("CreateUserAccount entered");

            var uri = FormatRequestUri(uriTemplateUnauth1, "users", emailAddress);
            log.Info("Call: " + uri);

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(uri);
                req.Method = "PUT";
                // Zero-length PUT: the email in the path is the only input.
                req.ContentLength = 0;

                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp != null)
                    {
                        HttpStatusCode returnCode = resp.StatusCode;
                        if (returnCode == HttpStatusCode.Created)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (WebException we)
            {
                var response = we.Response as HttpWebResponse;
                using (response)
                {
                    if (response != null)
                    {
                        HttpStatusCode code = response.StatusCode;
                        if (code == HttpStatusCode.Conflict)
                        {
                            return false;
                        }
                    }
                    throw;
                }
            }
            return false;
        }
        #endregion
    }
}
