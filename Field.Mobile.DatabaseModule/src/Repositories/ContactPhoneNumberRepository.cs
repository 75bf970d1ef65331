/*
 * Stores contact phone numbers keyed by a long Id and fills them from server DTOs by mapping each
 * one to a ContactPhoneNumber and upserting the batch through the base class.
 */
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ContactPhoneNumberRepository : BaseRepository<ContactPhoneNumber, long>, IContactPhoneNumberRepository
    {
        protected override Expression<System.Func<ContactPhoneNumber, bool>> FindQuery(ContactPhoneNumber item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<System.Func<ContactPhoneNumber, bool>> FindQueryById(long id)
        {
            return c => c.Id == id;
        }

        public async Task UpsertProjectPhoneNumberDtos(List<ContactPhoneNumberDto> contactPhoneNumberDtos,
            CancellationToken token)
        {
            // Null or empty input returns without touching the database; otherwise every DTO is
            // mapped first and then written in a single UpsertAll call.
            if (contactPhoneNumberDtos == null || !contactPhoneNumberDtos.Any())
            {
                return;
            }

            var projectPhoneNumberResults = contactPhoneNumberDtos.Select(ContactPhoneNumber.MapFromDto).ToList();

            await UpsertAll(projectPhoneNumberResults, token).ConfigureAwait(false);
        }
    }
}
