/*
 * Declares a single project access check.
 */
using Field.DTOs;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Sync;
using Field.Models;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IAuthorizationService
	{
		/// <summary>
		/// Returns a named tuple with HasAccess as the answer and ReasonCode as an
		/// AuthorizationResult, and the token is required.
		/// </summary>
		Task<(bool HasAccess, AuthorizationResult ReasonCode)> HasProjectAccess(ProjectIdentifier projectIdentifier, CancellationToken token);
	}
}
