using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231207115856_AddSocialCareRequest")]
    public partial class AddSocialCareRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "WF_SocialCareRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    SocialCareTypeCode = table.Column<int>(type: "int", nullable: false),
                    DocNumber = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Description = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NumberOfLocalPolice = table.Column<int>(type: "int", nullable: false),
                    DateLetterFromLocalPolice = table.Column<DateTime>(type: "datetime2", nullable: false),
                    NumberLetterFromLocalPolice = table.Column<DateTime>(type: "datetime2", nullable: false),
                    AccuracyLocation = table.Column<int>(type: "int", nullable: false),
                    Longitude = table.Column<double>(type: "float", nullable: true),
                    Lattitude = table.Column<double>(type: "float", nullable: false),
                    SpeedLocation = table.Column<double>(type: "float", nullable: false),
                    DirectionLocation = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // The key is named PK_WF_MasterRequestCode, not after this table. Any later
                    // migration that drops or renames the key must use this exact name.
                    table.PrimaryKey("PK_WF_MasterRequestCode", x => x.MasterRequestCode);
                    // WF_SocialCareTypes must already exist in the dbo schema. NoAction on update
                    // and Restrict on delete stop a type code that is still in use from being
                    // changed or removed.
                    table.ForeignKey(
                        name: "FK_WF_SocialCare_WF_SocialCareType",
                        column: x => x.SocialCareTypeCode,
                        principalTable: "WF_SocialCareTypes",
                        principalColumn: "SocialCareTypeCode",
                        principalSchema: "dbo",
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.Restrict);
                    // There is one social-care row per master request, sharing its code. A master
                    // request with a social-care row cannot be deleted.
                    table.ForeignKey(
                        name: "FK_WF_SocialCareRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.Restrict);
                });

            // SQL Server does not index foreign key columns by itself. This index serves lookups
            // by type and the Restrict check when a type is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_WF_SocialCareRequest_SocialCareTypeCode",
                table: "WF_SocialCareRequest",
                column: "SocialCareTypeCode");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also drops its keys and index, so they need no separate steps
            // here.
            migrationBuilder.DropTable(
                name: "WF_SocialCareRequest");
        }
    }
}
