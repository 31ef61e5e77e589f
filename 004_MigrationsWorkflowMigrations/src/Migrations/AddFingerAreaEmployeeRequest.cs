/*
 * Entity Framework Core migration for WorkflowContext that adds the WF_FingerAreaEmployeeRequest
 * table as a one-to-one extension of WF_MasterRequests. Up creates the table and its key, and Down
 * drops it.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017072219_AddFingerAreaEmployeeRequest")]
    public partial class AddFingerAreaEmployeeRequest : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // MasterRequestCode, ScVacationRequestCode, EmployeeCode and Active are required. The
            // two finger area codes and Comments may be null.
            migrationBuilder.CreateTable(
                name: "WF_FingerAreaEmployeeRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    ScVacationRequestCode = table.Column<int>(type: "int", nullable: false),
                    ScDefinition_FingerAreaCode = table.Column<int>(type: "int", nullable: true),
                    ScDefinition_to_FingerAreaCode = table.Column<int>(type: "int", nullable: true),
                    EmployeeCode = table.Column<int>(type: "int", nullable: false),
                    Comments = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Active = table.Column<bool>(type: "bit", nullable: false)
                },
                constraints: table =>
                {
                    // The key is MasterRequestCode alone, so each master request can have at most
                    // one row here.
                    table.PrimaryKey("PK_WF_FingerAreaEmployeeRequest", x => x.MasterRequestCode);
                    // Restrict makes deleting a WF_MasterRequests row fail while a row here still
                    // refers to it. The other code columns get no foreign key in this migration.
                    table.ForeignKey(
                        name: "FK_WF_FingerAreaEmployeeRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its rows and its foreign key, so WF_MasterRequests
            // needs no change first.
            migrationBuilder.DropTable(
                name: "WF_FingerAreaEmployeeRequest");
        }
    }
}
