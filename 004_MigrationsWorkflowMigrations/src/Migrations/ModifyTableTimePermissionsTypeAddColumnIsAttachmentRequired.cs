/*
 * Adds a non-nullable boolean IsAttachmentRequired column to the TimePermissionsTypes table, and
 * Down drops it again to reverse the change.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;

namespace Migrations.Workflow.Migrations;

[DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
[Migration("20240730124539_ModifyTableTimePermissionsTypeAddColumnIsAttachmentRequired")]
public partial class ModifyTableTimePermissionsTypeAddColumnIsAttachmentRequired : Microsoft.EntityFrameworkCore.Migrations.Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The false default fills every existing row, so the NOT NULL column can be added to a
        // table that already holds data.
        migrationBuilder.AddColumn<bool>(
            name: "IsAttachmentRequired",
            table: "TimePermissionsTypes",
            type: "bit",
            nullable: false,
            defaultValue: false);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the column discards its stored values, so rolling back and then reapplying
        // leaves every row at false.
        migrationBuilder.DropColumn(
            name: "IsAttachmentRequired",
            table: "TimePermissionsTypes");
    }
}
