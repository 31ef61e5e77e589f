/*
 * EF Core migration that merges the request table's two section references, old and new, into one
 * SectionCode column linked to Sections; Down splits it back into the pair. Up drops both foreign
 * keys and the NewSectionCode column with its index. It then renames OldSectionCode and its index
 * in place so stored values carry over, and adds a single foreign key. Down reverses these steps
 * in the opposite order.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20210426111003_ModifyChangeSectionDepartRequest")]
    public partial class ModifyChangeSectionDepartRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraints go first because a column that a foreign key still uses cannot be
            // dropped or safely renamed.
            migrationBuilder.DropForeignKey(
                name: "FK_WF_ChangeSectionDepartRequest_NewSection",
                table: "WF_ChangeSectionDepartRequest");

            migrationBuilder.DropForeignKey(
                name: "FK_WF_ChangeSectionDepartRequest_OldSection",
                table: "WF_ChangeSectionDepartRequest");

            migrationBuilder.DropIndex(
                name: "IX_WF_ChangeSectionDepartRequest_NewSectionCode",
                table: "WF_ChangeSectionDepartRequest");

            // Any values held in NewSectionCode are lost here, and Down does not bring them back.
            migrationBuilder.DropColumn(
                name: "NewSectionCode",
                table: "WF_ChangeSectionDepartRequest");

            // Renaming instead of recreating keeps each row's old section value as its single
            // SectionCode.
            migrationBuilder.RenameColumn(
                name: "OldSectionCode",
                table: "WF_ChangeSectionDepartRequest",
                newName: "SectionCode");
            
            migrationBuilder.RenameIndex(
                name: "IX_WF_ChangeSectionDepartRequest_OldSectionCode",
                table: "WF_ChangeSectionDepartRequest",
                newName: "IX_WF_ChangeSectionDepartRequest_SectionCode");

            // Restrict blocks deleting a Sections row while any request still points at it.
            migrationBuilder.AddForeignKey(
                name: "FK_WF_ChangeSectionDepartRequest_Section",
                table: "WF_ChangeSectionDepartRequest",
                column: "SectionCode",
                principalTable: "Sections",
                principalColumn: "SectionCode",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The single key is removed before the rename so no constraint is left on the column
            // as it changes name.
            migrationBuilder.DropForeignKey(
                name: "FK_WF_ChangeSectionDepartRequest_Section",
                table: "WF_ChangeSectionDepartRequest");

            migrationBuilder.RenameColumn(
                name: "SectionCode",
                table: "WF_ChangeSectionDepartRequest",
                newName: "OldSectionCode");
            migrationBuilder.RenameIndex(
                name: "IX_WF_ChangeSectionDepartRequest_SectionCode",
                table: "WF_ChangeSectionDepartRequest",
                newName: "IX_WF_ChangeSectionDepartRequest_OldSectionCode");

            // The column must be nullable because existing rows have no value to restore, so every
            // row starts with null.
            migrationBuilder.AddColumn<string>(
                name: "NewSectionCode",
                table: "WF_ChangeSectionDepartRequest",
                type: "nvarchar(20)",
                maxLength: 20,
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_WF_ChangeSectionDepartRequest_NewSectionCode",
                table: "WF_ChangeSectionDepartRequest",
                column: "NewSectionCode");

            migrationBuilder.AddForeignKey(
                name: "FK_WF_ChangeSectionDepartRequest_NewSection",
                table: "WF_ChangeSectionDepartRequest",
                column: "NewSectionCode",
                principalTable: "Sections",
                principalColumn: "SectionCode",
                onDelete: ReferentialAction.Restrict);

            // This is added after the rename so it binds to the column under its restored
            // OldSectionCode name.
            migrationBuilder.AddForeignKey(
                name: "FK_WF_ChangeSectionDepartRequest_OldSection",
                table: "WF_ChangeSectionDepartRequest",
                column: "OldSectionCode",
                principalTable: "Sections",
                principalColumn: "SectionCode",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
