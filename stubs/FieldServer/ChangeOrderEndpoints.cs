// Stands in for the field API's change management: the project's potential change orders (list,
// detail, create, update, delete, history, transfer), their items' costs, add-ons and markups
// with the totals worked out again on each change, comments, attachments and the lookups. A
// create, a header update and a line item's update or removal are confirmed through the change
// management hub (Notices) to the connection registered with AddSignalRId.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.ChangeManagement;
using Field.DTOs.ChangeManagement.Attachments;
using Field.DTOs.ChangeManagement.Comments;
using Field.DTOs.ChangeManagement.History;
using Field.DTOs.ChangeManagement.Lookups;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace FieldServer
{
    public static class ChangeOrderEndpoints
    {
        public static void Map(RouteGroupBuilder project, Api api)
        {
            var store = api.Store;
            var lookups = store.Lookups;
            var orders = project.MapGroup("/change/ChangeOrders");

            orders.MapPost("", (int ent, int proj) => api.Read(() =>
            {
                var items = store.ChangeOrderSummaries.Where(x => x.ProjectId == proj).OrderBy(x => x.Number).ToList();
                return api.Project(ent, proj) == null ? null : new PcoSummaryDto { Items = items, TotalRows = items.Count };
            }));
            orders.MapGet("/projectsettings", (int ent, int proj) => api.Read(() => api.Project(ent, proj) == null ? null : store.ChangeOrderSettings));
            orders.MapGet("/{id:guid}/Comments", (int proj, Guid id) => api.Read(() =>
            {
                var comments = store.ChangeOrderComments.Where(x => x.ChangeOrderId == id).OrderBy(x => x.Timestamp).ToList();
                return Find(api, proj, id) == null ? null : new PcoCommentsDto { Comments = comments, TotalCount = comments.Count };
            }));
            orders.MapGet("/{id:guid}/Source/{source}", (int proj, Guid id) => api.Read(() => Find(api, proj, id)));
            orders.MapPost("/Create", async (HttpContext c, int ent, int proj, Notices notices) =>
            {
                var sent = await Api.Body<PcoCreateDto>(c);
                return api.Write(() =>
                {
                    var type = sent == null ? null : Lookup(lookups.ChangeTypes, proj, sent.TypeId);
                    if (api.Project(ent, proj) == null || type == null)
                        return api.BadRequest<Guid>("A change order needs a type of the project", sent?.PotentialChangeOrderId);
                    var id = sent.PotentialChangeOrderId ?? Guid.NewGuid();
                    // The app files the create under the SignalRMessageId it sent.
                    notices.Change(c, proj, "CreatePotentialChangeOrder", sent.SignalRMessageId);
                    if (Find(api, proj, id) != null)
                        return api.Ok(id);
                    var status = sent.StatusId.HasValue ? Lookup(lookups.ChangeStatusCodes, proj, sent.StatusId.Value) : null;
                    var contract = sent.ContractId.HasValue ? Lookup(lookups.ChangeContracts, proj, sent.ContractId.Value) : null;
                    var number = sent.Number ?? $"PCO-{store.ChangeOrderSummaries.Where(x => x.ProjectId == proj).Count() + 1:000}";
                    store.ChangeOrders.Save(new PcoDto
                    {
                        Id = id, Type = type, Status = status, Contract = contract, OriginationDate = sent.OriginationDate ?? DateTime.UtcNow.Date,
                        Number = number, Title = sent.Title, Description = sent.Description, Priority = sent.Priority, Source = "Team",
                        Rom = sent.Rom, Items = new List<PcoItemDto>(), Attachments = new List<PcoAttachmentDto>(), Totals = new PcoTotalDto(), UpdatedDate = DateTime.UtcNow
                    });
                    store.ChangeOrderSummaries.Save(new PcoSummaryEntryDto
                    {
                        Id = id, Number = number, EnterpriseId = ent, ProjectId = proj, Type = type.Display, Status = status?.Display, Source = "Team",
                        Subject = sent.Title, Description = sent.Description, Customer = contract?.Display, OriginationDate = sent.OriginationDate ?? DateTime.UtcNow.Date, Rom = sent.Rom, ContractChangeAmount = 0
                    });
                    History(api, c, id, "Created", $"{number} created");
                    return api.Ok(id);
                });
            });
            orders.MapPost("/{id:guid}/Update", async (HttpContext c, int proj, Guid id, Notices notices) =>
            {
                var sent = await Api.Body<PcoUpdateDto>(c);
                return api.Write(() =>
                {
                    var order = Find(api, proj, id);
                    var summary = store.ChangeOrderSummaries.Find(id);
                    if (order == null || summary == null || sent == null)
                        return api.NotFound<Guid>();
                    if (order.IsCommitted)
                        return api.BadRequest<Guid>("A change order transferred to the ERP cannot be changed", id);
                    if (sent.Title != null) order.Title = summary.Subject = sent.Title.Value;
                    if (sent.Description != null) order.Description = summary.Description = sent.Description.Value;
                    if (sent.OriginationDate != null) order.OriginationDate = summary.OriginationDate = sent.OriginationDate.Value;
                    if (sent.Rom != null) order.Rom = summary.Rom = sent.Rom.Value;
                    if (sent.Priority != null) order.Priority = sent.Priority.Value;
                    if (sent.StatusId != null)
                    {
                        order.Status = sent.StatusId.Value.HasValue ? Lookup(lookups.ChangeStatusCodes, proj, sent.StatusId.Value.Value) : null;
                        summary.Status = order.Status?.Display;
                    }
                    if (sent.ContractId != null)
                    {
                        order.Contract = sent.ContractId.Value.HasValue ? Lookup(lookups.ChangeContracts, proj, sent.ContractId.Value.Value) : null;
                        summary.Customer = order.Contract?.Display;
                    }
                    order.UpdatedDate = DateTime.UtcNow;
                    store.ChangeOrderSummaries.Save(summary);
                    store.ChangeOrders.Save(order);
                    var message = History(api, c, id, "Updated", $"{summary.Number} updated");
                    notices.Change(c, proj, "UpdatePotentialChangeOrderHeader", message);
                    return api.Ok(message);
                });
            });
            orders.MapPost("/{id:guid}/delete", (int proj, Guid id) => api.Write(() =>
            {
                var order = Find(api, proj, id);
                if (order == null)
                    return api.NotFound<Guid>();
                if (order.IsCommitted)
                    return api.BadRequest<Guid>("A change order transferred to the ERP cannot be deleted", id);
                store.ChangeOrders.Delete(id);
                store.ChangeOrderSummaries.Delete(id);
                return api.Ok(id);
            }));
            // The change hub's connection id that the project's (or the order's) confirmations go
            // to; the change order named must exist.
            async Task<IResult> AddSignalRId(HttpContext c, int proj, Notices notices, Func<bool> exists)
            {
                var connectionId = await Api.Body<string>(c);
                return api.Write(() =>
                {
                    if (!exists())
                        return api.NotFound<object>();
                    notices.Register(c, proj, connectionId);
                    return api.Ok<object>(null);
                });
            }
            orders.MapPost("/AddSignalRId", (HttpContext c, int ent, int proj, Notices notices) => AddSignalRId(c, proj, notices, () => api.Project(ent, proj) != null));
            orders.MapPost("/{id:guid}/AddSignalRId", (HttpContext c, int proj, Guid id, Notices notices) => AddSignalRId(c, proj, notices, () => Find(api, proj, id) != null));
            orders.MapGet("/{id:guid}/History", (int proj, Guid id) => api.Read(() => Find(api, proj, id) == null ? null : new PcoHistoryDto
            {
                HistoryLog = store.ChangeOrderHistory.Where(x => x.ChangeOrderId == id).OrderByDescending(x => x.Time).ToList()
            }));
            orders.MapPost("/{id:guid}/TransferToERP", (HttpContext c, int proj, Guid id) => api.Write(() =>
            {
                var order = Find(api, proj, id);
                var summary = store.ChangeOrderSummaries.Find(id);
                if (order == null || summary == null)
                    return api.NotFound<object>();
                if (order.IsCommitted)
                    return api.BadRequest<object>("The change order was already transferred", id);
                order.IsCommitted = true;
                order.ErpKeyMapping = summary.Number;
                order.UpdatedDate = DateTime.UtcNow;
                store.ChangeOrders.Save(order);
                History(api, c, id, "TransferToERP", $"{summary.Number} transferred");
                return api.Ok<object>(id);
            }));

            orders.MapPost("/{id:guid}/ChangeOrderItems/Create", async (HttpContext c, int proj, Guid id) =>
            {
                var sent = await Api.Body<PcoItemCreateDto>(c);
                return api.Write(() =>
                {
                    var order = Find(api, proj, id);
                    if (order == null || sent == null)
                        return api.NotFound<PcoItemCreateReponseDto>();
                    if (order.IsCommitted)
                        return api.BadRequest<PcoItemCreateReponseDto>("A change order transferred to the ERP cannot be changed", id);
                    if (string.IsNullOrWhiteSpace(sent.Number))
                        return api.BadRequest<PcoItemCreateReponseDto>("A line item needs a number", sent.PotentialChangeOrderItemId);
                    order.Items ??= new List<PcoItemDto>();
                    var orderItem = order.Items.FirstOrDefault(x => x.Id == sent.PotentialChangeOrderItemId);
                    if (orderItem == null)
                    {
                        orderItem = new PcoItemDto
                        {
                            Id = sent.PotentialChangeOrderItemId ?? Guid.NewGuid(), ChangeOrderId = id, Number = sent.Number, ApprovedDate = sent.ApprovalDate,
                            CostItems = new List<PcoCostDto>(), AddOnItems = new List<PcoAddOnDto>(), MarkupItems = new List<PcoMarkupDto>()
                        };
                        SetItem(lookups, proj, orderItem, sent.Description, (double?)sent.FixedTotal, sent.Notes, sent.NotesHtml, (double?)sent.Quantity, sent.ScheduleImpact,
                            sent.ScheduleOfValuesId, sent.StatusId, sent.UnitOfMeasureId, (double?)sent.UnitPrice);
                        order.Items.Add(orderItem);
                        Recalculate(api, order);
                        History(api, c, id, "Updated", $"Line item {orderItem.Number} added");
                    }
                    return api.Ok(new PcoItemCreateReponseDto { Id = orderItem.Id, DefaultAddOns = new List<PcoAddOnDto>() });
                });
            });
            orders.MapPost("/{id:guid}/ChangeOrderItems/{itemId:guid}/Update", async (HttpContext c, int proj, Guid id, Guid itemId, Notices notices) =>
            {
                var sent = await Api.Body<PcoItemUpdateDto>(c);
                return api.Write(() => ChangeItem<object>(api, c, proj, id, itemId, sent == null, orderItem =>
                {
                    if (sent.ApprovalDate != null) orderItem.ApprovedDate = sent.ApprovalDate.Value;
                    SetItem(lookups, proj, orderItem, sent.Description == null ? orderItem.Description : sent.Description.Value,
                        sent.FixedTotal == null ? orderItem.FixedTotal : (double?)sent.FixedTotal.Value,
                        sent.Notes == null ? orderItem.Notes : sent.Notes.Value, sent.NotesHtml == null ? orderItem.NotesHtml : sent.NotesHtml.Value,
                        sent.Quantity == null ? orderItem.Quantity : (double?)sent.Quantity.Value, sent.ScheduleImpact == null ? orderItem.ScheduleImpact : sent.ScheduleImpact.Value,
                        Or(sent.ScheduleOfValuesId, orderItem.ContractBillingItem?.Id), Or(sent.StatusId, orderItem.Status?.Id), Or(sent.UnitOfMeasureId, orderItem.UnitOfMeasure?.Id),
                        sent.UnitPrice == null ? orderItem.UnitPrice : (double?)sent.UnitPrice.Value);
                    notices.Change(c, proj, "UpdatePotentialChangeOrderItem", orderItem.Id);
                    return () => (object)orderItem.Id;
                }));
            });
            orders.MapPost("/{id:guid}/ChangeOrderItems/{itemId:guid}/Delete", (HttpContext c, int proj, Guid id, Guid itemId, Notices notices) => api.Write(() =>
                ChangeItem<object>(api, c, proj, id, itemId, false, orderItem =>
                {
                    notices.Change(c, proj, "RemovePotentialChangeOrderItem", itemId);
                    return () => (object)(Find(api, proj, id).Items.Remove(orderItem) ? itemId : Guid.Empty);
                })));

            var item = orders.MapGroup("/{id:guid}/ChangeOrderItems/{itemId:guid}");
            item.MapPost("/Costs/Create", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PcoCostCreateDto>(c);
                return api.Write(() => ChangeItem<PcoCostCreateResponseDto>(api, c, proj, id, itemId, sent == null, orderItem =>
                {
                    var cost = new PcoCostDto { Id = sent.Id ?? Guid.NewGuid() };
                    orderItem.CostItems.RemoveAll(x => x.Id == cost.Id);
                    orderItem.CostItems.Add(cost);
                    SetCost(lookups, proj, cost, sent.PhaseCostTypeId, sent.UnitOfMeasureId, sent.VendorId, sent.PurchaseOrderId, sent.PurchaseOrderItemId, sent.SubcontractId, sent.SubcontractItemId);
                    cost.Quantity = sent.Quantity; cost.CostPerUnit = sent.CostPerUnit; cost.Hours = sent.Hours; cost.CostPerHour = sent.CostPerHour;
                    cost.HoursPerUnit = sent.HoursPerUnit; cost.Estimate = sent.Estimate; cost.PurchaseOrderAmount = sent.PurchaseOrderAmount; cost.SubcontractAmount = sent.SubcontractAmount;
                    return () => new PcoCostCreateResponseDto { Id = cost.Id, Markup = MarkupFor(orderItem, cost) };
                }));
            });
            item.MapPost("/Costs/Update", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PcoCostUpdateDto>(c);
                return api.Write(() => ChangeItem<PcoCostUpdateResponseDto>(api, c, proj, id, itemId, sent == null, orderItem =>
                {
                    var cost = orderItem.CostItems.FirstOrDefault(x => x.Id == sent.Id);
                    if (cost == null)
                        return null;
                    SetCost(lookups, proj, cost, Or(sent.PhaseCostTypeId, cost.CostType?.Id), Or(sent.UnitOfMeasureId, cost.UnitOfMeasure?.Id), Or(sent.VendorId, cost.Vendor?.Id),
                        Or(sent.PurchaseOrderId, cost.PurchaseOrder?.Id), Or(sent.PurchaseOrderItemId, cost.PurchaseOrderItem?.Id), Or(sent.SubcontractId, cost.Subcontract?.Id), Or(sent.SubcontractItemId, cost.SubcontractItem?.Id));
                    cost.Quantity = Or(sent.Quantity, cost.Quantity); cost.CostPerUnit = Or(sent.CostPerUnit, cost.CostPerUnit); cost.Hours = Or(sent.Hours, cost.Hours);
                    cost.CostPerHour = Or(sent.CostPerHour, cost.CostPerHour); cost.HoursPerUnit = Or(sent.HoursPerUnit, cost.HoursPerUnit); cost.Estimate = Or(sent.Estimate, cost.Estimate);
                    cost.PurchaseOrderAmount = Or(sent.PurchaseOrderAmount, cost.PurchaseOrderAmount); cost.SubcontractAmount = Or(sent.SubcontractAmount, cost.SubcontractAmount);
                    return () => new PcoCostUpdateResponseDto { Id = cost.Id, Markup = MarkupFor(orderItem, cost) };
                }));
            });
            item.MapPost("/Costs/Delete", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PcoCostDeleteDto>(c);
                return api.Write(() => ChangeItem<object>(api, c, proj, id, itemId, sent == null, orderItem =>
                    orderItem.CostItems.RemoveAll(x => x.Id == sent.Id) == 0 ? null : () => sent.Id));
            });
            item.MapPost("/Costs/Order", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PCOOrderItems>(c);
                return api.Write(() => ChangeItem<object>(api, c, proj, id, itemId, sent?.Ids == null, orderItem =>
                {
                    orderItem.CostItems = orderItem.CostItems.OrderBy(x => Position(sent.Ids, x.Id)).ToList();
                    return () => sent.Ids;
                }));
            });
            item.MapPost("/AddOns/Create", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PcoAddOnCreateDto>(c);
                return api.Write(() => ChangeItem<PcoAddOnCreateReponseDto>(api, c, proj, id, itemId, sent == null, orderItem =>
                {
                    var code = sent.ProjectAddOnId.HasValue ? Lookup(lookups.ChangeAddOns, proj, sent.ProjectAddOnId.Value) : null;
                    var addOn = new PcoAddOnDto
                    {
                        Id = sent.Id ?? Guid.NewGuid(), AddOnCode = code, Name = code?.Display, BasisId = code?.Basis,
                        Basis = code?.Basis, BasisCostType = code?.BasisCostType, CalcMethod = code?.CalcMethod,
                        AddOnAmount = sent.AddOnAmount ?? code?.AddOnAmount, AddOnPercent = sent.AddOnPercent ?? code?.AddOnPercent,
                        CostType = sent.PhaseCostTypeId.HasValue ? Lookup(lookups.ChangeCostTypes, proj, sent.PhaseCostTypeId.Value) : null,
                        roundToWholeDollar = code?.RoundToWholeDollar ?? false
                    };
                    orderItem.AddOnItems.RemoveAll(x => x.Id == addOn.Id);
                    orderItem.AddOnItems.Add(addOn);
                    return () => new PcoAddOnCreateReponseDto { Id = addOn.Id };
                }));
            });
            item.MapPost("/AddOns/Update", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PcoAddOnUpdateDto>(c);
                return api.Write(() => ChangeItem<object>(api, c, proj, id, itemId, sent == null, orderItem =>
                {
                    var addOn = orderItem.AddOnItems.FirstOrDefault(x => x.Id == sent.Id);
                    if (addOn == null)
                        return null;
                    if (sent.ProjectAddOnId != null)
                    {
                        addOn.AddOnCode = sent.ProjectAddOnId.Value.HasValue ? Lookup(lookups.ChangeAddOns, proj, sent.ProjectAddOnId.Value.Value) : null;
                        addOn.Name = addOn.AddOnCode?.Display;
                        addOn.Basis = addOn.BasisId = addOn.AddOnCode?.Basis;
                        addOn.BasisCostType = addOn.AddOnCode?.BasisCostType;
                        addOn.CalcMethod = addOn.AddOnCode?.CalcMethod;
                    }
                    if (sent.PhaseCostTypeId != null)
                        addOn.CostType = sent.PhaseCostTypeId.Value.HasValue ? Lookup(lookups.ChangeCostTypes, proj, sent.PhaseCostTypeId.Value.Value) : null;
                    addOn.AddOnAmount = Or(sent.AddOnAmount, addOn.AddOnAmount);
                    addOn.AddOnPercent = Or(sent.AddOnPercent, addOn.AddOnPercent);
                    return () => addOn.Id;
                }));
            });
            item.MapPost("/AddOns/Delete", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PcoAddOnDeleteDto>(c);
                return api.Write(() => ChangeItem<object>(api, c, proj, id, itemId, sent == null, orderItem =>
                    orderItem.AddOnItems.RemoveAll(x => x.Id == sent.Id) == 0 ? null : () => sent.Id));
            });
            item.MapPost("/AddOns/Order", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PCOOrderItems>(c);
                return api.Write(() => ChangeItem<object>(api, c, proj, id, itemId, sent?.Ids == null, orderItem =>
                {
                    orderItem.AddOnItems = orderItem.AddOnItems.OrderBy(x => Position(sent.Ids, x.Id)).ToList();
                    return () => sent.Ids;
                }));
            });
            item.MapPost("/Markups/Update", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PcoMarkupUpdateDto>(c);
                return api.Write(() => ChangeItem<object>(api, c, proj, id, itemId, sent == null, orderItem =>
                {
                    var markup = orderItem.MarkupItems.FirstOrDefault(x => x.Id == sent.Id);
                    if (markup == null)
                        return null;
                    markup.MarkupPercent = Or(sent.MarkupPercent, markup.MarkupPercent);
                    return () => markup.Id;
                }));
            });
            item.MapPost("/Markups/Order", async (HttpContext c, int proj, Guid id, Guid itemId) =>
            {
                var sent = await Api.Body<PCOOrderItems>(c);
                return api.Write(() => ChangeItem<object>(api, c, proj, id, itemId, sent?.Ids == null, orderItem =>
                {
                    orderItem.MarkupItems = orderItem.MarkupItems.OrderBy(x => Position(sent.Ids, x.Id)).ToList();
                    return () => sent.Ids;
                }));
            });

            orders.MapPost("/{id:guid}/comments/Create", async (HttpContext c, int ent, int proj, Guid id) =>
            {
                var sent = await Api.Body<PcoCommentCreateDto>(c);
                return api.Write(() =>
                {
                    if (Find(api, proj, id) == null)
                        return api.NotFound<PcoCommentCreateResponseDto>();
                    if (string.IsNullOrWhiteSpace(sent?.Comment))
                        return api.BadRequest<PcoCommentCreateResponseDto>("A comment needs some text", sent?.Id);
                    var profile = store.Profiles.Find(Api.User(c));
                    var comment = store.ChangeOrderComments.Save(new PcoCommentDto
                    {
                        Id = sent.Id ?? Guid.NewGuid(), ChangeOrderId = id, Comment = sent.Comment, CommentHtml = sent.CommentHtml, EnterpriseId = ent, ProjectId = proj,
                        Timestamp = DateTime.UtcNow, UserId = Api.User(c), UserFullName = profile == null ? api.SignIn.Email : $"{profile.FirstName} {profile.LastName}",
                        UserOrganization = profile?.OrganizationName
                    });
                    return api.Ok(new PcoCommentCreateResponseDto
                    {
                        Id = comment.Id, ActionDate = comment.Timestamp, ActionUserId = comment.UserId, Comment = comment.Comment, CommentHtml = comment.CommentHtml,
                        UserFullName = comment.UserFullName, UserOrganization = comment.UserOrganization
                    });
                });
            });
            orders.MapPost("/{id:guid}/comments/Update", async (HttpContext c, int proj, Guid id) =>
            {
                var sent = await Api.Body<PcoCommentUpdateDto>(c);
                return api.Write(() =>
                {
                    var comment = sent == null ? null : store.ChangeOrderComments.Find(sent.Id);
                    if (Find(api, proj, id) == null || comment == null || comment.ChangeOrderId != id)
                        return api.NotFound<PcoCommentUpdateResponseDto>();
                    if (comment.UserId != Api.User(c))
                        return Api.Json(api.Error<PcoCommentUpdateResponseDto>(HttpStatusCode.Forbidden, "Only the author can change a comment", sent.Id), StatusCodes.Status403Forbidden);
                    comment.Comment = sent.Comment;
                    comment.CommentHtml = sent.CommentHtml;
                    comment.IsEdited = true;
                    comment.Timestamp = DateTime.UtcNow;
                    store.ChangeOrderComments.Save(comment);
                    return api.Ok(new PcoCommentUpdateResponseDto { Id = comment.Id, ActionDate = comment.Timestamp, ActionUserId = comment.UserId, Comment = comment.Comment, CommentHtml = comment.CommentHtml });
                });
            });
            orders.MapPost("/{id:guid}/comments/delete", async (HttpContext c, int proj, Guid id) =>
            {
                var sent = await Api.Body<PcoCommentDeleteDto>(c);
                return api.Write(() =>
                {
                    var comment = sent == null ? null : store.ChangeOrderComments.Find(sent.Id);
                    if (Find(api, proj, id) == null || comment == null || comment.ChangeOrderId != id)
                        return api.NotFound<object>();
                    store.ChangeOrderComments.Delete(comment.Id);
                    return api.Ok<object>(comment.Id);
                });
            });

            orders.MapPost("/{id:guid}/attachments/Create", async (HttpContext c, int ent, int proj, Guid id) =>
            {
                var sent = await Api.Body<PcoAttachmentCreateDto>(c);
                return api.Write(() =>
                {
                    var order = Find(api, proj, id);
                    if (order == null)
                        return api.NotFound<PcoAttachmentCreateResponseDto>();
                    if (sent?.FileBytes == null)
                        return api.BadRequest<PcoAttachmentCreateResponseDto>("No file sent", sent?.Id);
                    var profile = store.Profiles.Find(Api.User(c));
                    var attachment = new PcoAttachmentDto
                    {
                        Id = sent.Id ?? Guid.NewGuid(), ChangeOrderId = id, ContentType = sent.ContentType, EnterpriseId = ent, ProjectId = proj, Name = sent.Name,
                        Size = sent.FileBytes.Length, StorageId = Guid.NewGuid(), UploadedUserId = Api.User(c), UploadedDateTime = DateTime.UtcNow, Version = 1,
                        UploadedUserName = profile == null ? api.SignIn.Email : $"{profile.FirstName} {profile.LastName}", UploadedUserOrganization = profile?.OrganizationName
                    };
                    store.Blobs[BlobKey(attachment)] = sent.FileBytes;
                    order.Attachments ??= new List<PcoAttachmentDto>();
                    order.Attachments.RemoveAll(x => x.Id == attachment.Id);
                    order.Attachments.Add(attachment);
                    store.ChangeOrders.Save(order);
                    var answer = Newtonsoft.Json.JsonConvert.DeserializeObject<PcoAttachmentCreateResponseDto>(Newtonsoft.Json.JsonConvert.SerializeObject(attachment));
                    answer.Sas = api.BlobSas(c, BlobKey(attachment));
                    return api.Ok(answer);
                });
            });
            orders.MapPost("/{id:guid}/attachments/delete", async (HttpContext c, int proj, Guid id) =>
            {
                var sent = await Api.Body<PcoAttachmentDeleteDto>(c);
                return api.Write(() =>
                {
                    var order = Find(api, proj, id);
                    var attachment = order?.Attachments?.FirstOrDefault(x => x.Id == sent?.Id);
                    if (attachment == null)
                        return api.NotFound<object>();
                    order.Attachments.Remove(attachment);
                    store.Blobs.Remove(BlobKey(attachment));
                    store.ChangeOrders.Save(order);
                    return api.Ok<object>(attachment.Id);
                });
            });
            orders.MapGet("/{id:guid}/attachments/{attachmentId:guid}", (HttpContext c, int proj, Guid id, Guid attachmentId) => api.Read(() =>
                Find(api, proj, id)?.Attachments?.FirstOrDefault(x => x.Id == attachmentId) is PcoAttachmentDto attachment ? api.BlobSas(c, BlobKey(attachment)) : null));

            var lookup = project.MapGroup("/change/Lookup");
            lookup.MapGet("/UnitOfMeasures", (int proj) => api.Read(() => Of(lookups.ChangeUnitsOfMeasure, proj)));
            lookup.MapGet("/Contracts", (int proj) => api.Read(() => Of(lookups.ChangeContracts, proj)));
            lookup.MapGet("/Types", (int proj) => api.Read(() => Of(lookups.ChangeTypes, proj)));
            lookup.MapGet("/Phases", (int proj) => api.Read(() => Of(lookups.ChangePhases, proj)));
            lookup.MapGet("/ScheduleOfValues", (int proj) => api.Read(() => Of(lookups.ChangeScheduleOfValues, proj)));
            lookup.MapGet("/StatusCodes", (int proj) => api.Read(() => Of(lookups.ChangeStatusCodes, proj)));
            lookup.MapGet("/AddOns", (int proj) => api.Read(() => Of(lookups.ChangeAddOns, proj)));
            lookup.MapGet("/Vendors", (int proj) => api.Read(() => Of(lookups.ChangeVendors, proj)));
            lookup.MapGet("/Phases/{phaseCode}/CostTypes", (int proj, string phaseCode) => api.Read(() =>
                Of(lookups.ChangeCostTypes, proj).Where(x => string.Equals(x.PhaseCode, Uri.UnescapeDataString(phaseCode), StringComparison.OrdinalIgnoreCase)).ToList()));
            lookup.MapGet("/Vendors/{vendorId:guid}/PurchaseOrders", (int proj, Guid vendorId) => api.Read(() => Of(lookups.ChangePurchaseOrders, proj).Where(x => x.VendorId == vendorId).ToList()));
            lookup.MapGet("/Vendors/{vendorId:guid}/Subcontracts", (int proj, Guid vendorId) => api.Read(() => Of(lookups.ChangeSubcontracts, proj).Where(x => x.VendorId == vendorId).ToList()));
            lookup.MapGet("/PurchaseOrders/{orderId:guid}/CostTypes/{costTypeId:guid}/PurchaseOrderItems", (int proj, Guid orderId, Guid costTypeId) => api.Read(() =>
                Of(lookups.ChangePurchaseOrderItems, proj).Where(x => x.PurchaseOrderId == orderId && x.PhaseCostTypeId == costTypeId).ToList()));
            lookup.MapGet("/Subcontracts/{subcontractId:guid}/CostTypes/{costTypeId:guid}/SubcontractItems", (int proj, Guid subcontractId, Guid costTypeId) => api.Read(() =>
                Of(lookups.ChangeSubcontractItems, proj).Where(x => x.SubcontractId == subcontractId && x.PhaseCostTypeId == costTypeId).ToList()));
        }

        static PcoDto Find(Api api, int projectId, Guid id) =>
            api.Store.ChangeOrderSummaries.Find(id) is PcoSummaryEntryDto summary && summary.ProjectId == projectId ? api.Store.ChangeOrders.Find(id) : null;

        static List<T> Of<T>(List<T> list, int projectId) where T : PcoLookupDto =>
            (list ?? new List<T>()).Where(x => (long)((dynamic)x).ProjectId == projectId).ToList();

        static T Lookup<T>(List<T> list, int projectId, Guid id) where T : PcoLookupDto => Of(list, projectId).FirstOrDefault(x => x.Id == id);

        static string Code(string display) => display?.Split('-')[0].Trim().ToUpperInvariant();

        static int Position(List<Guid> ids, Guid id) => ids.IndexOf(id) < 0 ? int.MaxValue : ids.IndexOf(id);

        static decimal? Or(DecimalValue value, decimal? current) => value == null ? current : value.Value;

        static Guid? Or(GuidValue value, Guid? current) => value == null ? current : value.Value;

        static string BlobKey(PcoAttachmentDto attachment) => $"changeorders/{attachment.StorageId}/{attachment.Name}";

        static Guid History(Api api, HttpContext context, Guid id, string action, string summary)
        {
            var profile = api.Store.Profiles.Find(Api.User(context));
            var entry = api.Store.ChangeOrderHistory.Save(new PcoHistoryEntryDto
            {
                Id = api.Store.NextId(), ChangeOrderId = id, Action = action, Summary = summary, Time = DateTime.UtcNow, UserId = Api.User(context),
                UserFullName = profile == null ? api.SignIn.Email : $"{profile.FirstName} {profile.LastName}", UserOrganization = profile?.OrganizationName
            });
            return Guid.NewGuid();
        }

        static void SetCost(FieldData lookups, int projectId, PcoCostDto cost, Guid? costTypeId, Guid? unitId, Guid? vendorId, Guid? purchaseOrderId, Guid? purchaseOrderItemId, Guid? subcontractId, Guid? subcontractItemId)
        {
            cost.CostType = costTypeId.HasValue ? Lookup(lookups.ChangeCostTypes, projectId, costTypeId.Value) : null;
            cost.Phase = cost.CostType == null ? null : Of(lookups.ChangePhases, projectId).FirstOrDefault(x => x.Code == cost.CostType.PhaseCode);
            cost.UnitOfMeasure = unitId.HasValue ? Lookup(lookups.ChangeUnitsOfMeasure, projectId, unitId.Value) : null;
            cost.Vendor = vendorId.HasValue ? Lookup(lookups.ChangeVendors, projectId, vendorId.Value) : null;
            cost.PurchaseOrder = purchaseOrderId.HasValue ? Lookup(lookups.ChangePurchaseOrders, projectId, purchaseOrderId.Value) : null;
            cost.PurchaseOrderItem = purchaseOrderItemId.HasValue ? Lookup(lookups.ChangePurchaseOrderItems, projectId, purchaseOrderItemId.Value) : null;
            cost.Subcontract = subcontractId.HasValue ? Lookup(lookups.ChangeSubcontracts, projectId, subcontractId.Value) : null;
            var subcontractItem = subcontractItemId.HasValue ? Lookup(lookups.ChangeSubcontractItems, projectId, subcontractItemId.Value) : null;
            cost.SubcontractItem = subcontractItem == null ? null : new PcoLookupSubcontractDto { Id = subcontractItem.Id, Code = subcontractItem.Code, Display = subcontractItem.Display, EnterpriseId = subcontractItem.EnterpriseId, ProjectId = subcontractItem.ProjectId, VendorId = cost.Vendor?.Id ?? Guid.Empty };
        }

        static void SetItem(FieldData lookups, int projectId, PcoItemDto item, string description, double? fixedTotal, string notes, string notesHtml, double? quantity, int? scheduleImpact,
            Guid? scheduleOfValuesId, Guid? statusId, Guid? unitId, double? unitPrice)
        {
            item.Description = description; item.FixedTotal = fixedTotal; item.Notes = notes; item.NotesHtml = notesHtml;
            item.Quantity = quantity; item.ScheduleImpact = scheduleImpact; item.UnitPrice = unitPrice;
            item.ContractBillingItem = scheduleOfValuesId.HasValue ? Lookup(lookups.ChangeScheduleOfValues, projectId, scheduleOfValuesId.Value) : null;
            item.Status = statusId.HasValue ? Lookup(lookups.ChangeStatusCodes, projectId, statusId.Value) : null;
            item.UnitOfMeasure = unitId.HasValue ? Lookup(lookups.ChangeUnitsOfMeasure, projectId, unitId.Value) : null;
        }

        /// <summary>
        /// The markup row of the cost's cost type, added when the item has none yet.
        /// </summary>
        static PcoMarkupDto MarkupFor(PcoItemDto item, PcoCostDto cost)
        {
            if (cost.CostType == null)
                return null;
            var markup = item.MarkupItems.FirstOrDefault(x => x.CostType?.Id == cost.CostType.Id);
            if (markup == null)
                item.MarkupItems.Add(markup = new PcoMarkupDto { Id = Guid.NewGuid(), CostType = cost.CostType, MarkupPercent = 0 });
            return markup;
        }

        /// <summary>
        /// Changes one item of a change order; a change that returns null found nothing to change.
        /// Totals are then worked out again: each cost from its amounts, markups on the costs of
        /// their cost type, add-ons as an amount or a percent of their basis.
        /// </summary>
        static IResult ChangeItem<T>(Api api, HttpContext context, int projectId, Guid id, Guid itemId, bool noBody, Func<PcoItemDto, Func<T>> change)
        {
            var order = Find(api, projectId, id);
            var item = order?.Items?.FirstOrDefault(x => x.Id == itemId);
            if (item == null || noBody)
                return api.NotFound<T>();
            if (order.IsCommitted)
                return api.BadRequest<T>("A change order transferred to the ERP cannot be changed", id);
            item.CostItems ??= new List<PcoCostDto>();
            item.AddOnItems ??= new List<PcoAddOnDto>();
            item.MarkupItems ??= new List<PcoMarkupDto>();
            var answer = change(item);
            if (answer == null)
                return api.NotFound<T>();
            var result = answer();
            Recalculate(api, order);
            return api.Ok(result);
        }

        static void Recalculate(Api api, PcoDto order)
        {
            foreach (var item in order.Items)
            {
                foreach (var cost in item.CostItems)
                    cost.Total = cost.Estimate ?? (cost.Quantity ?? 0) * (cost.CostPerUnit ?? 0) + (cost.Hours ?? 0) * (cost.CostPerHour ?? 0) + (cost.PurchaseOrderAmount ?? 0) + (cost.SubcontractAmount ?? 0);
                foreach (var markup in item.MarkupItems)
                {
                    markup.NetAmount = item.CostItems.Where(x => x.CostType?.Id == markup.CostType?.Id).Sum(x => x.Total ?? 0);
                    // Percents are fractions, as the app keeps them (0.1 is 10%).
                    markup.MarkupAmount = markup.NetAmount * (markup.MarkupPercent ?? 0);
                    markup.Total = markup.RoundToWholeDollar ? Math.Round(markup.MarkupAmount ?? 0) : markup.MarkupAmount;
                }
                var costTotal = item.CostItems.Sum(x => x.Total ?? 0);
                var markupTotal = item.MarkupItems.Sum(x => x.Total ?? 0);
                foreach (var addOn in item.AddOnItems)
                {
                    // The codes of the app (ChangeMgmtConstants), read as the app does (the text
                    // before a dash, any case): the basis is the costs (C), the costs of the
                    // add-on's cost type (CT) or the costs and their markups (CM); a percentage
                    // (PC) is that fraction of the basis, a fixed add-on (FX) keeps its amount.
                    var basis = Code(addOn.Basis);
                    addOn.NetAmount = basis == "C" ? costTotal
                        : basis == "CT" ? item.CostItems.Where(x => x.CostType?.Id == addOn.CostType?.Id).Sum(x => x.Total ?? 0)
                        : basis == "CM" ? costTotal + markupTotal : 0;
                    var total = Code(addOn.CalcMethod) == "PC" ? addOn.NetAmount * (addOn.AddOnPercent ?? 0) : addOn.AddOnAmount ?? 0;
                    addOn.AddOnAmount = addOn.Total = addOn.roundToWholeDollar ? Math.Round(total ?? 0) : total;
                }
                item.CostTotal = (double)costTotal;
                item.MarkupTotal = (double)markupTotal;
                item.AddOnTotal = (double)item.AddOnItems.Sum(x => x.Total ?? 0);
                item.CalculatedTotal = item.CostTotal + item.MarkupTotal + item.AddOnTotal;
            }
            order.Totals ??= new PcoTotalDto();
            order.Totals.CostTotal = (decimal)order.Items.Sum(x => x.CostTotal);
            order.Totals.MarkupTotal = (decimal)order.Items.Sum(x => x.MarkupTotal);
            order.Totals.AddOnTotal = (decimal)order.Items.Sum(x => x.AddOnTotal);
            order.Totals.Subtotal = order.Totals.CostTotal + order.Totals.MarkupTotal + order.Totals.AddOnTotal;
            order.Totals.FeeTotal = order.Totals.Subtotal * (order.Totals.FeePercent ?? 0) / 100;
            order.Totals.Total = order.Totals.Subtotal + order.Totals.FeeTotal + order.Totals.Adjustment;
            order.Totals.ContractChangeTotal = (decimal)order.Items.Sum(x => x.FixedTotal ?? x.CalculatedTotal);
            order.UpdatedDate = DateTime.UtcNow;
            api.Store.ChangeOrders.Save(order);
            if (api.Store.ChangeOrderSummaries.Find(order.Id) is PcoSummaryEntryDto summary)
            {
                summary.ContractChangeAmount = order.Totals.ContractChangeTotal;
                api.Store.ChangeOrderSummaries.Save(summary);
            }
        }
    }
}
