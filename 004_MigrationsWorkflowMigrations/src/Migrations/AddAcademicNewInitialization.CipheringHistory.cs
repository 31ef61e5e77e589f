/*
 * Adds a CipheringHistory table to the SQL Server workflow schema, with each row tied to one
 * Session row. Up creates the table with its key and its foreign key to Session, then indexes that
 * foreign key column, which can only happen once the table exists.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class AddAcademicNewInitialization : Migration
    {
        /// <summary>
        /// Up runs when the migration is applied, and CreateTable fails if a CipheringHistory table
        /// already exists.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // String columns have length caps, so longer values fail at insert. CreateAt and
            // IsDeleted get server defaults (getdate() to whole seconds, and 0). UpdateAt has no
            // default and is not nullable, so every insert must set it. CipheringSinhDate is
            // stored as date, which drops any time part.
            migrationBuilder.CreateTable(
                name: "CipheringHistory",
                columns: table => new
                {
                    CipheringHistoryId = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    SessionId = table.Column<long>(nullable: false),
                    ProcessId = table.Column<string>(maxLength: 32, nullable: false),
                    GroupNumber = table.Column<string>(maxLength: 8, nullable: false),
                    CipheringData = table.Column<string>(maxLength: 512, nullable: false),
                    CipheringPlatformId = table.Column<int>(nullable: false),
                    CipheringSinhDate = table.Column<DateTime>(type: "date", nullable: true),
                    CipheringNoticeTime = table.Column<DateTime>(nullable: false),
                    CipheringNoticeSellingAddress = table.Column<string>(maxLength: 256, nullable: false),
                    CipheringNoticeMarriageCertificateNo = table.Column<string>(maxLength: 64, nullable: true),
                    CreateAt = table.Column<DateTime>(type: "datetime2(0)", nullable: false, defaultValueSql: "getdate()"),
                    CreateBy = table.Column<string>(maxLength: 128, nullable: false),
                    UpdateAt = table.Column<DateTime>(type: "datetime2(0)", nullable: false),
                    UpdateBy = table.Column<string>(maxLength: 128, nullable: false),
                    IsDeleted = table.Column<bool>(nullable: false, defaultValueSql: "0"),
                    DeleteAt = table.Column<DateTime>(type: "datetime2(0)", nullable: true),
                    DeleteBy = table.Column<string>(maxLength: 128, nullable: true)
                },
                constraints: table =>
                {
                    // CipheringHistoryId is an identity column, so the database assigns it on
                    // insert.
                    table.PrimaryKey("PK_CipheringHistory", x => x.CipheringHistoryId);
                    // With cascade, deleting a Session row also deletes all of its
                    // CipheringHistory rows.
                    table.ForeignKey(
                        name: "FK_CipheringHistory_Session_SessionId",
                        column: x => x.SessionId,
                        principalTable: "Session",
                        principalColumn: "SessionId",
                        onDelete: ReferentialAction.Cascade);
                });

            // SQL Server does not index foreign keys by itself, so this index speeds up lookups by
            // SessionId and the cascade deletes from Session.
            migrationBuilder.CreateIndex(
                name: "IX_CipheringHistory_SessionId",
                table: "CipheringHistory",
                column: "SessionId");
        }
    }
}
