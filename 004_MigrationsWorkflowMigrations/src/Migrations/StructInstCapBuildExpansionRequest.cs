using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210401104630_StructInstCapBuildExpansionRequest")]
    public partial class StructInstCapBuildExpansionRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "Academic_ActivityTypes",
                columns: table => new
                {
                    ActivityTypeCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    Arabic_Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    Audit_CreatedBy = table.Column<int>(type: "int", nullable: true),
                    Audit_CreationDate = table.Column<DateTime>(type: "datetime", nullable: true),
                    Audit_ModifiedBy = table.Column<int>(type: "int", nullable: true),
                    Audit_ModifiedDate = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Academic_ActivityTypes", x => x.ActivityTypeCode);
                });

            migrationBuilder.CreateTable(
                name: "Academic_ExpansionItems",
                columns: table => new
                {
                    ExpansionItemCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    Arabic_Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    Audit_CreatedBy = table.Column<int>(type: "int", nullable: true),
                    Audit_CreationDate = table.Column<DateTime>(type: "datetime", nullable: true),
                    Audit_ModifiedBy = table.Column<int>(type: "int", nullable: true),
                    Audit_ModifiedDate = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Academic_ExpansionItems", x => x.ExpansionItemCode);
                });

            migrationBuilder.CreateTable(
                name: "Academic_StructInstCapBuildExpansions",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    SpecializationCode = table.Column<int>(type: "int", nullable: true),
                    ProgramTypeCode = table.Column<int>(type: "int", nullable: true),
                    ExpansionItemCode = table.Column<int>(type: "int", nullable: true),
                    Unit40Other = table.Column<string>(type: "nvarchar(500)", maxLength: 500, nullable: true),
                    CurrencyCode = table.Column<int>(type: "int", nullable: true),
                    ActivityTypeCode = table.Column<int>(type: "int", nullable: true),
                    LevelCode = table.Column<int>(type: "int", nullable: true),
                    IntToBCode38 = table.Column<byte>(type: "tinyint", nullable: true),
                    AuthorizationCode = table.Column<int>(type: "int", nullable: true),
                    NationalGBCode = table.Column<int>(type: "int", nullable: true),
                    NationalGBCode5 = table.Column<int>(type: "int", nullable: true),
                    NationalGBCode10 = table.Column<int>(type: "int", nullable: true),
                    IntArmCode39 = table.Column<int>(type: "int", nullable: true),
                    TestiMaleCode44 = table.Column<int>(type: "int", nullable: true),
                    TestiFemaleCode47 = table.Column<int>(type: "int", nullable: true),
                    Unit18AdmintStaff = table.Column<int>(type: "int", nullable: true),
                    FundingRequest = table.Column<int>(type: "int", nullable: true),
                    Comput11Other = table.Column<string>(type: "nvarchar(500)", maxLength: 500, nullable: true),
                    IntBuild41Other = table.Column<string>(type: "nvarchar(500)", maxLength: 500, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Academic_StructInstCapBuildExpansions", x => x.MasterRequestCode);
                    table.ForeignKey(
                        name: "FK_Academic_StructInstCapBuildExpansion_ActivityTypes",
                        column: x => x.ActivityTypeCode,
                        principalTable: "Academic_ActivityTypes",
                        principalColumn: "ActivityTypeCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Academic_StructInstCapBuildExpansion_Authorizations",
                        column: x => x.AuthorizationCode,
                        principalTable: "Academic_CommitteeAuthorizations",
                        principalColumn: "CommitteeAuthorizationCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Academic_StructInstCapBuildExpansion_CurrencyCode",
                        column: x => x.CurrencyCode,
                        principalTable: "Currencies",
                        principalColumn: "CurrencyCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Academic_StructInstCapBuildExpansion_ExpansionItem",
                        column: x => x.ExpansionItemCode,
                        principalTable: "Academic_ExpansionItems",
                        principalColumn: "ExpansionItemCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Academic_StructInstCapBuildExpansion_Levels",
                        column: x => x.LevelCode,
                        principalTable: "Academic_CommitteeLevels",
                        principalColumn: "CommitteeLevelCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Academic_StructInstCapBuildExpansion_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });

            migrationBuilder.CreateIndex(
                name: "IX_Academic_StructInstCapBuildExpansions_ActivityTypeCode",
                table: "Academic_StructInstCapBuildExpansions",
                column: "ActivityTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_StructInstCapBuildExpansions_AuthorizationCode",
                table: "Academic_StructInstCapBuildExpansions",
                column: "AuthorizationCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_StructInstCapBuildExpansions_CurrencyCode",
                table: "Academic_StructInstCapBuildExpansions",
                column: "CurrencyCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_StructInstCapBuildExpansions_ExpansionItemCode",
                table: "Academic_StructInstCapBuildExpansions",
                column: "ExpansionItemCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_StructInstCapBuildExpansions_LevelCode",
                table: "Academic_StructInstCapBuildExpansions",
                column: "LevelCode");

            var sbInsert = new System.Text.StringBuilder();

            #region Insert - Academic_ActivityTypes

            sbInsert.AppendLine(@"SET IDENTITY_INSERT [dbo].[Academic_ActivityTypes] ON");
            sbInsert.AppendLine(@"INSERT INTO [dbo].[Academic_ActivityTypes] ([ActivityTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (1, N'New', N'جديد',1,GETDATE())");
            sbInsert.AppendLine(@"INSERT INTO [dbo].[Academic_ActivityTypes] ([ActivityTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (2, N'Revival', N'إحياء',1,GETDATE())");
            sbInsert.AppendLine(@"INSERT INTO [dbo].[Academic_ActivityTypes] ([ActivityTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (3, N'Improvement', N'تحسين',1,GETDATE())");
            sbInsert.AppendLine(@"SET IDENTITY_INSERT [dbo].[Academic_ActivityTypes] OFF");

            #endregion

            #region Insert - Academic_ExpansionItems

            sbInsert.AppendLine(@"SET IDENTITY_INSERT [dbo].[Academic_ExpansionItems] ON");
            sbInsert.AppendLine(@"INSERT INTO [dbo].[Academic_ExpansionItems] ([ExpansionItemCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (1, N'Manual', N'دليل',1,GETDATE())");
            sbInsert.AppendLine(@"INSERT INTO [dbo].[Academic_ExpansionItems] ([ExpansionItemCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (2, N'bylaws', N'اللوائح',1,GETDATE())");
            sbInsert.AppendLine(@"INSERT INTO [dbo].[Academic_ExpansionItems] ([ExpansionItemCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (3, N'unit', N'وحدة',1,GETDATE())");
            sbInsert.AppendLine(@"INSERT INTO [dbo].[Academic_ExpansionItems] ([ExpansionItemCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (4, N'system', N'نظام',1,GETDATE())");
            sbInsert.AppendLine(@"SET IDENTITY_INSERT [dbo].[Academic_ExpansionItems] OFF");

            #endregion

            #region Insert - Levels

            sbInsert.AppendLine(@"INSERT INTO [dbo].[Academic_CommitteeLevels] (  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES ( N'Program', N'البرنامج',1,GETDATE())");

            #endregion


            migrationBuilder.Sql(sbInsert.ToString(), false);
        }
    }
}
