using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231116135632_UpdateMessages")]
    partial class UpdateMessages
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.17")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            modelBuilder.Entity("DAL.Workflow.Models.Attachment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("CompanyAttachmentSysId");

                    b.Property<int?>("CompanyMessageSysId");

                    b.Property<string>("Mime")
                        .HasColumnType("nvarchar(50)")
                        .HasMaxLength(50);

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(200)")
                        .HasMaxLength(200);

                    b.Property<string>("UrlPath")
                        .HasColumnType("nvarchar(200)")
                        .HasMaxLength(200);

                    b.HasKey("Id");

                    b.HasIndex("CompanyAttachmentSysId");

                    b.HasIndex("CompanyMessageSysId");

                    b.ToTable("Attachments");
                });

            modelBuilder.Entity("DAL.Workflow.Models.Company", b =>
                {
                    b.Property<int>("SysId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:Identity", "1, 1");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasColumnType("nvarchar(100)")
                        .HasMaxLength(100);

                    b.Property<string>("Phone")
                        .IsRequired()
                        .HasColumnName("Phone")
                        .HasColumnType("nvarchar(14)")
                        .HasMaxLength(14);

                    b.Property<string>("ServiceStatus")
                        .IsRequired()
                        .HasColumnName("ServiceStatus")
                        .HasColumnType("nvarchar(50)")
                        .HasMaxLength(50);

                    b.HasKey("SysId");

                    b.ToTable("Companies");
                });

            modelBuilder.Entity("DAL.Workflow.Models.CompanyAttachment", b =>
                {
                    b.Property<int>("SysId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:Identity", "1, 1");

                    b.Property<int>("Category");

                    b.Property<int>("CompanySysId")
                        .HasColumnType("int");

                    b.Property<bool>("IsMain");

                    b.Property<int?>("MessageSysId");

                    b.HasKey("SysId");

                    b.HasIndex("CompanySysId");

                    b.ToTable("CompanyAttachments");
                });

            modelBuilder.Entity("DAL.Workflow.Models.CompanyMessage", b =>
                {
                    b.Property<int>("SysId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:Identity", "1, 1");

                    b.Property<int>("CompanySysId")
                        .HasColumnType("int");

                    b.Property<int>("Direction")
                        .HasColumnName("Direction")
                        .HasColumnType("int");

                    b.Property<int>("MessageCategory")
                        .HasColumnName("MessageCategory")
                        .HasColumnType("int");

                    b.Property<int>("MessageType")
                        .HasColumnName("MessageType")
                        .HasColumnType("int");

                    b.Property<DateTime>("ReceivedAt")
                        .HasColumnName("ReceivedAt")
                        .HasColumnType("datetime2");

                    b.Property<string>("Sender")
                        .HasColumnName("Sender")
                        .HasColumnType("nvarchar(10)")
                        .HasMaxLength(10);

                    b.HasKey("SysId");

                    b.HasIndex("CompanySysId");

                    b.ToTable("Messages");
                });

            modelBuilder.Entity("DAL.Workflow.Models.FileErrorDescription", b =>
                {
                    b.Property<int>("SysId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:Identity", "1, 1");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasColumnType("nvarchar(200)")
                        .HasMaxLength(200);

                    b.Property<int>("FileErrorType")
                        .HasColumnType("int");

                    b.HasKey("SysId");

                    b.ToTable("FileErrorDescriptions");
                });

            modelBuilder.Entity("DAL.Workflow.Models.Passport", b =>
                {
                    b.Property<int>("SysId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:Identity", "1, 1");

                    b.Property<byte[]>("BirthDate")
                        .HasColumnName("BirthDate")
                        .HasColumnType("varbinary(200)");

                    b.Property<byte[]>("DocumentGivenDate")
                        .HasColumnName("DocumentGivenDate")
                        .HasColumnType("varbinary(200)");

                    b.Property<byte[]>("DocumentGivenPlace")
                        .HasColumnName("DocumentGivenPlace")
                        .HasColumnType("varbinary(200)");

                    b.Property<byte[]>("DocumentNumber")
                        .HasColumnName("DocumentNumber")
                        .HasColumnType("varbinary(200)");

                    b.Property<byte[]>("DocumentSeries")
                        .HasColumnName("DocumentSeries")
                        .HasColumnType("varbinary(200)");

                    b.Property<byte[]>("FirstName")
                        .HasColumnName("FirstName")
                        .HasColumnType("varbinary(200)");

                    b.Property<byte[]>("LastName")
                        .HasColumnName("LastName")
                        .HasColumnType("varbinary(200)");

                    b.Property<byte[]>("MiddleName")
                        .HasColumnName("MiddleName")
                        .HasColumnType("varbinary(200)");

                    b.HasKey("SysId");

                    b.ToTable("Passports");
                });

            modelBuilder.Entity("DAL.Workflow.Models.RegistryRequest", b =>
                {
                    b.Property<int>("SysId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:Identity", "1, 1");

                    b.Property<byte[]>("PayloadHash")
                        .IsRequired()
                        .HasColumnName("PayloadHash")
                        .HasColumnType("varbinary(64)")
                        .HasMaxLength(64);

                    b.Property<string>("RequestedData")
                        .HasColumnName("RequestedData")
                        .HasColumnType("nvarchar(200)")
                        .HasMaxLength(200);

                    b.Property<int?>("RequestType")
                        .HasColumnName("RequestType")
                        .HasColumnType("int");

                    b.Property<int>("Status")
                        .HasColumnName("Status")
                        .HasColumnType("int");

                    b.Property<DateTime?>("StatusDate")
                        .HasColumnName("StatusDate")
                        .HasColumnType("datetime2");

                    b.Property<int?>("StatusReason")
                        .HasColumnName("StatusReason")
                        .HasColumnType("int");

                    b.HasKey("SysId");

                    b.ToTable("RegistryRequests");
                });

            modelBuilder.Entity("DAL.Workflow.Models.SocialCareFileData", b =>
                {
                    b.Property<int>("SysId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:Identity", "1, 1");

                    b.Property<int>("FileDataId")
                        .HasColumnType("int");

                    b.Property<int>("FileErrorType")
                        .HasColumnType("int");

                    b.HasKey("SysId");

                    b.HasIndex("FileDataId");

                    b.ToTable("SocialCareFileData");
                });

            modelBuilder.Entity("DAL.Workflow.Models.Attachment", b =>
                {
                    b.HasOne("DAL.Workflow.Models.CompanyAttachment", null)
                        .WithMany("Attachments")
                        .HasForeignKey("CompanyAttachmentSysId");

                    b.HasOne("DAL.Workflow.Models.CompanyMessage", null)
                        .WithMany("Attachments")
                        .HasForeignKey("CompanyMessageSysId");
                });

            modelBuilder.Entity("DAL.Workflow.Models.CompanyAttachment", b =>
                {
                    b.HasOne("DAL.Workflow.Models.Company", null)
                        .WithMany("Attachments")
                        .HasForeignKey("CompanySysId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DAL.Workflow.Models.CompanyMessage", b =>
                {
                    b.HasOne("DAL.Workflow.Models.Company", null)
                        .WithMany("Messages")
                        .HasForeignKey("CompanySysId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DAL.Workflow.Models.SocialCareFileData", b =>
                {
                    b.HasOne("DAL.Workflow.Models.Passport", null)
                        .WithMany("SocialCareFileData")
                        .HasForeignKey("FileDataId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
