/*
 * Creates the Academic_TrackType lookup table and seeds it with two fixed rows, and reverses this
 * by dropping the table. Up first builds the table, then runs one SQL batch that inserts rows with
 * explicit key values.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{  
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210602131508_AddAcademic_TrackType")]
    public partial class AddAcademic_TrackType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // TrackTypeCode is an identity column starting at 1 and stepping by 1, so later
            // inserts that give no key get generated values.
            migrationBuilder.CreateTable(
                name: "Academic_TrackType",
                columns: table => new
                {
                    TrackTypeCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    Arabic_Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Academic_TrackType", x => x.TrackTypeCode);
                });

            var sqlInsert = new System.Text.StringBuilder();

            // Explicit values cannot be written into an identity column unless IDENTITY_INSERT is
            // on, so without this line the inserts of codes 1 and 2 would fail.
            sqlInsert.AppendLine("SET IDENTITY_INSERT [dbo].[Academic_TrackType] ON");

            sqlInsert.AppendLine("INSERT INTO [dbo].[Academic_TrackType] ([TrackTypeCode],  [Name],[Arabic_Name]) VALUES (1, N'Default', N'إفتراضى')");
            sqlInsert.AppendLine("INSERT INTO [dbo].[Academic_TrackType] ([TrackTypeCode],  [Name],[Arabic_Name]) VALUES (2, N'Assignment', N'تكليف')");

            // SQL Server allows IDENTITY_INSERT on only one table per session at a time.
            sqlInsert.AppendLine("SET IDENTITY_INSERT [dbo].[Academic_TrackType] OFF");
            // Passing false leaves the batch inside the migration's transaction rather than
            // running it outside.
            migrationBuilder.Sql(sqlInsert.ToString(), false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes the seeded rows.
            migrationBuilder.DropTable(
                name: "Academic_TrackType");
        }
    }
}
