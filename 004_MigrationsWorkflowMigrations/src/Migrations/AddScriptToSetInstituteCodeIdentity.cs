/*
 * Rebuilds the Academic_Institutes table so that InstituteCode becomes an identity column while
 * keeping every existing row and code. The SQL Server script is built line by line and passed to
 * the migration as one Sql operation. It creates a replacement table, copies the rows, removes the
 * referencing foreign key, drops the old table and renames the new one, then restores the primary
 * key and the foreign key.
 */
using System.Text;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;


namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210629101116_AddScriptToSetInstituteCodeIdentity")]
    public partial class AddScriptToSetInstituteCodeIdentity : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            StringBuilder sb = new StringBuilder();
            // The first transaction only sets session options that the rebuild depends on, and the
            // GO lines split the script into separate batches.
            sb.AppendLine("BEGIN TRANSACTION");
            sb.AppendLine("SET QUOTED_IDENTIFIER ON ");
            sb.AppendLine("SET ARITHABORT ON");
            sb.AppendLine("SET NUMERIC_ROUNDABORT OFF ");
            sb.AppendLine("SET CONCAT_NULL_YIELDS_NULL ON ");
            sb.AppendLine("SET ANSI_NULLS ON");
            sb.AppendLine("SET ANSI_PADDING ON ");
            sb.AppendLine("SET ANSI_WARNINGS ON ");
            sb.AppendLine("COMMIT ");
            sb.AppendLine("BEGIN TRANSACTION");
            sb.AppendLine("Go");
            sb.AppendLine("CREATE TABLE dbo.Tmp_Academic_Institutes");
            // IDENTITY (1, 1) starts at 1 and steps by 1 for rows added later.
            sb.AppendLine("( InstituteCode int NOT NULL IDENTITY (1, 1), ");
            sb.AppendLine("Name nvarchar(50) NULL, ");
            sb.AppendLine("Arabic_Name nvarchar(50) NULL,");
            sb.AppendLine("Audit_CreatedBy int NULL,");
            sb.AppendLine("Audit_CreationDate datetime NULL,Audit_ModifiedBy int NULL,Audit_ModificationDate datetime NULL");
            sb.AppendLine(")  ON [PRIMARY] ");
            sb.AppendLine("GO ");
            sb.AppendLine("ALTER TABLE dbo.Tmp_Academic_Institutes SET (LOCK_ESCALATION = TABLE)");
            sb.AppendLine(" GO");
            // IDENTITY_INSERT lets the copy write explicit InstituteCode values, so existing codes
            // are kept: if the copied codes are 1, 2 and 7, the next new row gets 8.
            sb.AppendLine("SET IDENTITY_INSERT dbo.Tmp_Academic_Institutes ON ");
            sb.AppendLine("GO ");
            // EXEC defers compiling the insert until the old table is known to have rows, and
            // TABLOCKX with HOLDLOCK keeps that table locked while it is copied.
            sb.AppendLine("IF EXISTS(SELECT * FROM dbo.Academic_Institutes)");
            sb.AppendLine(" EXEC('INSERT INTO dbo.Tmp_Academic_Institutes (InstituteCode, Name, Arabic_Name, Audit_CreatedBy, Audit_CreationDate, Audit_ModifiedBy, Audit_ModificationDate) ");
            sb.AppendLine("SELECT InstituteCode, Name, Arabic_Name, Audit_CreatedBy, Audit_CreationDate, Audit_ModifiedBy, Audit_ModificationDate FROM dbo.Academic_Institutes WITH (HOLDLOCK TABLOCKX)') ");
            sb.AppendLine("GO");
            sb.AppendLine("SET IDENTITY_INSERT dbo.Tmp_Academic_Institutes OFF ");
            sb.AppendLine(" GO");


            // The old table cannot be dropped while this foreign key references it.
            sb.AppendLine("ALTER TABLE dbo.Academic_PGSupervision ");
            sb.AppendLine("DROP CONSTRAINT FK_Academic_PGSupervision_Institutes");

            sb.AppendLine("GO");
            sb.AppendLine("DROP TABLE dbo.Academic_Institutes");
            sb.AppendLine("GO");
            // Once renamed, the new table answers to the old name, so the primary key and foreign
            // key below attach to it.
            sb.AppendLine("EXECUTE sp_rename N'dbo.Tmp_Academic_Institutes', N'Academic_Institutes', 'OBJECT' ");
            sb.AppendLine("GO");
            sb.AppendLine("ALTER TABLE dbo.Academic_Institutes ADD CONSTRAINT ");
            sb.AppendLine("PK_Academic_Institutes PRIMARY KEY CLUSTERED (InstituteCode ) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ");
            sb.AppendLine("GO");
            sb.AppendLine("COMMIT ");


            // The foreign key is re-added in its own transaction, after the primary key it
            // references exists.
            sb.AppendLine("BEGIN TRANSACTION");

            sb.AppendLine("Go");
            sb.AppendLine("ALTER TABLE dbo.Academic_PGSupervision ADD CONSTRAINT ");
            sb.AppendLine("FK_Academic_PGSupervision_Institutes FOREIGN KEY ( InstituteCode) REFERENCES dbo.Academic_Institutes(InstituteCode) ON UPDATE  NO ACTION ");
            sb.AppendLine("ON DELETE  NO ACTION  ");
            sb.AppendLine("GO");

            sb.AppendLine("ALTER TABLE dbo.Academic_PGSupervision SET (LOCK_ESCALATION = TABLE) ");
            sb.AppendLine("GO");
            sb.AppendLine("COMMIT");

            // The whole script is sent as a single Sql operation.
            migrationBuilder.Sql(sb.ToString());

        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
