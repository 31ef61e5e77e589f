/*
 * An Entity Framework Core migration that adds a table of business card print details, each row
 * tied to one master request. Up creates the table with its key and foreign key, and Down drops it
 * to undo Up.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210505093729_AddPrintBusinessCardRequest")]
    public partial class AddPrintBusinessCardRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "WF_PrintBusinessCardRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    TelephoneType = table.Column<int>(type: "int", nullable: false),
                    PrintQty = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // Using the foreign key column as the primary key allows at most one print row
                    // per master request.
                    table.PrimaryKey("PK_WF_PrintBusinessCardRequest", x => x.MasterRequestCode);
                    // With Restrict, deleting a master request that still has a print row here
                    // fails instead of cascading.
                    table.ForeignKey(
                        name: "FK_WF_PrintBusinessCardRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its foreign key and discards every stored row.
            migrationBuilder.DropTable(
                name: "WF_PrintBusinessCardRequest");
        }
    }
}
