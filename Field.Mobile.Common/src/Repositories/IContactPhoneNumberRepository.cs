/*
 * Stands alone, extending no repository, and exposes a single async upsert of
 * ContactPhoneNumberDto lists.
 */
using Field.DTOs;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IContactPhoneNumberRepository
    {
        Task UpsertProjectPhoneNumberDtos(List<ContactPhoneNumberDto> contactPhoneNumberDtos, CancellationToken token);
    }
}
