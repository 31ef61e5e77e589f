/*
 * Changes five DateTime columns across three workflow request tables from the datetime2 store type
 * to datetime, and Down changes them back. EF Core runs Up when the database moves forward past
 * this migration and Down when it is rolled back below it. Both methods alter the same columns in
 * the same order.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231227080725_FixRequestsDateType")]
    public partial class FixRequestsDateType : Migration
    {
        /// <summary>
        /// Each call keeps the CLR type as DateTime and swaps only the column's store type, so the
        /// entity model itself is unchanged.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // datetime only holds dates from 1753 onward, with about 3 ms precision. An existing
            // value such as 0001-01-01 would make this conversion fail, and a time such as
            // 12:00:00.1234567 is stored rounded to 12:00:00.123.
            migrationBuilder.AlterColumn<DateTime>(
                name: "MonthlyEffectDate",
                table: "WF_TimeSheetRequestDetail",
                type: "datetime",
                oldClrType: typeof(DateTime),
                oldType: "datetime2");

            migrationBuilder.AlterColumn<DateTime>(
                name: "StartBookingDate",
                table: "WF_SocialCareRequest",
                type: "datetime",
                oldClrType: typeof(DateTime),
                oldType: "datetime2");

            migrationBuilder.AlterColumn<DateTime>(
                name: "EndBookingDate",
                table: "WF_SocialCareRequest",
                type: "datetime",
                oldClrType: typeof(DateTime),
                oldType: "datetime2");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ContractStartDate",
                table: "WF_AssignmentRequests",
                type: "datetime",
                oldClrType: typeof(DateTime),
                oldType: "datetime2");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ContractEndDate",
                table: "WF_AssignmentRequests",
                type: "datetime",
                oldClrType: typeof(DateTime),
                oldType: "datetime2");
        }

        /// <summary>
        /// Restoring datetime2 widens the range again but cannot bring back fractional seconds lost
        /// to the rounding in Up.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Lists the same five columns as Up, so a rollback leaves none of them on datetime.
            migrationBuilder.AlterColumn<DateTime>(
                name: "MonthlyEffectDate",
                table: "WF_TimeSheetRequestDetail",
                type: "datetime2",
                oldClrType: typeof(DateTime),
                oldType: "datetime");

            migrationBuilder.AlterColumn<DateTime>(
                name: "StartBookingDate",
                table: "WF_SocialCareRequest",
                type: "datetime2",
                oldClrType: typeof(DateTime),
                oldType: "datetime");

            migrationBuilder.AlterColumn<DateTime>(
                name: "EndBookingDate",
                table: "WF_SocialCareRequest",
                type: "datetime2",
                oldClrType: typeof(DateTime),
                oldType: "datetime");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ContractStartDate",
                table: "WF_AssignmentRequests",
                type: "datetime2",
                oldClrType: typeof(DateTime),
                oldType: "datetime");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ContractEndDate",
                table: "WF_AssignmentRequests",
                type: "datetime2",
                oldClrType: typeof(DateTime),
                oldType: "datetime");
        }
    }
}
