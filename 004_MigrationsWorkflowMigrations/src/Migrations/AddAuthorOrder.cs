using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210930084318_AddAuthorOrder")]
    public partial class AddAuthorOrder : Migration
    {
        /// <summary>
        /// EF applies migrations in the order of their ids, so this table exists before any later
        /// migration that adds a foreign key to it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // UpdatePublicationAddPublicationLinkAndFK points Academic_Publications.AuthorOrderCode
            // at this table's key.
            migrationBuilder.CreateTable(
                name: "Academic_AuthorOrders",
                columns: table => new
                {
                    AuthorOrderCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1")
                },
                constraints: table =>
                {
                    // The key is an identity column seeded at 1 with step 1, so inserted rows get
                    // codes 1, 2, 3 and so on, and inserts must not supply a code.
                    table.PrimaryKey("PK_Academic_AuthorOrders", x => x.AuthorOrderCode);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // SQL Server refuses to drop a table that a foreign key still references, so any
            // migration that adds such a key must be rolled back first.
            migrationBuilder.DropTable(
                name: "Academic_AuthorOrders");
        }
    }
}
