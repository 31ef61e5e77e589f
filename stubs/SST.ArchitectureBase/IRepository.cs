// Stand-in for the maker's SST.ArchitectureBase library: only the repository base interface that
// the data layer names.
using System;
using System.Collections.Generic;

namespace SST.ArchitectureBase.IRepositories
{
    public interface IRepository<T> : IDisposable
    {
        void Add(T entity);
        IEnumerable<T> GetAll();
        T GetById(int id);
        void Edit(T entity);
        void Remove(T entity);
    }
}
