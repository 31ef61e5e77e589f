/*
 * An Entity Framework Core migration that adds a table recording which contract a workflow master
 * request renews, and removes it on rollback. Up creates the table with its key, foreign keys and
 * index; Down drops it.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20230820082736_AddRenewContractRequest")]
    public partial class AddRenewContractRequest : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each master request can have at most one row here, since MasterRequestCode is the
            // key. ContractCode is a tinyint, so codes range from 0 to 255.
            migrationBuilder.CreateTable(
                name: "WF_RenewContractRequests",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    ContractCode = table.Column<byte>(type: "tinyint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_RenewContractRequests", x => x.MasterRequestCode);
                    // Deleting a contract also deletes the renewal requests that point to it.
                    table.ForeignKey(
                        name: "FK_RenewContractRequest_Contract",
                        column: x => x.ContractCode,
                        principalTable: "Contract",
                        principalColumn: "ContractCode",
                        onDelete: ReferentialAction.Cascade);
                    // Restrict means a master request cannot be deleted while a renewal row still
                    // refers to it.
                    table.ForeignKey(
                        name: "FK_RenewContractRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes ContractCode, which speeds up finding renewals by contract.
            migrationBuilder.CreateIndex(
                name: "IX_WF_RenewContractRequests_ContractCode",
                table: "WF_RenewContractRequests",
                column: "ContractCode");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its keys and index.
            migrationBuilder.DropTable(
                name: "WF_RenewContractRequests");
        }
    }
}
