/*
 * Changes the HousingDate column of WF_HousingEmployeeRequests between the SQL Server datetime2
 * and date types. Up narrows the column and Down widens it back, and the column stays non-nullable
 * in both directions.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20230822113007_changeHousingDateToDate")]
    public partial class changeHousingDateToDate : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Converting datetime2 to date drops the time of day, so a stored 2023-08-22 14:30
            // becomes 2023-08-22.
            migrationBuilder.AlterColumn<DateTime>(
                name: "HousingDate",
                table: "WF_HousingEmployeeRequests",
                type: "date",
                nullable: false,
                oldClrType: typeof(DateTime),
                oldType: "datetime2");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Widening restores the type, but dropped times do not come back, so each value reads
            // as midnight.
            migrationBuilder.AlterColumn<DateTime>(
                name: "HousingDate",
                table: "WF_HousingEmployeeRequests",
                type: "datetime2",
                nullable: false,
                oldClrType: typeof(DateTime),
                oldType: "date");
        }
    }
}
