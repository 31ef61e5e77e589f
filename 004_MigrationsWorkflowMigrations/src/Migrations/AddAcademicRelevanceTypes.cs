/*
 * Adds an optional relevance classification to professional-development and community-service
 * records, as a nullable integer column on Academic_ProfDevCommunityServices that points at a new
 * lookup table, Academic_RelevanceTypes. Up creates the column and the table, links them with an
 * index and a restricting foreign key, and then fills the lookup table with 21 fixed rows that
 * carry English and Arabic names. Down undoes the same steps in reverse. The codes 1 to 21 are set
 * explicitly, so other code can rely on them being the same in every database this runs against.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210328144919_AddAcademicRelevanceTypes")]
    public partial class AddAcademicRelevanceTypes : Migration
    {
        /// <summary>
        /// Steps run in dependency order: the foreign key needs both the new column and the
        /// referenced table's primary key, and the seed script needs the table. The column is
        /// nullable, so existing service rows stay valid with no relevance set, and the foreign key
        /// does not check null values.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            /// Adding Relevance field to Academic_ProfDevCommunityServices
            
            migrationBuilder.AddColumn<int>(
                name: "RelevanceTypeCode",
                table: "Academic_ProfDevCommunityServices",
                type: "int",
                nullable: true);
            
            
            /// Creating RelevanceTypes table
            
            migrationBuilder.CreateTable(
                name: "Academic_RelevanceTypes",
                columns: table => new
                {
                    RelevanceTypeCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(1000)", maxLength: 1000, nullable: false),
                    Arabic_Name = table.Column<string>(type: "nvarchar(1000)", maxLength: 1000, nullable: false),
                    Audit_CreatedBy = table.Column<int>(type: "int", nullable: false),
                    Audit_CreationDate = table.Column<DateTime>(type: "datetime", nullable: true),
                    Audit_LastModifiedBy = table.Column<int>(type: "int", nullable: true),
                    Audit_LastModificationDate = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // RelevanceTypeCode is an identity column starting at 1 with step 1, and it is
                    // the key the foreign key below refers to. Name and Arabic_Name are required
                    // and hold up to 1000 characters each. Of the audit fields, only
                    // Audit_CreatedBy is required.
                    table.PrimaryKey("PK_Academic_RelevanceTypes", x => x.RelevanceTypeCode);
                });
            
            
            /// Adding and Index and FK for ProfDevCommunityServices > RelevanceTypes 

            migrationBuilder.CreateIndex(
                name: "IX_Academic_ProfDevCommunityServices_RelevanceTypeCode",
                table: "Academic_ProfDevCommunityServices",
                column: "RelevanceTypeCode");
            
            // With Restrict, a relevance type that any service row still references cannot be
            // deleted. Down drops this constraint by the exact name given here, which spells out
            // ProfessionalDevelopment rather than the table's ProfDev, so the two strings must
            // stay identical.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_ProfessionalDevelopmentCommunityServices_RelevanceTypes",
                table: "Academic_ProfDevCommunityServices",
                column: "RelevanceTypeCode",
                principalTable: "Academic_RelevanceTypes",
                principalColumn: "RelevanceTypeCode",
                onDelete: ReferentialAction.Restrict);
                

            
            
            // IDENTITY_INSERT is switched on so that the explicit codes 1 to 21 are stored instead
            // of generated ones. It is switched off at the end because SQL Server allows only one
            // table per session to have it on. Because the explicit values exceed the identity's
            // current value, SQL Server moves the identity forward, so the next generated code is
            // 22. Each row records creator 1 and the server's current time, and leaves the
            // last-modified fields null. The N prefix keeps the Arabic text as Unicode in the
            // nvarchar columns. The statements are joined with line breaks into one batch.
            string SeedRelevanceTypesScript = @"SET IDENTITY_INSERT [dbo].[Academic_RelevanceTypes] ON" 
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (1, N'Agriculture, forestry and fishing', N'زراعه, علم التحريج و صيد الاسماك',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (2, N'Mining and quarrying', N'التعدين والمحاجر',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (3, N'Manufacturing', N'تصنيع',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (4, N'Electricity, gas, steam and air conditioning supply', N'إمدادات الكهرباء والغاز والبخار وتكييف الهواء',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (5, N'Water supply; sewerage, waste management and remediation activities', N'توفير المياه؛ أنشطة الصرف الصحي وإدارة النفايات والإصلاح',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (6, N'Construction', N'البناء',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (7, N'Wholesale and retail trade; repair of motor vehicles and motorcycles', N'تجارة الجملة والتجزئة؛ إصلاح السيارات والدراجات النارية',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (8, N'Transportation and storage', N'النقل و التخزين',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (9, N'Accommodation and food service activities', N'أنشطة خدمات الإقامة والطعام',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (10, N'Information and communication', N'المعلومات والاتصالات',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (11, N'Financial and insurance activities', N'الأنشطة المالية والتأمينية',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (12, N'Real estate activities', N'الأنشطة العقارية',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (13, N'Professional, scientific and technical activities', N'الأنشطة المهنية والعلمية والتقنية',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (14, N'Administrative and support service activities', N'الأنشطة الإدارية وخدمات الدعم',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (15, N'Public administration and defence; compulsory social security', N'الإدارة العامة والدفاع؛ الضمان الاجتماعي الإلزامي',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (16, N'Education', N'التعليم',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (17, N'Human health and social work activities', N'الصحه وأنشطة العمل الاجتماعي',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (18, N'Arts, entertainment and recreation', N'الفنون والترفيه و الابداع',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (19, N' Other service activities', N' أنشطة الخدمات الأخرى',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (20, N'Activities of households as employers; undifferentiated goods- and services-producing activities of households for own use', N'انشطة الاسر المنتجة؛ الأنشطة غير المتمايزة للسلع والخدمات المنتجة للأسر المعيشية للاستخدام الشخصي',1,GETDATE())"
                                              + Environment.NewLine + @"INSERT INTO [dbo].[Academic_RelevanceTypes] ([RelevanceTypeCode],  [Name],[Arabic_Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (21, N'Activities of extraterritorial organizations and bodies', N'أنشطة المنظمات والهيئات خارج الحدود الإقليمية',1,GETDATE())"
                                              + Environment.NewLine + @"SET IDENTITY_INSERT [dbo].[Academic_RelevanceTypes] OFF"
                                              + Environment.NewLine;
     
            // The seed script runs as raw SQL after CreateTable in the same Up, so the table
            // already exists when the INSERTs execute. The script uses SQL Server syntax,
            // bracketed names and GETDATE, so it only works against that provider.
            migrationBuilder.Sql(SeedRelevanceTypesScript);

        }

        /// <summary>
        /// Down reverses Up: constraint first, then table, then index, then column. Each step
        /// removes something the next step would otherwise be blocked by.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint has to go first, because SQL Server will not drop a table that a
            // foreign key still references.
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_ProfessionalDevelopmentCommunityServices_RelevanceTypes",
                table: "Academic_ProfDevCommunityServices");

            // Dropping the table also discards the 21 seeded rows. Running Up again recreates them
            // with the same codes.
            migrationBuilder.DropTable(
                name: "Academic_RelevanceTypes");

            // The index is removed before the column it covers, because SQL Server refuses to drop
            // a column that an index depends on.
            migrationBuilder.DropIndex(
                name: "IX_Academic_ProfDevCommunityServices_RelevanceTypeCode",
                table: "Academic_ProfDevCommunityServices");
            

            // This permanently loses every relevance code that has been assigned to service
            // records. Rolling back and reapplying leaves all of them null.
            migrationBuilder.DropColumn(
                name: "RelevanceTypeCode",
                table: "Academic_ProfDevCommunityServices");
        }
    }
}
