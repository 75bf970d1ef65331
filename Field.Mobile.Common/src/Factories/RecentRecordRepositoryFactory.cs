/*
 * Holds one process-wide delegate that creates IRecentRecordRepository instances. SetFactory must
 * run before Context is read; otherwise Context throws InvalidOperationException, and each read
 * runs the delegate again.
 */
using System;
using Field.Mobile.Common.Repositories;

namespace Field.Mobile.Common.Factories
{
    public static class RecentRecordRepositoryFactory
    {
        private static Func<IRecentRecordRepository> factory;

        public static void SetFactory(Func<IRecentRecordRepository> creationFactory)
        {
            factory = creationFactory;
        }

        public static IRecentRecordRepository Context => factory == null ? throw new InvalidOperationException("Cannot get context without first assigning the factory.") : factory.Invoke();
    }
}
