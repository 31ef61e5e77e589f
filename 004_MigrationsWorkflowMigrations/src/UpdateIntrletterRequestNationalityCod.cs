using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{

    ///--------------------------------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// update IntrletterRequestNationality , Cod => Code
    /// </summary>
    ///--------------------------------------------------------------------------------------------------------------------------------------------
    public partial class UpdateIntrletterRequestNationalityCod : Migration
    {
    }
}
