/*
 * Builds T-SQL script text for workflow data migrations: seed rows for lookup tables, bulk updates
 * that copy or rename column values, and a guarded creation of a mobile devices table. Each method
 * appends one statement per line to a fresh StringBuilder and returns the text without running it,
 * so the caller must execute it against SQL Server. The methods share no state. The rename of
 * status code 4 only changes a row that exists, so it has an effect only after the status insert
 * has run.
 */
using System.Text;


namespace Migrations.Workflow
{
    public static class InsertQuery
    {

        public static string InsertQueryAchievementStatus()
        {
            StringBuilder builder = new StringBuilder();
            // IDENTITY_INSERT lets explicit codes 1 to 4 go into the identity column. SQL Server
            // allows it on only one table per session, so it is switched OFF again at the end of
            // the same script.
            builder.AppendLine("SET IDENTITY_INSERT [dbo].[WF_TargetAchievementStatus] ON");
            // These inserts have no existence check, unlike the table creation below. Running the
            // script twice tries to insert the same codes again.
            builder.AppendLine("INSERT INTO [dbo].[WF_TargetAchievementStatus] ([TargetAchievementStatusCode], [Arabic_Name] ,[Name],[Factor]) VALUES (1, N'Upper', N'Upper',1.67)");
            builder.AppendLine("INSERT INTO [dbo].[WF_TargetAchievementStatus] ([TargetAchievementStatusCode], [Arabic_Name] ,[Name],[Factor]) VALUES (2, N'Lower', N'Lower',0.77)");
            builder.AppendLine("INSERT INTO [dbo].[WF_TargetAchievementStatus] ([TargetAchievementStatusCode], [Arabic_Name] ,[Name],[Factor]) VALUES (3, N'Achieved', N'Achieved',1.0)");
            builder.AppendLine("INSERT INTO [dbo].[WF_TargetAchievementStatus] ([TargetAchievementStatusCode], [Arabic_Name] ,[Name],[Factor]) VALUES (4, N'Waived', N'Waived',0.0)");
            builder.AppendLine("SET IDENTITY_INSERT [dbo].[WF_TargetAchievementStatus] OFF");
            return builder.ToString();
        }

        public static string UpdateQueryAchievementStatus()
        {
            StringBuilder builder = new StringBuilder();
            // Renames both name columns of code 4, which the insert above seeds as "Waived". Its
            // Factor of 0.0 is left unchanged.
            builder.AppendLine("Update [dbo].[WF_TargetAchievementStatus] set Arabic_Name=N'Not Achieved',Name=N'Not Achieved' where TargetAchievementStatusCode=4 ");
            return builder.ToString();
        }

        public static string UpdateQueryIntroletterReqAuthorityArabic()
        {
            StringBuilder builder = new StringBuilder();
            // There is no WHERE clause, so every row gets its Arabic name overwritten with the
            // value of LetterAuthorityName, including rows that already had one.
            builder.AppendLine("UPDATE[WF_IntroductionletterRequest] set LetterAuthorityArabic_Name = LetterAuthorityName");
            return builder.ToString();
        }

        public static string InsertRecommendationTypes()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("SET IDENTITY_INSERT [dbo].[WF_RecommendationTypes] ON");
            // Each row is stamped with creator 1 and the server time from GETDATE(). Code 2 sets
            // CommentMandatory to 1 and code 1 sets it to 0.
            builder.AppendLine("INSERT INTO [dbo].[WF_RecommendationTypes] ([RecommendationTypeCode], [Arabic_Name] ,[Name],[CommentMandatory],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (1, N'أوافق', N'I agree to renew',0,1,GETDATE())");
            builder.AppendLine("INSERT INTO [dbo].[WF_RecommendationTypes] ([RecommendationTypeCode], [Arabic_Name] ,[Name],[CommentMandatory],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (2, N'لأ اوافق بسبب الأتى', N'I Dont agree to renew',1,1,GETDATE())");
            builder.AppendLine("SET IDENTITY_INSERT [dbo].[WF_RecommendationTypes] OFF");
            return builder.ToString();
        }

        public static string AddFingerAreaMobileDevicesTable()
        {
            StringBuilder builder = new StringBuilder();

            // The existence check matches on table name alone, in any schema. A rerun skips
            // creation instead of failing.
            builder.AppendLine("IF NOT EXISTS(SELECT * FROM sys.tables WHERE name='MobileDevices')");
            builder.AppendLine("BEGIN");
            builder.AppendLine("CREATE TABLE [dbo].[MobileDevices](");
            // The table's own codes are generated from 1, stepping by 1, so no IDENTITY_INSERT is
            // needed here.
            builder.AppendLine("[MobileDeviceCode] [int] IDENTITY(1,1) NOT NULL,");
            builder.AppendLine("[SecurityUserCode] [int] NOT NULL,");
            builder.AppendLine("[DeviceId] [nvarchar](max) NOT NULL,");
            builder.AppendLine("CONSTRAINT [PK_MobileDevices] PRIMARY KEY CLUSTERED");
            builder.AppendLine("([MobileDeviceCode] ASC");
            builder.AppendLine(")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
            builder.AppendLine(") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]");
            builder.AppendLine("END");
            return builder.ToString();
        }

        public static string UpdateQueryNotesAssignmentRequests()
        {
            StringBuilder builder = new StringBuilder();
            // Both columns take the master row's Notes. Because the filter uses OR, a row with
            // Notes 'x' and a NULL Arabic_Notes has both columns replaced. The inner join skips
            // assignment rows that have no matching master request.
            builder.AppendLine("UPDATE ass SET ass.Notes = mst.notes , ass.Arabic_Notes = mst.Notes");
            builder.AppendLine("FROM WF_AssignmentRequests AS ass");
            builder.AppendLine("INNER JOIN WF_MasterRequests AS mst ON ass.MasterRequestCode = mst.MasterRequestCode");
            builder.AppendLine("WHERE ass.Notes IS NULL or ass.Arabic_Notes IS NULL;");
            return builder.ToString();
        }

        public static string InsertLetterAuthentication()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("SET IDENTITY_INSERT [dbo].[WF_LetterAuthentication] ON");
            // This follows the same identity and audit-stamp pattern as the recommendation types.
            // Two fixed codes are seeded.
            builder.AppendLine("INSERT INTO [dbo].[WF_LetterAuthentication] ([LetterAuthenticationCode], [Arabic_Name] ,[Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (1, N' الموارد البشرية', N'HR',1,GETDATE())");
            builder.AppendLine("INSERT INTO [dbo].[WF_LetterAuthentication] ([LetterAuthenticationCode], [Arabic_Name] ,[Name],[Audit_CreatedBy],[Audit_CreationDate]) VALUES (2, N'الغرفة التجارية', N'Chamber Of Commerce',1,GETDATE())");
            builder.AppendLine("SET IDENTITY_INSERT [dbo].[WF_LetterAuthentication] OFF");

            return builder.ToString();
        }
    }
}
