/*
 * Creates three link tables that pair academic request records with outcome types, publications
 * and logistics, each row holding two required integer codes. In each table, a composite primary
 * key over both codes allows a given pair only once. Each code is also a foreign key to its own
 * parent table, with deletes restricted. The three tables do not reference each other, so their
 * order here carries no dependency, but every parent table they point at must already exist when
 * Up runs.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class AddAcademicRequestsManyToManyRelationTables : Migration
    {
        /// <summary>
        /// In this part tables was added which have related to others table in many-to-many form
        /// </summary>
        /// <param name="migrationBuilder"></param>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A row ties one co/extra-curricular activity, matched on its MasterRequestCode, to
            // one outcome type; both columns are non-nullable, so a row cannot be half-linked.
            migrationBuilder.CreateTable(
            name: "Academic_CoExtraCurricularActivitiesOutComeTypes",
            columns: table => new
            {
                CoExtraCurricularActivityCode = table.Column<int>(nullable: false),  
                OutComeTypeCode = table.Column<int>(nullable: false),
                               
            },
            constraints: table =>
            {
                // The activity code leads the key, so lookups by activity can use the key's
                // leading column; inserting the same activity and outcome pair twice fails.
                table.PrimaryKey("PK_Academic_CoExtraCurricularActivitiesOutComeTypes", x => new { x.CoExtraCurricularActivityCode, x.OutComeTypeCode});
                // Restrict makes the database refuse to delete an activity while any outcome link
                // still points at it, so links must be removed first.
                table.ForeignKey(
                   name: "FK_CoExtraCurricularActivitiesOutComeTypes_CoExtraCurricularActivities",
                    column: x => x.CoExtraCurricularActivityCode,
                    principalTable: "Academic_CoExtraCurricularActivities",
                    principalColumn: "MasterRequestCode",
                    onDelete: ReferentialAction.Restrict);
                // Outcome types are matched on their own OutcomeTypeCode column rather than on
                // MasterRequestCode like the request tables.
                table.ForeignKey(
                      name: "FK_CoExtraCurricularActivitiesOutComeTypes_OutComeTypes",
                    column: x => x.OutComeTypeCode,
                    principalTable: "Academic_OutcomeTypes",
                    principalColumn: "OutcomeTypeCode",
                    onDelete: ReferentialAction.Restrict);
            });
            // Both sides here are request tables, so a postgraduate supervision and a publication
            // are each matched on MasterRequestCode.
            migrationBuilder.CreateTable(
            name: "Academic_PgsupervisionPublications",
            columns: table => new
            {
                PgsupervisionCode = table.Column<int>(nullable: false),
                PublicationCode = table.Column<int>(nullable: false),
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_Academic_PgsupervisionPublications", x => new { x.PgsupervisionCode, x.PublicationCode });
                // Later migrations that drop or alter this foreign key must refer to it by exactly
                // this name.
                table.ForeignKey(
                   name: "FK_PgsupervisionLogistics_Academic_Pgsupervision",
                    column: x => x.PgsupervisionCode,
                    principalTable: "Academic_PGSupervision",
                    principalColumn: "MasterRequestCode",
                    onDelete: ReferentialAction.Restrict);
                table.ForeignKey(
                      name: "FK_PgsupervisionPublications_Publications",
                    column: x => x.PublicationCode,
                    principalTable: "Academic_Publications",
                    principalColumn: "MasterRequestCode",
                    onDelete: ReferentialAction.Restrict);
            });
            // This table has the same shape as the outcome link table: the activity side uses
            // MasterRequestCode, while logistics are matched on LogisticCode.
            migrationBuilder.CreateTable(
            name: "Academic_CoExtraCurricularActivitiesLogistics",
            columns: table => new
            {
                CoExtraCurricularActivityCode = table.Column<int>(nullable: false),
                LogisticCode = table.Column<int>(nullable: false),

            },
            constraints: table =>
            {
                table.PrimaryKey("PK_Academic_CoExtraCurricularActivitiesLogistics", x => new { x.CoExtraCurricularActivityCode, x.LogisticCode });
                table.ForeignKey(
                   name: "FK_CoExtraCurricularActivitiesLogistics_Academic_CoExtraCurricularActivities",
                    column: x => x.CoExtraCurricularActivityCode,
                    principalTable: "Academic_CoExtraCurricularActivities",
                    principalColumn: "MasterRequestCode",
                    onDelete: ReferentialAction.Restrict);
                // With Restrict on both foreign keys, deleting either an activity or a logistic
                // row fails while a link between them remains.
                table.ForeignKey(
                      name: "FK_CoExtraCurricularActivitiesLogistics_Logistics",
                    column: x => x.LogisticCode,
                    principalTable: "Academic_Logistics",
                    principalColumn: "LogisticCode",
                    onDelete: ReferentialAction.Restrict);
            });
           
        }
    }
}
