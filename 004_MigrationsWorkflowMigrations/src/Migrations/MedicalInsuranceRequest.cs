using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094318_MedicalInsuranceRequest")]
    public partial class MedicalInsuranceRequest : Migration
    {
        /// <summary>
        /// EF calls Up and Down by name, so writing Down first has no effect on how either runs.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Tables are dropped children first. Family members reference the request and the
            // request references the status, so dropping a referenced table earlier would fail.
            migrationBuilder.DropTable(
                name: "WF_MedicalInsuranceRequestFamilyMember");

            migrationBuilder.DropTable(
                name: "WF_MedicalInsuranceRequest");

            migrationBuilder.DropTable(
                name: "WF_MedicalInsuranceRequestStatus");
        }

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The three tables that Down drops, in the reverse order; only their keys are known.
            migrationBuilder.CreateTable(
                name: "WF_MedicalInsuranceRequestStatus",
                columns: table => new
                {
                    MedicalInsuranceRequestStatusCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1")
                },
                constraints: table =>
                {
                    // The status table is created first, because the request table below has a
                    // foreign key to it.
                    table.PrimaryKey("PK_WF_MedicalInsuranceRequestStatus", x => x.MedicalInsuranceRequestStatusCode);
                });

            migrationBuilder.CreateTable(
                name: "WF_MedicalInsuranceRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    MedicalInsuranceRequestStatusCode = table.Column<int>(type: "int", nullable: true)
                },
                constraints: table =>
                {
                    // The master request's code is the key, so there is at most one insurance
                    // request per master request.
                    table.PrimaryKey("PK_WF_MedicalInsuranceRequest", x => x.MasterRequestCode);
                    table.ForeignKey(
                        name: "FK_WF_MedicalInsuranceRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                    // The status column is nullable, so a request can exist without a status.
                    // Restrict stops a status that is in use from being deleted.
                    table.ForeignKey(
                        name: "FK_WF_MedicalInsuranceRequest_WF_MedicalInsuranceRequestStatus",
                        column: x => x.MedicalInsuranceRequestStatusCode,
                        principalTable: "WF_MedicalInsuranceRequestStatus",
                        principalColumn: "MedicalInsuranceRequestStatusCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // Family members have their own identity key, so one request can list many members.
            migrationBuilder.CreateTable(
                name: "WF_MedicalInsuranceRequestFamilyMember",
                columns: table => new
                {
                    FamilyMemberCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_MedicalInsuranceRequestFamilyMember", x => x.FamilyMemberCode);
                    // Cascade means deleting an insurance request also deletes its family members.
                    // Deleting the master request is still blocked by the Restrict key above while
                    // the insurance row exists.
                    table.ForeignKey(
                        name: "FK_WF_MedicalInsuranceRequestFamilyMember_WF_MedicalInsuranceRequest",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MedicalInsuranceRequest",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
