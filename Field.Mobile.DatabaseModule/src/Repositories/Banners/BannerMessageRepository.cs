/*
 * Stores BannerMessage rows through the shared base repository, which finds an existing record by
 * matching its integer Id with the expression built here.
 */
using Field.Models.Banner;
using Field.Mobile.Common.Repositories;
using System;
using System.Linq.Expressions;

namespace Field.Mobile.DatabaseModule.Repositories.Banners
{
	public class BannerMessageRepository : BaseRepository<BannerMessage, int>, IBannerMessageRepository
	{
		protected override Expression<Func<BannerMessage, bool>> FindQuery(BannerMessage item) => FindQueryById(item.Id);

		protected override Expression<Func<BannerMessage, bool>> FindQueryById(int id) => (m) => (m.Id == id);
	}
}
