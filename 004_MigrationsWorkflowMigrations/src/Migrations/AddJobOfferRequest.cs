#pragma warning disable 1591

namespace Migrations.Workflow.Migrations
{
    using DAL.Workflow.ApplicationContext;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(WorkflowContext))]
    [Migration("20230706095359_AddJobOfferRequest")]
    public partial class AddJobOfferRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "WF_JobOfferRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // MasterRequestCode is both the key and the foreign key. Each master request
                    // has at most one job offer row, and its code is copied from the master
                    // request, not generated.
                    table.PrimaryKey("PK_WF_JobOfferRequest", x => x.MasterRequestCode);
                    // Restrict blocks deleting a WF_MasterRequests row while a job offer
                    // references it, so the job offer row must be deleted first.
                    table.ForeignKey(
                        name: "FK_WF_JobOfferRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "WF_JobOfferRequest");
        }
    }
}

#pragma warning restore 1591
