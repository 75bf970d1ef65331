/*
 * Declares one lookup that takes a Guid list and a delegate yielding a task of T items, and
 * returns a sequence of T.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IGuidLookupService<T>
    {
        Task<IEnumerable<T>> GuidLookupReturnList(List<Guid> ids, Func<Task<IEnumerable<T>>> method, CancellationToken token = default);
    }
}
