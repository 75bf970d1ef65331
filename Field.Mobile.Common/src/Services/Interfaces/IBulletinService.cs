/*
 * Declares Bulletin handling: listing, counting, publishing and dismissing, resolving a hyperlink
 * through a Prism INavigationService, and building href strings.
 */
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Strings;
using Prism.Navigation;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IBulletinService
	{
		Task DismissBulletin(Bulletin bulletin);
		Task<List<Bulletin>> GetBulletins();
		Task PublishBulletin(Bulletin bulletin);
		/// <summary>
		/// SuppressDialogs is a settable flag, and none of these members take a cancellation token.
		/// </summary>
		bool SuppressDialogs { get; set; }
		Task<int> GetBulletinCount();
		Task<bool> ResolveBulletinHyperlink(INavigationService prismNavigationService, Bulletin bulletin);
		/// <summary>
		/// Both href builders are synchronous and return strings, one from a PDF URL and one from a
		/// ProjectItemIdentifier.
		/// </summary>
		string GetHrefForAsyncPdfResult(string pdfUrl);
		string GetHrefForItemIdentifierNavigation(ProjectItemIdentifier itemIdentifierResult);
	}
}
