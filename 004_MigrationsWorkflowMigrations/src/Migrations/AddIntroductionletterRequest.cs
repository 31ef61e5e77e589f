/*
 * Adds the schema for introduction-letter requests to the workflow database and seeds its lookup
 * data. Up first creates two identity-keyed lookup tables, letter authorities and letter types. It
 * then creates the request table, which references both lookups and an existing master request
 * row. Last, it inserts fixed rows into both lookups with explicit codes. Each table must exist
 * before any foreign key or insert that points at it.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210518112646_AddIntroductionletterRequest")]
    public partial class AddIntroductionletterRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            

            // Lookup of who a letter is addressed to; its identity key starts at 1 and steps by 1,
            // and the seed below sets codes 1 to 4 explicitly.
            migrationBuilder.CreateTable(
             name: "WF_LetterAuthority",
             columns: table => new
             {
                 LetterAuthorityCode = table.Column<int>(type: "int", nullable: false)
                     .Annotation("SqlServer:Identity", "1, 1"),
                 Arabic_Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                 Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                 Audit_CreatedBy = table.Column<int>(type: "int", nullable: true),
                 Audit_CreationDate = table.Column<DateTime>(type: "datetime", nullable: true),
                 Audit_ModifiedBy = table.Column<int>(type: "int", nullable: true),
                 Audit_ModificationDate = table.Column<DateTime>(type: "datetime", nullable: true)
             },
             constraints: table =>
             {
                 table.PrimaryKey("PK_WF_LetterAuthority", x => x.LetterAuthorityCode);
             });

            // Lookup of letter kinds, built the same way as the authority table, and seeded below
            // with codes 1 to 3.
            migrationBuilder.CreateTable(
            name: "WF_letterTypes",
            columns: table => new
            {
                letterTypeCode = table.Column<int>(type: "int", nullable: false)
                    .Annotation("SqlServer:Identity", "1, 1"),
                 Arabic_Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                 Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                 Audit_CreatedBy = table.Column<int>(type: "int", nullable: true),
                 Audit_CreationDate = table.Column<DateTime>(type: "datetime", nullable: true),
                 Audit_ModifiedBy = table.Column<int>(type: "int", nullable: true),
                 Audit_ModificationDate = table.Column<DateTime>(type: "datetime", nullable: true)

            },
            constraints: table =>
            {
                table.PrimaryKey("PK_WF_letterTypes", x => x.letterTypeCode);
            });

            // The primary key is also a foreign key to WF_MasterRequests, so each master request
            // has at most one introduction-letter row. WF_MasterRequests must already exist, or
            // creating that key fails.
            migrationBuilder.CreateTable(
                name: "WF_IntroductionletterRequest", 
                columns: table => new 
                { 
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false), 
                    LetterAuthorityCode = table.Column<int>(type: "int", nullable: false), 
                    letterTypeCode = table.Column<int>(type: "int", nullable: false), 
                    LetterNote = table.Column<int>(type: "int", nullable: false), 
                    IsAvailableSignature = table.Column<byte>(type: "tinyint", nullable: false)

                }, 
                constraints: table => 
                { 
                    table.PrimaryKey("PK_WF_IntroductionletterRequest", x => x.MasterRequestCode); 
                    // Cascade means deleting an authority or letter type also deletes every
                    // request that uses it.
                    table.ForeignKey( name: "FK_WF_IntroductionletterRequest_LetterAuthority", column: x => x.LetterAuthorityCode, principalTable: "WF_LetterAuthority", principalColumn: "LetterAuthorityCode", onDelete: ReferentialAction.Cascade); 
                    table.ForeignKey( name: "FK_WF_IntroductionletterRequest_letterType", column: x => x.letterTypeCode, principalTable: "WF_letterTypes", principalColumn: "letterTypeCode", onDelete: ReferentialAction.Cascade); 
                    // Restrict blocks deleting a master request while an introduction-letter row
                    // still points at it.
                    table.ForeignKey( name: "FK_WF_IntroductionletterRequest_WF_MasterRequests", column: x => x.MasterRequestCode, principalTable: "WF_MasterRequests", principalColumn: "MasterRequestCode", onDelete: ReferentialAction.Restrict); 
                }); 

            // Only the two lookup foreign keys get explicit indexes, because MasterRequestCode is
            // already covered by the primary key's index.
            migrationBuilder.CreateIndex( name: "IX_WF_IntroductionletterRequest_LetterAuthorityCode", table: "WF_IntroductionletterRequest", column: "LetterAuthorityCode"); 
            migrationBuilder.CreateIndex( name: "IX_WF_IntroductionletterRequest_letterTypeCode", 
                table: "WF_IntroductionletterRequest", 
                column: "letterTypeCode");

            // The seed is built as one script so that IDENTITY_INSERT stays on for the whole run
            // of explicit-code inserts.
            var sql = new System.Text.StringBuilder();
            #region FillData

            // Inserting explicit values into an identity column is rejected unless IDENTITY_INSERT
            // is on for that table. SQL Server allows this for only one table at a time per
            // session.
            sql.AppendLine("SET IDENTITY_INSERT [dbo].[WF_letterTypes] ON");

            // The N prefix keeps the Arabic names as Unicode for the nvarchar column. Creator 1
            // and GETDATE() fill the creation audit fields, and the modification fields stay null.
            sql.AppendLine(@"INSERT INTO WF_letterTypes (letterTypeCode,Arabic_Name,Name,Audit_CreatedBy,Audit_CreationDate,Audit_ModifiedBy,Audit_ModificationDate) VALUES (1,N'تعريف بالراتب','Definition of salary', 1, GETDATE(), NULL, NULL)");

            sql.AppendLine(@"INSERT INTO WF_letterTypes (letterTypeCode,Arabic_Name,Name,Audit_CreatedBy,Audit_CreationDate,Audit_ModifiedBy,Audit_ModificationDate) VALUES (2,N'تعريف بدون راتب','Definition without salary', 1, GETDATE(), NULL, NULL)");

            sql.AppendLine(@"INSERT INTO WF_letterTypes (letterTypeCode,Arabic_Name,Name,Audit_CreatedBy,Audit_CreationDate,Audit_ModifiedBy,Audit_ModificationDate) VALUES (3,N'تعريف وتثبيت','Definition and Fixing', 1, GETDATE(), NULL, NULL)");


            // Turning this off before the authority seed lets that table switch IDENTITY_INSERT on
            // in turn.
            sql.AppendLine("SET IDENTITY_INSERT [dbo].[WF_letterTypes] OFF");

            // EF Core's SQL Server provider splits migration SQL on GO lines and runs each piece
            // as a separate batch.
            sql.AppendLine(@"GO");

            migrationBuilder.Sql(sql.ToString());
            #endregion
            var sql2 = new System.Text.StringBuilder();
            #region FillData2

            // Same pattern as the letter-type seed. The codes here must match the
            // LetterAuthorityCode values that requests will store.
            sql2.AppendLine("SET IDENTITY_INSERT [dbo].[WF_LetterAuthority] ON");

            sql2.AppendLine(@"INSERT INTO WF_LetterAuthority (LetterAuthorityCode,Arabic_Name,Name,Audit_CreatedBy,Audit_CreationDate,Audit_ModifiedBy,Audit_ModificationDate) VALUES (1,N'شركة','Company', 1, GETDATE(), NULL, NULL)");

            sql2.AppendLine(@"INSERT INTO WF_LetterAuthority (LetterAuthorityCode,Arabic_Name,Name,Audit_CreatedBy,Audit_CreationDate,Audit_ModifiedBy,Audit_ModificationDate) VALUES (2,N'بنك','Bank', 1, GETDATE(), NULL, NULL)");

            sql2.AppendLine(@"INSERT INTO WF_LetterAuthority (LetterAuthorityCode,Arabic_Name,Name,Audit_CreatedBy,Audit_CreationDate,Audit_ModifiedBy,Audit_ModificationDate) VALUES (3,N'دائرة حكومية','Government department', 1, GETDATE(), NULL, NULL)");

            // Code 4 is the general-audience option, used when the letter is not addressed to a
            // specific company, bank or department.
            sql2.AppendLine(@"INSERT INTO WF_LetterAuthority (LetterAuthorityCode,Arabic_Name,Name,Audit_CreatedBy,Audit_CreationDate,Audit_ModifiedBy,Audit_ModificationDate) VALUES (4,N'الى من يهمه الامر','To whom it May concern', 1, GETDATE(), NULL, NULL)");
             
            sql2.AppendLine("SET IDENTITY_INSERT [dbo].[WF_LetterAuthority] OFF");

            sql2.AppendLine(@"GO"); 

            // This runs after the tables are created, so the seeded codes 1 to 4 and 1 to 3 exist
            // before any request row can reference them.
            migrationBuilder.Sql(sql2.ToString());


#endregion
        }
    }
}
