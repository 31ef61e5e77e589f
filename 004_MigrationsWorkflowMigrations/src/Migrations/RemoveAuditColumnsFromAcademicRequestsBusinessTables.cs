using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210203094601_RemoveAuditColumnsFromAcademicRequestsBusinessTables")]
    public partial class RemoveAuditColumnsFromAcademicRequestsBusinessTables : Migration
    {
        protected override void Up(global::Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_Sponsers");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_Sponsers");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_Sponsers");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_Sponsers");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_ScientificActivities");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_ScientificActivities");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_ScientificActivities");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_ScientificActivities");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_ResearchProfile");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_ResearchProfile");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_ResearchProfile");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_ResearchProfile");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_Publications");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_Publications");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_Publications");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_Publications");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_ProfDevCommunityServices");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_ProfDevCommunityServices");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_ProfDevCommunityServices");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_ProfDevCommunityServices");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_GraduationProjects");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_GraduationProjects");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_GraduationProjects");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_GraduationProjects");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_CoursesDoctors");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_CoursesDoctors");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_CoursesDoctors");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_CoursesDoctors");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_Committees");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_Committees");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_Committees");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_Committees");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropColumn(
                name: "Audit_CreatedBy",
                table: "Academic_Awards");

            migrationBuilder.DropColumn(
                name: "Audit_CreationDate",
                table: "Academic_Awards");

            migrationBuilder.DropColumn(
                name: "Audit_ModificationDate",
                table: "Academic_Awards");

            migrationBuilder.DropColumn(
                name: "Audit_ModifiedBy",
                table: "Academic_Awards");
        }

        protected override void Down(global::Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_Sponsers",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_Sponsers",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_Sponsers",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_Sponsers",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_ScientificActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_ScientificActivities",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_ScientificActivities",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_ScientificActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_ResearchProfile",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_ResearchProfile",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_ResearchProfile",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_ResearchProfile",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_Publications",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_Publications",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_Publications",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_Publications",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_ProfDevCommunityServices",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_ProfDevCommunityServices",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_ProfDevCommunityServices",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_ProfDevCommunityServices",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_PGSupervision",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_PGSupervision",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_PGSupervision",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_PGSupervision",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_GraduationProjects",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_GraduationProjects",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_GraduationProjects",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_GraduationProjects",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_CoursesDoctors",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_CoursesDoctors",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_CoursesDoctors",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_CoursesDoctors",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_Committees",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_Committees",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_Committees",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_Committees",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_CoExtraCurricularActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_CoExtraCurricularActivities",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_CoExtraCurricularActivities",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_CoExtraCurricularActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_CreatedBy",
                table: "Academic_Awards",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_CreationDate",
                table: "Academic_Awards",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "Audit_ModificationDate",
                table: "Academic_Awards",
                type: "datetime",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Audit_ModifiedBy",
                table: "Academic_Awards",
                type: "int",
                nullable: true);
        }
    }
}
