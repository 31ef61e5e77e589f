using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Migrations.Workflow.Migrations;

/// <inheritdoc />
[DbContext(typeof(WorkflowContext))]
[Migration("20231130121547_AddingIsApiToBackEnd")]
public partial class AddingIsApiToBackEnd : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The name names no table ("BackEnd" is none), so the change is not known.
    }
}
