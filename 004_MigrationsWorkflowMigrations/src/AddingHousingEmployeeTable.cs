using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Migrations.Workflow.Migrations;

[DbContext(typeof(WorkflowContext))]
[Migration("20230821144913_AddingHousingEmployeeTable")]
public partial class AddingHousingEmployeeTable : Migration
{
}
