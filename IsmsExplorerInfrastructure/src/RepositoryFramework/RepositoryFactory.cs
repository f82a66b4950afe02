using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Infrastructure.RepositoryFramework
{
    /// <summary>
    /// Makes repositories from the classes that implement the asked-for interface in the assembly
    /// named by the appSettings key "repositoryAssembly". Each call makes a new instance bound to
    /// the unit of work given, so a repository made for one caller never carries another's saves.
    /// </summary>
    public static class RepositoryFactory
    {
        private static readonly Dictionary<Type, Type> _implementations = new Dictionary<Type, Type>();

        public static TRepository GetRepository<TRepository, TEntity>()
            where TRepository : class, IRepository<TEntity>
            where TEntity : EntityBase
        {
            return GetRepository<TRepository, TEntity>(null);
        }

        public static TRepository GetRepository<TRepository, TEntity>(IUnitOfWork unitOfWork)
            where TRepository : class, IRepository<TEntity>
            where TEntity : EntityBase
        {
            return (TRepository)Activator.CreateInstance(FindImplementation(typeof(TRepository)), unitOfWork);
        }

        /// <summary>
        /// The one concrete class in the configured assembly that implements the contract.
        /// </summary>
        internal static Type FindImplementation(Type contract)
        {
            lock (_implementations)
            {
                Type implementation;
                if (!_implementations.TryGetValue(contract, out implementation))
                {
                    string assemblyName = ConfigurationManager.AppSettings["repositoryAssembly"];
                    implementation = Assembly.Load(assemblyName).GetTypes()
                        .SingleOrDefault(t => t.IsClass && !t.IsAbstract && contract.IsAssignableFrom(t));
                    if (implementation == null)
                        throw new InvalidOperationException(string.Format("No class implements {0} in {1}", contract.Name, assemblyName));
                    _implementations.Add(contract, implementation);
                }
                return implementation;
            }
        }
    }
}
