/*
 * Turns a document creation job into a queue item in a UiPath Orchestrator tenant. Create reads
 * custom options from the job's raw settings and opens a tenant context with OAuth2 or Basic
 * credentials taken from the connection settings. It then looks up the queue definition named by
 * the job's template and posts a new item carrying the document definition, batch properties,
 * flattened fields and, optionally, the file contents. Init and Create wrap every failure in a
 * DmsConnectorException with a resource message, and the asynchronous endpoint calls are blocked
 * on synchronously.
 */
using Torlatix.Connectors.Dms.Abstractions;
using Torlatix.Connectors.Dms.Infrastructure;
using Torlatix.Connectors.Dms.Infrastructure.Extensions;
using Torlatix.Connectors.Dms.Models;
using Torlatix.Extensions;
using Torlatix.Connectors.UiPath.Infrastructure;
using Torlatix.Connectors.UiPath.Models;
using Torlatix.Connectors.UiPath.Orchestrator.Endpoints;
using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using Torlatix.Connectors.UiPath.Properties;
using Torlatix.Infrastructure.Helpers;
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Torlatix.Connectors.UiPath.Extensions;
using AuthenticationType = Torlatix.Connectors.UiPath.Orchestrator.Models.AuthenticationType;
using File = Torlatix.Connectors.Dms.Models.File;

namespace Torlatix.Connectors.UiPath
{
    public sealed class RepoConnector : RepositoryConnector
    {
        #region Init

        public override void Init(RepositoryConnectionSettings settings)
        {
            Validator.Default.ValidateParam(settings, nameof(settings), true, false);

            // Any exception from the base initialisation is rethrown as a DmsConnectorException,
            // with the original kept as the inner exception.
            try
            {
                base.Init(settings);
            }
            catch (Exception e)
            {
                throw new DmsConnectorException(Resources.InitFailed, e);
            }
        }
        #endregion
        #region Create

        public override File Create(Folder folder, DocumentCreationJob job)
        {
            UiPathValidator.Validator.ValidateParam(job, nameof(job));
            try
            {
                // The raw settings must be a Dictionary<string, object>. Any other type makes the
                // cast throw, and the catch at the end of Create wraps that error.
                UiPathCustomOptions options = UiPathCustomOptionsConverter.FromRawDictionary((Dictionary<string, object>)job.CustomDmsSettings);
                Log.WriteTrace($"Got '{options.AuthenticationType}' authentication type.");

                TenantContext context;
                switch (options.AuthenticationType)
                {
                    case AuthenticationType.OAuth2:
                        // On the OAuth2 path, the server context is built only to read the
                        // orchestrator type, because one type accepts Basic authentication alone
                        // and is rejected here.
                        var serverContext = new ServerContext(new Uri(ConnectionSettings.Server, UriKind.Absolute));
                        if (serverContext.OrchestratorType == OrchestratorType.Automation360) throw new InvalidOperationException($"Invalid authentication type. '{serverContext.OrchestratorType}' Orchestrator only supports '{UiPath.Orchestrator.Models.AuthenticationType.Basic}' authentication.");
                        // The account name is needed only for OAuth2, where it is passed to the
                        // tenant context. The Basic path ignores it.
                        if (string.IsNullOrWhiteSpace(options.AccountName))
                        {
                            throw new InvalidOperationException("Invalid or missing UiPath account logical name.");
                        }

                        var oauth2Credentials = new OAuth2Login(ConnectionSettings.Credentials.Username, ConnectionSettings.Credentials.Password);
                        //login with username and password
                        Log.WriteTrace("Opening context...");
                        context = new TenantContext(
                            new Uri(ConnectionSettings.Server, UriKind.Absolute),
                            oauth2Credentials,
                            options.AccountName,
                            ConnectionSettings.Repository,
                            options.OrganizationUnitName);
                        Log.WriteTrace("Context was successfully opened.");
                        break;
                    case Orchestrator.Models.AuthenticationType.Basic:
                        // On the Basic path the repository setting becomes the tenancy name inside
                        // the credentials. The OAuth2 path passes it to the context as a separate
                        // argument instead.
                        var basicCredentials = new BasicLogin()
                        {
                            TenancyName = ConnectionSettings.Repository,
                            UsernameOrEmailAddress = ConnectionSettings.Credentials.Username,
                            Password = ConnectionSettings.Credentials.Password
                        };
                        //login with username and password
                        Log.WriteTrace("Opening context...");
                        context = new TenantContext(
                            new Uri(ConnectionSettings.Server, UriKind.Absolute),
                            basicCredentials,
                            options.OrganizationUnitName);
                        Log.WriteTrace("Context was successfully opened.");
                        break;
                    default:
                        // The message lists every value of the enum by name, joined with
                        // semicolons inside braces.
                        throw new NotImplementedException("Invalid authentication type. Supported authentication types: {" +
                            string.Join(";", Enum.GetValues(typeof(Orchestrator.Models.AuthenticationType))
                                .OfType<Orchestrator.Models.AuthenticationType>().Select(type => type.ToString())) + "}");
                }

                Log.WriteTrace($"Getting definition for queue with name '{job.Template.Name}'...");
                var getQueueDefinitionQuery = new QueueDefinitionsEndpoint(context);
                // ConfigureAwait(false) keeps the continuation off any captured synchronization
                // context, so blocking with GetResult does not deadlock waiting for that context.
                var queue = getQueueDefinitionQuery.GetQueueDefinitionByNameAsync(job.Template.Name).ConfigureAwait(false).GetAwaiter().GetResult();

                Log.WriteTrace($"Got queue '{queue.Id}'.");
                Log.WriteTrace("Creating queue item with results...");

                var createQueueItem = new AddQueueItemEndpoint(context);

                // The item is named after the queue, and its reference comes from the custom
                // options. Because of the null-conditional chains, a null batch property list or
                // field list leaves the matching serialized value null. Files are serialized only
                // when SaveFilesToQueue is set.
                var newItem = new NewQueueItem
                {
                    ItemData = new ItemData()
                    {
                        Name = queue.Name,
                        Reference = options.ReferenceValue,
                        Document = new Document()
                        {
                            DocumentDefinition = job.DocumentDefinition,
                            BatchRegistrationParameters = job.BatchProperties?.Select(p => new KeyValuePair<string, string>(p.Name, p.Value)).Serialize(),
                            Fields = job.Fields?.Flatten().Select(f => new KeyValuePair<string, object>(f.Name, f.ValuesAsObject)).Serialize(),
                            Files = options.SaveFilesToQueue ? assembleFiles(job)?.Serialize() : null
                        }
                    }
                };

                AddQueueItemResponse response = createQueueItem.AddAsync(newItem).ConfigureAwait(false).GetAwaiter().GetResult();
                // The reference part of the log message is filled only when the response carries a
                // reference; otherwise an empty string is inserted.
                Log.WriteInformation(Resources.QueueItemSuccessfullyCreated,
                    response.Key,
                    response.Reference != null ? string.Format(Resources.QueueItemWithReference, response.Reference) : "",
                    queue.Name);

                // The returned file's Id is the queue item key, so later lookups by file Id refer
                // to that key.
                return new File { Id = response.Key, Name = job.Name };
            }
            catch (Exception e)
            {
                throw new DmsConnectorException(Resources.CreationFailed, e);
            }
        }

        /// <summary>
        /// Pairs each content with a file name and returns null when the job has no content list. A
        /// single content keeps the job name. Several contents get a one-based, zero-padded suffix:
        /// for "scan.pdf" with 12 contents, Log10(13) rounds up to 2, so the format is "00" and the
        /// names run from scan_01.pdf to scan_12.pdf. Nine contents give Log10(10) = 1, so the
        /// names are scan_1.pdf through scan_9.pdf. An empty list returns an empty sequence rather
        /// than null.
        /// </summary>
        private IEnumerable<KeyValuePair<string, byte[]>> assembleFiles(DocumentCreationJob job)
        {
            if(job.Content == null)
            {
                return null;
            }
            
            IEnumerable<KeyValuePair<string, byte[]>> result = Enumerable.Empty<KeyValuePair<string, byte[]>>();
            bool rename = job.Content.Count > 1;
            string format = new string('0', (int)Math.Ceiling(Math.Log10(job.Content.Count + 1)));
            for (int i = 0; i < job.Content.Count; i++)
            {
                FileContent content = job.Content.ElementAt(i);
                string name = rename ? Path.GetFileNameWithoutExtension(job.Name) + "_" + (i + 1).ToString(format) + Path.GetExtension(job.Name) : job.Name;

                // Each pass wraps the previous sequence in another Concat, so the pairs are
                // produced lazily when the caller serializes them.
                result = result.Concat(new KeyValuePair<string, byte[]>(name, content.Data));
            }

            return result;
        }

        #endregion

        #region Destructor

        ~RepoConnector()
        {
            // Passing false follows the dispose pattern, in which a finalizer does not touch
            // managed objects that may already have been finalized.
            Dispose(false);
        }

        #endregion
    }
}
