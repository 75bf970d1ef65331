/*
 * Runs package repository calls under a token linked to both the caller's token and the service's
 * own Token, so either one can cancel. Cancellation is swallowed: single-package lookups return
 * null, the project list returns an empty list, and SendPackage returns without error.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Unity;

namespace Field.Mobile.Common.Services
{
	public class PackageService : BaseService, IPackageService
	{
		#region Properties
		[Dependency]
		public IPackageRepository PackageRepository { get; set; }
		#endregion

		#region Public
		public async Task<Package> GetPackage(int id, CancellationToken token = new CancellationToken())
		{
			// The using declaration disposes the linked source when the method ends, releasing its
			// registrations on both tokens.
			using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
			try
			{
				return await PackageRepository.GetPackage(id, linkedCts.Token);
			}
			catch (OperationCanceledException)
			{
				return null;
			}
		}

		public async Task<Package> GetPackageFromClientId(Guid clientId, CancellationToken token = new CancellationToken())
		{
			using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
			try
			{
				return await PackageRepository.GetPackageByClientId(clientId, linkedCts.Token);
			}
			catch (OperationCanceledException)
			{
				return null;
			}
		}

		public async Task<Package> GetPackageFromDescription(string description, CancellationToken token = new CancellationToken())
		{
			using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
			try
			{
				return await PackageRepository.GetPackageByDescription(description, linkedCts.Token);
			}
			catch (OperationCanceledException)
			{
				return null;
			}
		}

		public async Task<List<Package>> GetProjectPackages(int projectId, CancellationToken token = new CancellationToken())
		{
			using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
			try
			{
				return await PackageRepository.GetPackagesForProject(projectId, linkedCts.Token);
			}
			catch (OperationCanceledException)
			{
				// Empty rather than null, unlike the single-package lookups.
				return new List<Package>();
			}
		}

		public async Task SendPackage(Package package, CancellationToken token = new CancellationToken())
		{
			using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
			try
			{
				package.MarkForSending();
				// MarkForSending runs before the upsert, so the stored package carries that state.
				await PackageRepository.Upsert(package, linkedCts.Token);
				// The background push starts only after the upsert completes. If cancellation hits
				// the upsert, no push is started.
				SyncManager.StartBackgroundPush(true);
			}
			catch (OperationCanceledException)
			{
			}
		}
		#endregion
	}
}
