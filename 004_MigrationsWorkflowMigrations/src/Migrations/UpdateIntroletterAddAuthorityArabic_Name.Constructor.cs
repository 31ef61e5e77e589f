/*
 * Declares part of an Entity Framework Core migration class, tied to WorkflowContext, with the
 * identifier EF Core uses to order and track it.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20220810092127_UpdateIntroletterAddAuthorityArabic_Name")]
    public partial class UpdateIntroletterAddAuthorityArabic_Name : Migration
    {
        /// <summary>
        /// Does no work beyond the base Migration constructor.
        /// </summary>
        public UpdateIntroletterAddAuthorityArabic_Name()
        {
        }
    }
}
