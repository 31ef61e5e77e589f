using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Migrations.Workflow.Migrations;

[DbContext(typeof(WorkflowContext))]
[Migration("20230821144913_AddingHousingEmployeeTable")]
public partial class AddingHousingEmployeeTable : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.CreateTable(
            name: "WF_HousingEmployeeRequests",
            columns: table => new
            {
                MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                // changeHousingDateToDate turns this datetime2 column into a date.
                HousingDate = table.Column<System.DateTime>(type: "datetime2", nullable: false)
            },
            constraints: table =>
            {
                // The master request's code is also the key here, so a request has at most one
                // housing row, and its code is not generated.
                table.PrimaryKey("PK_WF_HousingEmployeeRequests", x => x.MasterRequestCode);
                // Restrict blocks deleting a master request while a housing row still points to
                // it.
                table.ForeignKey(
                    name: "FK_WF_HousingEmployeeRequests_WF_MasterRequests",
                    column: x => x.MasterRequestCode,
                    principalTable: "WF_MasterRequests",
                    principalColumn: "MasterRequestCode",
                    onDelete: ReferentialAction.Restrict);
            });
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The housing rows are dropped with the table. The master requests they pointed to stay.
        migrationBuilder.DropTable(
            name: "WF_HousingEmployeeRequests");
    }
}
