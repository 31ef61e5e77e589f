/*
 * An Entity Framework Core migration for the workflow context that creates the
 * WF_BackToWorkRequest table, holding a back-to-work date keyed to a master request, and whose
 * Down step drops it again.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210510134658_BackToWorkRequest")]
    public partial class BackToWorkRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Drops any existing table of this name first so CreateTable cannot fail on a leftover
            // table, discarding its rows.
            migrationBuilder.Sql(@"IF (EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'WF_BackToWorkRequest')) BEGIN DROP TABLE [WF_BackToWorkRequest] END");
            migrationBuilder.CreateTable(
                name: "WF_BackToWorkRequest",
                columns: (table) => new
                {
                    MasterRequestCode = table.Column<int>(nullable:false, type:"int"),
                    BackToWorkDate = table.Column<DateTime>(nullable:false, type:"date")
                },
                constraints: table =>
                {
                    // Keying on MasterRequestCode alone allows at most one back-to-work row per
                    // master request.
                    table.PrimaryKey("PK_WF_BackToWorkRequest", x => x.MasterRequestCode);
                    // Restrict blocks deleting a master request while a row here still references
                    // it.
                    table.ForeignKey("FK_WF_BackToWorkRequest_WF_MasterRequests", x => x.MasterRequestCode, "WF_MasterRequests", "MasterRequestCode", onDelete: ReferentialAction.Restrict);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Unlike Up, this drop has no existence check.
            migrationBuilder.DropTable(
                name: "WF_BackToWorkRequest");
        }
    }
}
