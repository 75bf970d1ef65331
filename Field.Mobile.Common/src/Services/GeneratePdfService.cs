/*
 * Starts server-side PDF generation for an item and tracks each request as a locally stored
 * session. StartPdfGenerationAsync connects SignalR, posts the options, and saves a session in the
 * Generating state, keyed by the message id the server returns. Init subscribes
 * OnSignalRNotification to the event aggregator, and it must run before any completion can be
 * handled. When a notification matches a stored session and reports a status other than
 * Generating, the session is updated and saved. A success or failure bulletin is then published,
 * unless BulletinSuppressingItem identifies the same item.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Strings;
using Newtonsoft.Json;
using Unity;
using Prism.Events;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Services
{
    public class GeneratePdfService : BaseService, IGeneratePdfService
    {
        /// <summary>
        /// The icon file name used on both success and failure bulletins.
        /// </summary>
        public const string BulletinIcon = "pdf.png";

        [Dependency] public IRestService RestService { get; set; }
        [Dependency] public ISignalRService SignalRService { get; set; }
        [Dependency] public IEventAggregator EventAggregator { get; set; }
        [Dependency] public IGeneratePdfSessionRepository PdfSessionRepository { get; set; }
        [Dependency] public IBulletinService BulletinService { get; set; }
        /// <summary>
        /// Set by callers rather than injected. While it is empty, every finished session publishes
        /// a bulletin. While it names an item, that item's bulletins are held back.
        /// </summary>
        public ProjectItemIdentifier BulletinSuppressingItem { get; set; }

        public void Init()
        {
            // The handler is an async lambda, so the publisher does not wait for it. Each call to
            // Init adds another subscription.
            EventAggregator.GetEvent<SignalRNotificationEvent>().Subscribe(async x => await OnSignalRNotification(x));
        }
        private async Task OnSignalRNotification(SignalRNotifcationMessage message)
        {
            try
            {
                // A message with no JSON, or with a MessageId that isn't a Guid, is ignored.
                if (!string.IsNullOrEmpty(message.JsonMessage) && Guid.TryParse(message.MessageId, out var messageId))
                { 
                    var session = await PdfSessionRepository.Read(messageId);
                    var pdfMessage = JsonConvert.DeserializeObject<PdfGenerationResult>(message.JsonMessage);

                    // A message is ignored when no stored session has its id or when it still
                    // reports Generating. Only other statuses change the session.
                    if (session != null && pdfMessage != null && (PdfSessionStatus)pdfMessage.Status != PdfSessionStatus.Generating)
                    {
                        session.Status = (PdfSessionStatus)pdfMessage.Status;
                        session.FileName = pdfMessage.FileName;
                        // Only spaces are encoded. For example, "My Report.pdf" becomes
                        // "My%20Report.pdf".
                        session.Url = pdfMessage.Url?.Replace(" ", "%20");
                        
                        // The session is saved before the bulletin is published, so a failure
                        // while publishing (logged below) does not lose the new status.
                        await PdfSessionRepository.Upsert(session);

                        if(ShouldPublishBulletinForSession(session))
                        {
                            await PublishSessionBulletin(session);
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                Logger?.Log($"GeneratePdfService.OnSignalRNotification: Operation cancelled");
            }
            catch (Exception ex)
            {
                Logger?.Log($"{nameof(GeneratePdfService)}.{nameof(OnSignalRNotification)}: Exception caught: {ex}");
                //Unable to track exceptions, this could cause infinite loops when signalr/telemetry is at fault
            }
        }

        /// <summary>
        /// Returns false only when the session matches every identity field of
        /// BulletinSuppressingItem.
        /// </summary>
        private bool ShouldPublishBulletinForSession(GeneratePdfSession session)
        {
            //If there's nothing suppressed, then we always publish
            if (BulletinSuppressingItem.IsEmpty()) return true;

            // Despite its name, this local is true when the session belongs to the suppressed
            // item. That is why it is negated on return.
            var shouldPublish = (BulletinSuppressingItem.ItemId == session.ItemId
                                 && BulletinSuppressingItem.ItemEntityType == session.ItemType
                                 && BulletinSuppressingItem.ProjectId == session.ProjectId
                                 && BulletinSuppressingItem.BusinessUnitId == session.BusinessUnitId
                                 && BulletinSuppressingItem.EnterpriseId == session.EnterpriseId);

            // Client ids are compared only when both are set. For example, if they are non-empty
            // and differ, the match fails and the bulletin is published. If either one is
            // Guid.Empty, the client id is ignored.
            if (!session.ItemClientId.Equals(Guid.Empty) && !BulletinSuppressingItem.ItemClientId.Equals(Guid.Empty))
            {
                shouldPublish = shouldPublish && (BulletinSuppressingItem.ItemClientId == session.ItemClientId);
            }

            //Should publish if we aren't suppressing it
            return !shouldPublish;
        }

        /// <summary>
        /// Processes the PDF Generation session (of whatever status) and constructs a toast based on that status
        /// Then sends it to the BulletinService to be published on the EventAggregator
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        private async Task PublishSessionBulletin(GeneratePdfSession session)
        {
            Bulletin bulletin;
            
            // Every status other than Succeeded gets the failure bulletin.
            if (session.Status == PdfSessionStatus.Succeeded)
            {
               bulletin = GetSucceededBulletin(session);
            }
            else
            {
               bulletin = GetErroredBulletin(session);
            }
            
            await BulletinService.PublishBulletin(bulletin);
        }

        /// <summary>
        /// ClientId is set to the session's MessageId, which ties the bulletin to the generation
        /// request. The link is built from the stored, space-encoded Url.
        /// </summary>
        private Bulletin GetSucceededBulletin(GeneratePdfSession session)
        {
            return new Bulletin
                   {
                       ClientId = session.MessageId,
                       Icon = BulletinIcon,
                       Title = FieldLocalization.PdfCreated,
                       Body = session.FileName,
                       Timestamp = DateTimeOffset.UtcNow,
                       LinkText = FieldLocalization.OpenPdf_AllCaps,
                       Href = BulletinService.GetHrefForAsyncPdfResult(session.Url)
                   };
        }
        
        private Bulletin GetErroredBulletin(GeneratePdfSession session)
        {
            // The identifier is rebuilt from the session with an empty client id, so the Try Again
            // link leads back to the item itself.
            var piid = new ProjectItemIdentifier(session.ItemId, Guid.Empty, session.ItemType, new ProjectIdentifier(session));
            
            return new Bulletin
                   {
                       ClientId = session.MessageId,
                       Icon = BulletinIcon,
                       Title = FieldLocalization.FailedToCreatePdf,
                       Body = session.FileName,
                       Timestamp = DateTimeOffset.UtcNow,
                       LinkText = FieldLocalization.TryAgain,
                       Href = BulletinService.GetHrefForItemIdentifierNavigation(piid)
                   };
        }

        public async Task<Guid> StartPdfGenerationAsync(ProjectItemIdentifier generatePdfItemIdentifier, PdfGenerationOptionsDto options, CancellationToken token)
        {
            //Always make sure SignalR is connected before we start the PDF generation
            await SignalRService.Connect().ConfigureAwait(false);

            // The endpoint is derived from the item identifier plus the "GeneratePdf" action.
            var endpoint = RequestUriBuilder.BuildEndpoint(generatePdfItemIdentifier, "GeneratePdf");
            var response = await RestService.Post<PdfGenerationOptionsDto, MobileResponse<Guid>>(endpoint, options, token).ConfigureAwait(false);

            // A null response, a null or empty Guid, or an error flag is logged, tracked and
            // thrown, and no session is stored.
            if (response?.Result == null || response.Result == Guid.Empty || response.HasError)
            {
                var error = $"Error while starting pdf generation: {response?.ErrorMessage}";
                Logger.Log(error);
                Telemetry.TrackException($"{nameof(GeneratePdfService)}.{nameof(StartPdfGenerationAsync)}", new Exception(error));
                throw new Exception(error);
            }

            // The session starts as Generating. OnSignalRNotification later finds it by MessageId
            // to update it.
            var session = new GeneratePdfSession
            {
                MessageId = response.Result,
                EnterpriseId = generatePdfItemIdentifier.EnterpriseId,
                BusinessUnitId = generatePdfItemIdentifier.BusinessUnitId,
                ProjectId = generatePdfItemIdentifier.ProjectId,
                ItemId = generatePdfItemIdentifier.ItemId,
                ItemClientId = generatePdfItemIdentifier.ItemClientId,
                ItemType = generatePdfItemIdentifier.ItemEntityType,
                Status = PdfSessionStatus.Generating
            };

            await PdfSessionRepository.Create(session, token).ConfigureAwait(false);
            Logger.Log($"PDF Generation started, messageId: {response.Result}");
            return response.Result;
        }
    }
}
