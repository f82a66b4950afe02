using System.Collections.Generic;
using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Infrastructure.RepositoryFramework
{
    public interface IRepository<T> where T : EntityBase
    {
        /// <summary>
        /// Null when nothing is stored under the key.
        /// </summary>
        T FindBy(object key);

        IList<T> FindAll();

        /// <summary>
        /// Setting adds the item when nothing is stored under the key, else registers it as updated.
        /// </summary>
        T this[object key] { get; set; }

        void Add(T item);

        void Remove(T item);
    }
}
