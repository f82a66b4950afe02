using System;
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Infrastructure.RepositoryFramework;

namespace IsmsExplorer.Infrastructure.EntityFactoryFramework
{
    /// <summary>
    /// Finds the factory for an entity type in the repositories' assembly; it is made once per
    /// type and then reused, since repositories ask for it for every row.
    /// </summary>
    public static class EntityFactoryBuilder<T> where T : EntityBase
    {
        private static readonly Dictionary<Type, object> _factories = new Dictionary<Type, object>();

        public static IEntityFactory<T> BuildFactory<T>() where T : EntityBase
        {
            lock (_factories)
            {
                object factory;
                if (!_factories.TryGetValue(typeof(T), out factory))
                {
                    factory = Activator.CreateInstance(RepositoryFactory.FindImplementation(typeof(IEntityFactory<T>)));
                    _factories.Add(typeof(T), factory);
                }
                return (IEntityFactory<T>)factory;
            }
        }
    }
}
