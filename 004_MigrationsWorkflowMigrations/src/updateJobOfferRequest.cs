using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    public partial class updateJobOfferRequest : Migration
    {
    }
}
