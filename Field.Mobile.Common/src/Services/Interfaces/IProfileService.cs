/*
 * Declares marking a Profile for sending and fetching a Profile by global user Guid, each with an
 * optional token.
 */
using Field.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IProfileService
	{
		Task MarkProfileForSending(Profile profile, CancellationToken token = default);
		Task<Profile> GetProfile(Guid globalUserId, CancellationToken token = default);
	}
}
