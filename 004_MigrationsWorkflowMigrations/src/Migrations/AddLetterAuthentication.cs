/*
 * Links introduction letter requests to a new letter authentication table in the workflow
 * database. Up adds a nullable reference column to WF_IntroductionletterRequest, creates
 * WF_LetterAuthentication, indexes the reference, binds it with a foreign key and then runs seed
 * SQL. Down undoes the schema changes, ordered so that each drop never hits an object something
 * else still depends on.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240529082658_AddLetterAuthentication")]
    public partial class AddLetterAuthentication : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing request rows stay valid and get NULL instead of needing a
            // default value.
            migrationBuilder.AddColumn<int>(
                name: "LetterAuthenticationCode",
                table: "WF_IntroductionletterRequest",
                type: "int",
                nullable: true);

            // The key is an identity with seed 1 and step 1, so the first three inserted rows get
            // 1, 2 and 3; every other column allows NULL.
            migrationBuilder.CreateTable(
                name: "WF_LetterAuthentication",
                columns: table => new
                {
                    LetterAuthenticationCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Token = table.Column<string>(type: "nvarchar(150)", maxLength: 150, nullable: true),
                    PublicKey = table.Column<string>(type: "nvarchar(150)", maxLength: 150, nullable: true),
                    ModifiedByAppuserCode = table.Column<int>(type: "int", nullable: true),
                    CreatedOn = table.Column<DateTime>(type: "datetime", nullable: true),
                    CreatedByAppuserCode = table.Column<int>(type: "int", nullable: true),
                    ModifiedOn = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_LetterAuthentication", x => x.LetterAuthenticationCode);
                });

            migrationBuilder.CreateIndex(
                name: "IX_WF_IntroductionletterRequest_LetterAuthenticationCode",
                table: "WF_IntroductionletterRequest",
                column: "LetterAuthenticationCode");

            // Restrict makes the database reject deleting an authentication row that a request
            // still points to; requests holding NULL are unaffected.
            migrationBuilder.AddForeignKey(
                name: "FK_WF_IntroductionletterRequest_LetterAuthentication",
                table: "WF_IntroductionletterRequest",
                column: "LetterAuthenticationCode",
                principalTable: "WF_LetterAuthentication",
                principalColumn: "LetterAuthenticationCode",
                onDelete: ReferentialAction.Restrict);

            // Runs the SQL text returned by InsertQuery.InsertLetterAuthentication; it comes last
            // so the table and key exist when it executes.
            migrationBuilder.Sql(InsertQuery.InsertLetterAuthentication());
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key goes first, because SQL Server refuses to drop a table that a
            // foreign key still references.
            migrationBuilder.DropForeignKey(
                name: "FK_WF_IntroductionletterRequest_LetterAuthentication",
                table: "WF_IntroductionletterRequest");

            migrationBuilder.DropTable(
                name: "WF_LetterAuthentication");

            // The index is removed before its column, since SQL Server will not drop a column that
            // an index still uses.
            migrationBuilder.DropIndex(
                name: "IX_WF_IntroductionletterRequest_LetterAuthenticationCode",
                table: "WF_IntroductionletterRequest");

            migrationBuilder.DropColumn(
                name: "LetterAuthenticationCode",
                table: "WF_IntroductionletterRequest");
        }
    }
}
