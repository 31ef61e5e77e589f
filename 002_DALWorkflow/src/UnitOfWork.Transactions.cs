using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Transactions;
using Logging;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace DAL.Workflow
{
    public partial class UnitOfWork
    {
        /// <summary>
        /// Saves the staged changes and returns one audit row for each added, edited or deleted
        /// row, with its key as saved. Inside a TransactionScope the save joins the ambient
        /// transaction, which decides the commit.
        /// </summary>
        public List<AuditDataModel> CommitTransaction()
        {
            JoinAmbientTransaction();
            var entries = _context.ChangeTracker.Entries().Where(p => p.State == EntityState.Added || p.State == EntityState.Modified || p.State == EntityState.Deleted)
                .Select(p => (Entry: p, Action: p.State.ToString())).ToList();
            _context.SaveChanges();
            return entries.Select(p => new AuditDataModel
            {
                TableName = p.Entry.Metadata.GetTableName(),
                Action = p.Action,
                KeyValues = string.Join(",", p.Entry.Metadata.FindPrimaryKey().Properties.Select(k => p.Entry.Property(k.Name).CurrentValue)),
                NewValues = p.Action == nameof(EntityState.Deleted) ? null : JsonSerializer.Serialize(p.Entry.Properties.ToDictionary(v => v.Metadata.Name, v => v.CurrentValue))
            }).ToList();
        }

        /// <summary>
        /// Writes the audit rows with the user, address and menu of LogData, when LogData asks for
        /// auditing.
        /// </summary>
        public void LogSaveChangesData(List<AuditDataModel> logs)
        {
            if (LogData == null || !LogData.IsAuditingDataEnabled || logs == null || logs.Count == 0)
                return;
            foreach (var log in logs)
            {
                log.UserCode = LogData.UserCode;
                log.IPAddress = LogData.IPAddress;
                log.MenuCode = LogData.MenuCode;
                log.ActionDate = System.DateTime.Now;
            }
            _context.AuditData.AddRange(logs);
            _context.SaveChanges();
        }

        /// <summary>
        /// EF Core's SQLite provider does not take part in ambient transactions, so the first save
        /// inside a TransactionScope opens a context transaction and enlists it in the scope: it
        /// commits when the scope completes and rolls back otherwise.
        /// </summary>
        private void JoinAmbientTransaction()
        {
            Transaction ambient = Transaction.Current;
            if (ambient == null || _context.Database.CurrentTransaction != null)
                return;
            IDbContextTransaction transaction;
            // EF Core refuses to begin a transaction while it sees the ambient one.
            using (new TransactionScope(TransactionScopeOption.Suppress, TransactionScopeAsyncFlowOption.Enabled))
                transaction = _context.Database.BeginTransaction();
            ambient.EnlistVolatile(new ContextTransactionEnlistment(transaction), EnlistmentOptions.None);
        }

        private class ContextTransactionEnlistment : IEnlistmentNotification
        {
            private readonly IDbContextTransaction _transaction;

            public ContextTransactionEnlistment(IDbContextTransaction transaction)
            {
                _transaction = transaction;
            }

            public void Prepare(PreparingEnlistment preparingEnlistment)
            {
                preparingEnlistment.Prepared();
            }

            public void Commit(Enlistment enlistment)
            {
                _transaction.Commit();
                _transaction.Dispose();
                enlistment.Done();
            }

            public void Rollback(Enlistment enlistment)
            {
                _transaction.Rollback();
                _transaction.Dispose();
                enlistment.Done();
            }

            public void InDoubt(Enlistment enlistment)
            {
                Rollback(enlistment);
            }
        }
    }
}
