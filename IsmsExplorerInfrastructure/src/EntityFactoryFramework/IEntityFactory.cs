/*
 * Builds an entity of type T from the reader's current row.
 */
using System.Data;

namespace IsmsExplorer.Infrastructure.EntityFactoryFramework
{
    public interface IEntityFactory<T>
    {
        T BuildEntity(IDataReader reader);
    }
}
