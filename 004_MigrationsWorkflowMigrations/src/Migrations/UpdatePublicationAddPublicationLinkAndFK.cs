/*
 * An EF Core migration for WorkflowContext that replaces the text author-order column on
 * Academic_Publications with a nullable integer code pointing at Academic_AuthorOrders, and adds
 * an optional link column. Up drops the old column, adds the new ones, indexes the code and adds
 * the foreign key; Down undoes these steps in reverse order.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210930090728_UpdatePublicationAddPublicationLinkAndFK")]
    public partial class UpdatePublicationAddPublicationLinkAndFK : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards its values, and nothing here copies them into
            // AuthorOrderCode, so existing rows start with a null code.
            migrationBuilder.DropColumn(
                name: "AuthorOrder",
                table: "Academic_Publications");

            // Being nullable lets existing rows satisfy the foreign key added below without a
            // matching author order.
            migrationBuilder.AddColumn<int>(
                name: "AuthorOrderCode",
                table: "Academic_Publications",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "PublicationLink",
                table: "Academic_Publications",
                type: "nvarchar(2000)",
                maxLength: 2000,
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_Academic_Publications_AuthorOrderCode",
                table: "Academic_Publications",
                column: "AuthorOrderCode");

            // Restrict blocks deleting an author order that a publication still references.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_Publications_AuthorOrders",
                table: "Academic_Publications",
                column: "AuthorOrderCode",
                principalTable: "Academic_AuthorOrders",
                principalColumn: "AuthorOrderCode",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key goes first because the index and column it uses cannot be dropped
            // while it exists.
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_Publications_AuthorOrders",
                table: "Academic_Publications");

            migrationBuilder.DropIndex(
                name: "IX_Academic_Publications_AuthorOrderCode",
                table: "Academic_Publications");

            migrationBuilder.DropColumn(
                name: "AuthorOrderCode",
                table: "Academic_Publications");

            migrationBuilder.DropColumn(
                name: "PublicationLink",
                table: "Academic_Publications");

            // Brings back the old column's shape as nvarchar(50), but its earlier values are not
            // restored.
            migrationBuilder.AddColumn<string>(
                name: "AuthorOrder",
                table: "Academic_Publications",
                type: "nvarchar(50)",
                maxLength: 50,
                nullable: true);
        }
    }
}
