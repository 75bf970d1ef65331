/*
 * Runs the app's common sync, work item, navigation and mapping code with real service objects and
 * mocked dependencies. CommonSyncPushTests wires a RestService and sync processors to the static
 * FakeServer handler. Each push then becomes an HTTP request that the test records and answers
 * through Respond, and repository mocks and a Prism event show what the processor did with the
 * answer. Tests that need the app's own storage start the demo app through TestApp, resolve
 * repositories from the Prism container and sign out in finally. The other classes build their
 * services straight from mocks and check ordering, lookup, parameter conversion and mapping round
 * trips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Models;
using Moq;
using Newtonsoft.Json;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;
using Unity;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// Pushing a new record through a sync processor and the REST service as the app builds them,
    /// with the server answered by a handler behind the HTTP client.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class CommonSyncPushTests : IDisposable
    {
        /// <summary>
        /// Static, so every test of the class shares one handler, one Requests list and one Respond
        /// delegate, and a Respond set by an earlier test stays until it is replaced. The
        /// Collection attribute makes xUnit run these tests one at a time with the rest of that
        /// collection, and this shared state relies on that.
        /// </summary>
        private static readonly FakeServer Server = new FakeServer();
        /// <summary>
        /// Mocked so each test can verify whether the processor called UpdateFromServer or
        /// UpdateFailedToSend for the record.
        /// </summary>
        private readonly Mock<IEquipmentRepository> _repository = new Mock<IEquipmentRepository>();
        /// <summary>
        /// Receives the errors that a failed push records; the failure theory expects exactly one
        /// of them, tied to the record's ClientId.
        /// </summary>
        private readonly Mock<ITeamErrorRepository> _teamErrors = new Mock<ITeamErrorRepository>();
        /// <summary>
        /// Collects every PostProjectItemEvent payload published on the shared aggregator, so a
        /// test can check how many arrived and whether each has HasError set.
        /// </summary>
        private readonly List<ProjectItemPostStateChanged> _postStates = new List<ProjectItemPostStateChanged>();
        /// <summary>
        /// Its RestService, connection service, aggregator and logger are reused by the attachment
        /// and metrics processors below, so those processors also send their requests to Server.
        /// </summary>
        private readonly EquipmentSyncProcessor _processor;

        /// <summary>
        /// The one record pending send. With EnterpriseId 7 its post is expected at a path ending
        /// in /enterprises/7/equipment, and because it has no Id yet, an Id of 41 on the stored
        /// record shows the server's answer was applied.
        /// </summary>
        private readonly Equipment _newEquipment = new Equipment { ClientId = Guid.NewGuid(), EnterpriseId = 7, Description = "Excavator" };

        // The next class that talks to a server builds its own client again.
        public void Dispose() => typeof(RestService).GetField("_httpClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

        /// <summary>
        /// xUnit builds a new instance for each test, so this wiring, the mocks and _postStates
        /// start fresh every time, while the static Server does not.
        /// </summary>
        public CommonSyncPushTests()
        {
            // The REST service keeps one HTTP client for the process; each test class starts it
            // again from the builder so the requests reach this server.
            typeof(RestService).GetField("_httpClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

            // Every request URI is expected to start with the MobileHost shown here, and
            // CheckConnection always answers true.
            var connection = new Mock<IConnectionService>();
            connection.Setup(c => c.CurrentDataCenter).Returns(new DataCenter { MobileHost = "http://field.test/" });
            connection.Setup(c => c.CheckConnection(It.IsAny<CancellationToken>())).Returns(true);
            var clientBuilder = new Mock<IHttpClientBuilder>();
            // A lambda, so each GetHttpClient call returns a new HttpClient over the same Server
            // handler; whichever client RestService keeps, its requests land in Server.Requests.
            clientBuilder.Setup(b => b.GetHttpClient()).Returns(() => new HttpClient(Server));
            // HasToken and the fixed token give requests the Authorization header that is checked
            // later as "Bearer token-1".
            var authentication = new Mock<IAuthenticationService>();
            authentication.Setup(a => a.HasToken).Returns(true);
            authentication.Setup(a => a.GetOrRefreshBearerToken()).ReturnsAsync("token-1");
            // Fixed version answers, so any app, assembly or OS version that request building asks
            // for has a value.
            var version = new Mock<IVersionService>();
            version.Setup(v => v.GetCurrentAppVersion()).ReturnsAsync("5.0");
            version.Setup(v => v.GetCurrentAppDllVersion()).Returns("5.0.0");
            version.Setup(v => v.GetCurrentOSVersion()).Returns("13");
            // A real Prism aggregator rather than a mock, so an event the RestService publishes
            // actually reaches the subscriber below.
            var events = new EventAggregator();
            // Passing true for keepSubscriberReferenceAlive makes the aggregator hold the List.Add
            // delegate strongly instead of through a weak reference.
            events.GetEvent<PostProjectItemEvent>().Subscribe(_postStates.Add, true);
            var logger = new Mock<ILogger>().Object;

            var restService = new RestService(connection.Object, logger, clientBuilder.Object)
            {
                AuthenticationService = authentication.Object,
                VersionService = version.Object,
                PlatformService = new Mock<IRuntimePlatformService>().Object,
                EventAggregator = events,
                Logger = logger
            };
            // The processor gets the same connection service and aggregator as the RestService, so
            // both see one connection state and one event stream.
            _processor = new EquipmentSyncProcessor
            {
                Repository = _repository.Object,
                TeamErrorRepository = _teamErrors.Object,
                RestService = restService,
                TeamConnectionService = connection.Object,
                EventAggregator = events,
                Logger = logger
            };
            // Every Push in this class therefore finds exactly one record, _newEquipment, which is
            // why one request and one post state are expected.
            _repository.Setup(r => r.GetAllRecordsPendingSend(It.IsAny<CancellationToken>())).ReturnsAsync(new List<Equipment> { _newEquipment });
        }

        [Fact]
        public async Task ANewRecordIsPostedAndStoredAsTheServerReturnsIt()
        {
            // A 200 answer wrapping the saved DTO in MobileResponse, carrying server Id 41 and the
            // record's own ClientId.
            Server.Respond = request => FakeServer.Json(HttpStatusCode.OK, new MobileResponse<EquipmentDto>
            {
                Result = new EquipmentDto { Id = 41, ClientId = _newEquipment.ClientId, EnterpriseId = 7, Description = "Excavator" }
            });

            var result = await _processor.Push(CancellationToken.None);

            Assert.Equal(PushResultType.Succeeded, result.PushResultType);
            // SendAsync clears the list before each add, so Requests holds only the latest request
            // and Single returns it.
            var request = Assert.Single(Server.Requests);
            Assert.Equal(HttpMethod.Post, request.Method);
            // The start and the end of the URI are checked separately, so the API version segment
            // in between may vary here; its exact form is checked in the culture test.
            Assert.StartsWith("http://field.test/v4", request.Uri);
            Assert.EndsWith("/enterprises/7/equipment", request.Uri);
            Assert.Equal("Bearer token-1", request.Authorization);
            // Body is the request content read as a string, so this checks that the record was
            // serialised with its Description.
            Assert.Contains("\"Description\":\"Excavator\"", request.Body);
            // The stored record must carry server Id 41 and still have the local ClientId, which
            // ties the answer back to the local row.
            _repository.Verify(r => r.UpdateFromServer(It.Is<Equipment>(e => e.Id == 41 && e.ClientId == _newEquipment.ClientId), It.IsAny<CancellationToken>()));
            _repository.Verify(r => r.UpdateFailedToSend(It.IsAny<Equipment>(), It.IsAny<CancellationToken>()), Times.Never);
            Assert.False(Assert.Single(_postStates).HasError);
        }

        /// <summary>
        /// Two error shapes: a 500 whose JSON holds only Message, and a 400 in MobileResponse form
        /// with HasError and ErrorMessage. In both cases result.Message must equal the text taken
        /// from the body.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.InternalServerError, "{\"Message\":\"Equipment could not be saved\"}", "Equipment could not be saved")]
        [InlineData(HttpStatusCode.BadRequest, "{\"HasError\":true,\"ErrorMessage\":\"Description is required\"}", "Description is required")]
        public async Task AFailedRequestMarksTheRecordAsNotSentAndFailsThePush(HttpStatusCode status, string body, string message)
        {
            // Built by hand rather than with FakeServer.Json, so the body is sent exactly as the
            // InlineData string is written.
            Server.Respond = request => new HttpResponseMessage(status) { Content = new StringContent(body, Encoding.UTF8, "application/json") };

            var result = await _processor.Push(CancellationToken.None);

            Assert.Equal(PushResultType.Failed, result.PushResultType);
            Assert.Equal(message, result.Message);
            // Moq matches this argument by equality, so the call must be made with the failed
            // record instance itself.
            _repository.Verify(r => r.UpdateFailedToSend(_newEquipment, It.IsAny<CancellationToken>()));
            // Exactly one TeamError is expected, and it must point at the failed record through
            // ItemClientId.
            _teamErrors.Verify(t => t.InsertItemTeamErrors(It.Is<List<TeamError>>(errors => errors.Single().ItemClientId == _newEquipment.ClientId), It.IsAny<CancellationToken>()));
            _repository.Verify(r => r.UpdateFromServer(It.IsAny<Equipment>(), It.IsAny<CancellationToken>()), Times.Never);
            // The post event is still published once on failure, this time with HasError set to
            // true.
            Assert.True(Assert.Single(_postStates).HasError);
        }

        [Fact]
        public async Task RequestPathsKeepTheDotOfTheApiVersionWhereTheCultureUsesAComma()
        {
            Server.Respond = request => FakeServer.Json(HttpStatusCode.OK, new MobileResponse<EquipmentDto>
            {
                Result = new EquipmentDto { Id = 41, ClientId = _newEquipment.ClientId, EnterpriseId = 7, Description = "Excavator" }
            });
            // The current culture is saved and restored in finally, so a failing push cannot leave
            // de-DE set for later tests on this thread.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so a version number formatted with the current
            // culture would put v4,1 in the path instead of v4.1.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                await _processor.Push(CancellationToken.None);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }

            // Checked after the culture has been restored; the request itself was recorded while
            // de-DE was active.
            Assert.StartsWith("http://field.test/v4.1/", Assert.Single(Server.Requests).Uri);
        }

        [Fact]
        public async Task AnAttachmentTheServerRefusesIsMarkedNotSentAndFailsThePush()
        {
            // Each attachment test builds its own processor over a mocked attachment repository
            // and cache, reusing the class's RestService so its requests still reach Server.
            var attachment = PendingAttachment();
            // The cache hands back a three-byte stream, so the upload has content and the refusal
            // can only come from the server's 400 answer.
            var (processor, repository) = AttachmentProcessor(attachment, new FileCacheService.StreamResult(new System.IO.MemoryStream(new byte[] { 1, 2, 3 }), null));
            // A 400 whose body has HasError and ErrorMessage; the push must end Failed, and the
            // attachment must be marked not sent and never updated from the server.
            Server.Respond = request => FakeServer.Json(HttpStatusCode.BadRequest, new MobileResponse<ExpandedAttachmentDto> { HasError = true, ErrorMessage = "File type not allowed" });

            var result = await processor.Push(CancellationToken.None);

            Assert.Equal(PushResultType.Failed, result.PushResultType);
            repository.Verify(r => r.UpdateFailedToSend(attachment, It.IsAny<CancellationToken>()));
            repository.Verify(r => r.UpdateFromServer(It.IsAny<Attachment>(), It.IsAny<CancellationToken>()), Times.Never);
        }

        [Fact]
        public async Task AnAttachmentWhoseCachedFileCannotBeReadIsNotSentEmpty()
        {
            var attachment = PendingAttachment();
            // The cache returns StreamResult.Empty instead of a stream with content.
            var (processor, repository) = AttachmentProcessor(attachment, FileCacheService.StreamResult.Empty);
            // Server is static and may still hold the last request of an earlier test; clearing it
            // first means Assert.Empty below shows that this push sent nothing.
            Server.Requests.Clear();
            // A success answer is ready, so the Failed result asserted below cannot have come from
            // the server.
            Server.Respond = request => FakeServer.Json(HttpStatusCode.OK, new MobileResponse<ExpandedAttachmentDto>
            {
                Result = new ExpandedAttachmentDto { Id = 88, ClientId = attachment.ClientId, EntityType = AttachmentEntityType.Rfi, FileName = "site.jpg" }
            });

            var result = await processor.Push(CancellationToken.None);

            Assert.Equal(PushResultType.Failed, result.PushResultType);
            Assert.Empty(Server.Requests);
            repository.Verify(r => r.UpdateFromServer(It.IsAny<Attachment>(), It.IsAny<CancellationToken>()), Times.Never);
        }

        [Fact]
        public void EveryErrorStoredForOneFailedRecordIsKept()
        {
            // Starts the demo app so the container resolves the app's real team error repository;
            // SignOut in finally tears it down even when an assert fails.
            TestApp.StartDemo();
            try
            {
                var teamErrors = ContainerLocator.Container.Resolve<ITeamErrorRepository>();
                // Both errors share this ItemClientId, so the read below must return both of them
                // and not let one replace the other.
                var pcoClientId = Guid.NewGuid();
                // Off the main thread, as the sync runs, so waiting here blocks no continuation.
                Task.Run(() => teamErrors.UpsertItemTeamErrors(new List<TeamError>
                {
                    new TeamError { ClientId = Guid.NewGuid(), ItemClientId = pcoClientId, Message = "Cost could not be saved" },
                    new TeamError { ClientId = Guid.NewGuid(), ItemClientId = pcoClientId, Message = "Markup could not be saved" }
                }, CancellationToken.None)).GetAwaiter().GetResult();

                // Read back through Task.Run and GetResult, like the write, so the test body stays
                // synchronous.
                var stored = Task.Run(() => teamErrors.GetItemTeamErrors(pcoClientId, CancellationToken.None)).GetAwaiter().GetResult();

                // The messages are sorted before comparing, so the order in which the repository
                // returns them does not matter.
                Assert.Equal(new[] { "Cost could not be saved", "Markup could not be saved" }, stored.Select(e => e.Message).OrderBy(m => m));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void EveryMetricsItemTheServerSendsForTheProjectIsKept()
        {
            TestApp.StartDemo();
            try
            {
                // A default SyncDelay instance, so whatever delay settings the processor reads
                // have a value.
                var settings = new Mock<IAppSettingService>();
                settings.Setup(s => s.SyncDelay).Returns(new SyncDelay());
                // Real metrics repositories from the demo container, combined with the class's
                // RestService, connection, aggregator and logger, so the pull asks Server and
                // stores the answer in the app's own storage.
                var processor = new ProjectEntityMetricsSyncProcessor
                {
                    Repository = ContainerLocator.Container.Resolve<IProjectEntityMetricsRepository>(),
                    SubMetricsRepository = ContainerLocator.Container.Resolve<IProjectEntitySubMetricsRepository>(),
                    SyncInfoService = new Mock<ISyncInfoService>().Object,
                    AppSettingService = settings.Object,
                    RestService = _processor.RestService,
                    TeamConnectionService = _processor.TeamConnectionService,
                    EventAggregator = _processor.EventAggregator,
                    Logger = _processor.Logger
                };
                // Local function that builds one ProjectMetricsDto for project 77, holding a
                // single metrics entry of the given type with empty sub-metric lists.
                ProjectMetricsDto Item(WorkItemEntityType type) => new ProjectMetricsDto { ProjectId = 77, Metrics = new List<ProjectEntityMetricsDto>
                {
                    new ProjectEntityMetricsDto { ProjectId = 77, EntityTypeId = type, NumByState = new List<ProjectEntitySubMetricDto>(), NumByOrganization = new List<ProjectEntitySubMetricDto>(), NumByImpact = new List<ProjectEntitySubMetricDto>() }
                } };
                // Two items for the same project, one Rfi and one Issue; both must end up stored,
                // not only the last one.
                Server.Respond = request => FakeServer.Json(HttpStatusCode.OK, new MobileResponse<List<ProjectMetricsDto>> { Result = new List<ProjectMetricsDto> { Item(WorkItemEntityType.Rfi), Item(WorkItemEntityType.Issue) } });

                // The ProjectIdentifier carries enterprise 7 and project 77, matching the
                // ProjectId in the server answer.
                Task.Run(() => processor.Pull(true, new ProjectIdentifier(7, 40000000001, 77), CancellationToken.None)).GetAwaiter().GetResult();

                var stored = Task.Run(() => processor.Repository.ReadMetricsForProject(77, CancellationToken.None)).GetAwaiter().GetResult();
                // Both sides are sorted, so only the set of stored entity types is compared.
                Assert.Equal(new[] { WorkItemEntityType.Rfi, WorkItemEntityType.Issue }.OrderBy(t => t), stored.Select(m => m.EntityType).OrderBy(t => t));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        [Fact]
        public void DeletingALinkToARecordNotYetSentMarksOnlyThatRecordsLinkBack()
        {
            TestApp.StartDemo();
            try
            {
                var repository = ContainerLocator.Container.Resolve<IRelatedRecordRepository>();
                // The issue is known only by its ClientId, as a record not yet sent has no server
                // Id.
                var issue = Guid.NewGuid();
                // Builds a link stored on the issue's side, naming the other record by server id
                // text and type.
                RelatedRecord IssueLink(string otherId, WorkItemEntityType otherType) => new RelatedRecord { EntityClientId = issue, EntityTypeId = (int)WorkItemEntityType.Issue, OtherEntityId = otherId, OtherEntityTypeId = (int)otherType, RelationType = "PEER" };
                // The reverse link from Rfi 5 to the issue, naming the issue by ClientId; this is
                // the link that gets deleted.
                var link = new RelatedRecord { EntityId = "5", EntityTypeId = (int)WorkItemEntityType.Rfi, OtherEntityClientId = issue, OtherEntityTypeId = (int)WorkItemEntityType.Issue, RelationType = "PEER" };
                // Three links are stored: issue to Submittal 9, issue to Rfi 5, and Rfi 5 to the
                // issue.
                Task.Run(() => repository.CreateAll(new List<RelatedRecord> { IssueLink("9", WorkItemEntityType.Submittal), IssueLink("5", WorkItemEntityType.Rfi), link }, CancellationToken.None)).GetAwaiter().GetResult();

                // DeleteRelatedRecord must report success before the issue's links are checked.
                Assert.True(Task.Run(() => ContainerLocator.Container.Resolve<IRelatedRecordService>().DeleteRelatedRecord(link, CancellationToken.None)).GetAwaiter().GetResult());

                var issueLinks = Task.Run(() => repository.ReadRelatedRecordsForEntityByClientId(issue, WorkItemEntityType.Issue, true, CancellationToken.None)).GetAwaiter().GetResult();
                // Only the issue's link back to Rfi 5 may be pending delete; the link to Submittal
                // 9 must be left alone.
                Assert.Equal(new[] { "5" }, issueLinks.Where(r => r.IsPendingDelete).Select(r => r.OtherEntityId));
            }
            finally
            {
                TestApp.SignOut();
            }
        }

        /// <summary>
        /// An unsent attachment on an Rfi of project 77 in enterprise 7; it has a ClientId but no
        /// server Id.
        /// </summary>
        private static Attachment PendingAttachment()
        {
            var attachment = new Attachment { ClientId = Guid.NewGuid(), EnterpriseId = 7, BusinessUnitId = 40000000001, ProjectId = 77, FileName = "site.jpg", FileType = "jpg", EntityType = AttachmentEntityType.Rfi };
            // Records "12" as the attachment's Rfi identifier in its entity identifier map.
            attachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string> { [AttachmentEntityType.Rfi] = "12" });
            return attachment;
        }

        /// <summary>
        /// Returns the repository mock along with the processor, so tests can verify
        /// UpdateFailedToSend and UpdateFromServer on it.
        /// </summary>
        private (AttachmentSyncProcessor, Mock<IAttachmentRepository>) AttachmentProcessor(Attachment pending, FileCacheService.StreamResult file)
        {
            var repository = new Mock<IAttachmentRepository>();
            // Exactly one attachment is pending send, the same one whose file the cache mock
            // returns.
            repository.Setup(r => r.GetAllAttachmentsPendingSend(It.IsAny<CancellationToken>())).ReturnsAsync(new List<Attachment> { pending });
            var cache = new Mock<IAttachmentCacheService>();
            // Only a call made for this attachment gets the given file result.
            cache.Setup(c => c.GetFileStreamResultAsync(pending)).ReturnsAsync(file);
            var processor = new AttachmentSyncProcessor
            {
                AttachmentRepository = repository.Object,
                AttachmentCacheService = cache.Object,
                RestService = _processor.RestService,
                TeamConnectionService = _processor.TeamConnectionService,
                EventAggregator = _processor.EventAggregator,
                Logger = _processor.Logger
            };
            return (processor, repository);
        }

        /// <summary>
        /// An HttpMessageHandler placed under HttpClient, so every request the RestService sends
        /// ends here: it is recorded and answered with whatever Respond builds.
        /// </summary>
        private class FakeServer : HttpMessageHandler
        {
            /// <summary>
            /// Must be set before a request arrives, because SendAsync invokes it directly.
            /// </summary>
            public Func<HttpRequestMessage, HttpResponseMessage> Respond { get; set; }

            /// <summary>
            /// Holds only the latest request, because SendAsync clears the list before each add;
            /// Body is null when the request has no content.
            /// </summary>
            public List<(HttpMethod Method, string Uri, string Authorization, string Body)> Requests { get; } = new List<(HttpMethod, string, string, string)>();

            /// <summary>
            /// Serialises with Newtonsoft.Json into a UTF-8 application/json body, in the
            /// MobileResponse shape the processors read.
            /// </summary>
            public static HttpResponseMessage Json(HttpStatusCode status, object body) =>
                new HttpResponseMessage(status) { Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json") };

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // The content is read before the lock, since C# does not allow await inside a lock
                // block.
                var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
                // Locked so that clearing and adding happen as one step if requests arrive at the
                // same time.
                lock (Requests)
                {
                    Requests.Clear();
                    Requests.Add((request.Method, request.RequestUri.ToString(), request.Headers.Authorization?.ToString(), body));
                }
                var response = Respond(request);
                // Sets RequestMessage so code inspecting the response can see which request it
                // answers.
                response.RequestMessage = request;
                return response;
            }
        }
    }

    /// <summary>
    /// The "Assigned to me" list: each hosted module keeps its own work items; the list runs
    /// soonest due first.
    /// </summary>
    public class CommonWorkItemListTests
    {
        /// <summary>
        /// A fixed base instant, so due and created dates are offsets from it and the expected
        /// order is the same on any day.
        /// </summary>
        private static readonly DateTimeOffset Today = new DateTimeOffset(2024, 5, 1, 0, 0, 0, TimeSpan.Zero);

        /// <summary>
        /// A daysDue of 0 means no due date, and EntityId defaults to the Id as text unless
        /// entityId is given; for example, Item(3, Rfi, daysDue: 0, daysCreated: 1) is an undated
        /// Rfi created one day after Today.
        /// </summary>
        private static WorkItem Item(long id, WorkItemEntityType type, int daysDue, int daysCreated = 0, string state = "1", long? entityId = null) => new WorkItem
        {
            Id = id,
            EntityId = (entityId ?? id).ToString(),
            EntityTypeId = (int)type,
            WorkflowStatus = state,
            DueDate = daysDue == 0 ? (DateTimeOffset?)null : Today.AddDays(daysDue),
            CreatedDate = Today.AddDays(daysCreated)
        };

        /// <summary>
        /// A mock module that keeps only work items of its own entity type whose WorkflowItemState
        /// is not 0.
        /// </summary>
        private static IHostedModuleItem Module(WorkItemEntityType type)
        {
            var module = new Mock<IHostedModuleItem>();
            module.Setup(m => m.FilterWorkItems(It.IsAny<List<WorkItem>>(), It.IsAny<CancellationToken>()))
                .Returns((List<WorkItem> all, CancellationToken ct) => Task.FromResult(all.Where(w => w.EntityTypeId == (int)type && w.WorkflowItemState != 0).ToList()));
            return module.Object;
        }

        /// <summary>
        /// The service gets two modules, Rfi and Issue, so a Submittal item has no module to keep
        /// it.
        /// </summary>
        private static WorkItemsService Service(params WorkItem[] stored)
        {
            var repository = new Mock<IWorkItemRepository>();
            repository.Setup(r => r.GetWorkItems(It.IsAny<CancellationToken>())).ReturnsAsync(stored.ToList());
            var modules = new Mock<IHostedModuleService>();
            modules.Setup(m => m.GetModuleItems()).Returns(new[] { Module(WorkItemEntityType.Rfi), Module(WorkItemEntityType.Issue) });
            return new WorkItemsService { WorkItemRepository = repository.Object, HostedModuleService = modules.Object };
        }

        [Fact]
        public async Task TheListKeepsWhatTheModulesShowSoonestDueFirstAndUndatedNewestLast()
        {
            // Dated items come first by due date: 2 (due in 2 days), then 1 (due in 9). Undated
            // items follow newest first: 4 (created day 5), then 3 (created day 1). Item 5, made
            // with state "0", is expected to be dropped, and Submittal item 6 has no module,
            // giving 2, 1, 4, 3.
            var service = Service(
                Item(1, WorkItemEntityType.Rfi, daysDue: 9),
                Item(2, WorkItemEntityType.Issue, daysDue: 2),
                Item(3, WorkItemEntityType.Rfi, daysDue: 0, daysCreated: 1),
                Item(4, WorkItemEntityType.Rfi, daysDue: 0, daysCreated: 5),
                Item(5, WorkItemEntityType.Rfi, daysDue: 1, state: "0"),
                Item(6, WorkItemEntityType.Submittal, daysDue: 1));

            var list = await service.GetWorkItemsAsync(CancellationToken.None);

            Assert.Equal(new long[] { 2, 1, 4, 3 }, list.Select(w => w.Id));
        }

        [Fact]
        public async Task AWorkItemIsFoundByTheRecordItStandsFor()
        {
            // Both items stand for entity 8, one as an Rfi and one as an Issue, so the lookup must
            // match on type as well as entity id.
            var service = Service(Item(1, WorkItemEntityType.Rfi, 3, entityId: 8), Item(2, WorkItemEntityType.Issue, 3, entityId: 8));

            // The ClientId is Guid.Empty and the ProjectIdentifier is empty, so only entity id and
            // type can select the item.
            var found = await service.GetWorkItemAsync(new ProjectItemIdentifier(8, Guid.Empty, WorkItemEntityType.Issue, new ProjectIdentifier()), CancellationToken.None);

            Assert.Equal(2, found.Id);
            // No stored item stands for entity 9, so the lookup gives null.
            Assert.Null(await service.GetWorkItemAsync(new ProjectItemIdentifier(9, Guid.Empty, WorkItemEntityType.Rfi, new ProjectIdentifier()), CancellationToken.None));
        }

        [Fact]
        public async Task AnAttachmentWaitingToSyncShowsTheFormItBelongsTo()
        {
            // A form on project 77; the attachment points at it only through ItemClientId.
            var form = new Form { ClientId = Guid.NewGuid(), EnterpriseId = 7, ProjectId = 77, ContextId = 3, TemplateName = "Daily safety walk" };
            var attachment = new Attachment { ClientId = Guid.NewGuid(), ItemClientId = form.ClientId, EnterpriseId = 7, FileName = "site.jpg", EntityType = AttachmentEntityType.Forms };
            var forms = new Mock<IFormRepository>();
            forms.Setup(r => r.ReadByClientId(form.ClientId, It.IsAny<CancellationToken>())).ReturnsAsync(form);
            // A plain Unity container holding only the form repository, so the service can resolve
            // IFormRepository through ContainerProvider.
            var container = new UnityContainer();
            container.RegisterInstance(forms.Object);
            var service = new SyncingEntityService { ContainerProvider = container, CustomResourceStringService = new Mock<ICustomResourceStringService>().Object };

            // Built with ProjectForm as the related work item type and the form's ClientId as the
            // item client id.
            var workItem = await service.BuildAssociatedWorkItem(new SyncingEntity(attachment, attachment.Id, attachment.FileName, SyncableEntityType.Attachment,
                attachment.EntityId, attachment.ItemClientId, WorkItemEntityType.ProjectForm, attachment.EnterpriseId));

            // The work item names the form by its ClientId text, and its ProjectId of 77 can only
            // come from the form, since the attachment sets none.
            Assert.Equal(form.ClientId.ToString(), workItem.EntityId);
            Assert.Equal(77, workItem.ProjectId);
        }
    }

    /// <summary>
    /// Reading what a page was opened with, including parameters that went through the text of a
    /// saved navigation stack.
    /// </summary>
    public class CommonNavigationParameterTests
    {
        [Fact]
        public void AnItemIdentifierSurvivesTheTextOfTheNavigationStack()
        {
            var identifier = new ProjectItemIdentifier(12, Guid.NewGuid(), WorkItemEntityType.Rfi, new ProjectIdentifier(3, 40000000001, 77));
            // The identifier's values are added as navigation parameters and then held in the
            // stack item's query text.
            var stackItem = new NavigationStackItem(CommonViews.HistoryPage, new NavigationParameters().AddProjectItemIdentifierParameters(identifier));

            // Parsing QueryParams again gives text values, so each one must be converted back; the
            // whole identifier, project included, must compare equal.
            var restored = new NavigationParameters(stackItem.QueryParams).GetProjectItemIdentifierFromParams(WorkItemEntityType.Rfi);

            Assert.Equal(identifier, restored);
        }

        [Fact]
        public void TextValuesAreReadAsTheTypeAsked()
        {
            var clientId = Guid.NewGuid();
            var parameters = new NavigationParameters
            {
                { "Guid", clientId.ToString() }, { "Type", "Issue" }, { "Number", "5" }, { "Blank", " " }
            };

            // Every value was stored as a string, and GetParameter converts it to the requested
            // type: Guid from its text, enum by member name, long from its digits.
            Assert.Equal(clientId, parameters.GetParameter<Guid>("Guid"));
            Assert.Equal(WorkItemEntityType.Issue, parameters.GetParameter<WorkItemEntityType>("Type"));
            Assert.Equal(5L, parameters.GetParameter<long>("Number"));
            // A whitespace-only value read as a nullable type gives null instead of failing.
            Assert.Null(parameters.GetParameter<int?>("Blank"));
        }

        [Fact]
        public void RemovingTheStateRestoreParameterKeepsTheOthers()
        {
            var identifier = new ProjectItemIdentifier(12, Guid.NewGuid(), WorkItemEntityType.Rfi, new ProjectIdentifier(3, 40000000001, 77));
            // ShouldRestoreState is added next to the identifier, so the test can check that
            // removing it leaves the other keys in place.
            var stackItem = new NavigationStackItem(CommonViews.HistoryPage, new NavigationParameters { { NavParams.ShouldRestoreState, true } }.AddProjectItemIdentifierParameters(identifier));

            stackItem.RemoveStateRestoreParam();

            var restored = new NavigationParameters(stackItem.QueryParams);
            Assert.False(restored.ShouldRestoreState());
            Assert.Equal(identifier, restored.GetProjectItemIdentifierFromParams(WorkItemEntityType.Rfi));
        }

        [Fact]
        public void AMissingOrUnreadableValueFailsOrFallsBack()
        {
            var parameters = new NavigationParameters { { "Number", "five" }, { "Blank", "" } };

            // Text that does not parse, an empty value and a missing key each throw
            // NavigationException when read as a non-nullable int.
            Assert.Throws<NavigationException>(() => parameters.GetParameter<int>("Number"));
            Assert.Throws<NavigationException>(() => parameters.GetParameter<int>("Blank"));
            Assert.Throws<NavigationException>(() => parameters.GetParameter<int>("Missing"));
            Assert.False(parameters.TryGetParameter("Missing", out int missing));
            // Unreadable text falls back to default(int), which is 0, instead of throwing.
            Assert.Equal(0, parameters.TryGetParameterWithDefault<int>("Number"));
            // With none of the project keys present, the project identifier is the default value.
            Assert.Equal(default, parameters.GetProjectIdentifierFromParams());
        }
    }

    /// <summary>
    /// A record read from the server and sent back through the app's AutoMapper configuration.
    /// </summary>
    public class CommonMappingTests
    {
        [Fact]
        public void AnRfiReadFromTheServerGoesBackWithItsIdsStateAndDates()
        {
            // Assert.Equal on DateTimeOffset compares the instant, so the date checks below pass
            // as long as the moment is kept, even if the mapping changes the offset.
            var dto = new RfiDto
            {
                Id = 501,
                ClientId = Guid.NewGuid(),
                EnterpriseId = 3,
                BusinessUnitId = 40000000001,
                ProjectId = 77,
                Number = "RFI-9",
                State = (int)WorkflowState.Sent,
                DueByDate = new DateTimeOffset(2024, 6, 3, 17, 0, 0, TimeSpan.FromHours(-5)),
                CreatedDateTime = new DateTimeOffset(2024, 5, 2, 9, 30, 0, TimeSpan.Zero),
                UpdatedDateTime = new DateTimeOffset(2024, 5, 4, 8, 0, 0, TimeSpan.Zero),
                AuthorGlobalUserId = Guid.NewGuid()
            };

            // Maps the server DTO to the app model and back again, the path a record read from the
            // server takes when it is sent back.
            var rfi = TeamMapper.Instance.Map<Rfi>(dto);
            var sent = TeamMapper.Instance.Map<RfiDto>(rfi);

            Assert.Equal(dto.ClientId, rfi.ClientId);
            Assert.Equal(WorkflowState.Sent, rfi.WorkflowState);
            Assert.Equal(dto.DueByDate, rfi.DateDue);
            Assert.Equal(dto.AuthorGlobalUserId, rfi.AuthorUserId);
            // Tuples compare element by element, so this one assert covers all the ids and the
            // number that must come back unchanged.
            Assert.Equal((dto.Id, dto.ClientId, dto.EnterpriseId, dto.BusinessUnitId, dto.ProjectId, dto.Number),
                (sent.Id, sent.ClientId, sent.EnterpriseId, sent.BusinessUnitId, sent.ProjectId, sent.Number));
            Assert.Equal((dto.State, dto.DueByDate, dto.CreatedDateTime, dto.UpdatedDateTime, dto.AuthorGlobalUserId),
                (sent.State, sent.DueByDate, sent.CreatedDateTime, sent.UpdatedDateTime, sent.AuthorGlobalUserId));
        }

        [Fact]
        public void ARecordWithoutAClientIdGetsOneOfItsOwn()
        {
            // A null ClientId in the DTO must still give the model a non-empty Guid, while the
            // server Id is kept.
            var rfi = TeamMapper.Instance.Map<Rfi>(new RfiDto { Id = 502, ClientId = null });

            Assert.NotEqual(Guid.Empty, rfi.ClientId);
            Assert.Equal(502, rfi.Id);
        }
    }
}
