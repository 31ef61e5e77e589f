using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210203094601_RemoveAuditColumnsFromAcademicRequestsBusinessTables")]
    public partial class RemoveAuditColumnsFromAcademicRequestsBusinessTables : Migration
    {
    }
}
