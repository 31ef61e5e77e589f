using Microsoft.EntityFrameworkCore.Migrations;


namespace Migrations.Workflow.Migrations
{
    public partial class addRecommendationTypeToSig : Migration
    {
        /// <summary>
        /// Parameterless constructor lets EF Core tooling instantiate this migration class.
        /// </summary>
        public addRecommendationTypeToSig() { }
    }
}
