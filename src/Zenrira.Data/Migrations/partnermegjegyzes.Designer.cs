using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Zenrira.Data.Model;

#nullable disable

namespace Zenrira.Data.Migrations
{
    [DbContext(typeof(SyrorelContext))]
    [Migration("20261108135049_partnermegjegyzes")]
    partial class partnermegjegyzes
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "9.0.22")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            modelBuilder.Entity("Zenrira.Data.Model.t_arnev", b =>
                {
                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<string>("ar_kod")
                        .HasMaxLength(1)
                        .HasColumnType("nvarchar(1)");

                    b.Property<string>("ar_nev")
                        .HasMaxLength(30)
                        .HasColumnType("nvarchar(30)");

                    b.HasKey("ceg_id", "ar_kod");

                    b.ToTable("t_arnev", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_bizfej", b =>
                {
                    b.Property<int>("bizfej_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("bizfej_id"));

                    b.Property<string>("adoszam")
                        .HasMaxLength(20)
                        .HasColumnType("nvarchar(20)");

                    b.Property<decimal>("afaertek")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<string>("bankszamla")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<string>("bizszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<string>("biztipus")
                        .HasColumnType("nvarchar(16)");

                    b.Property<decimal>("bruttoertek")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<string>("cegjszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<bool>("draft")
                        .HasColumnType("bit");

                    b.Property<decimal>("fizetendo")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<int?>("fizetesimod_id")
                        .HasColumnType("int");

                    b.Property<string>("fizetesimod_nev")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<int?>("fizetesimod_tipus")
                        .HasColumnType("int");

                    b.Property<DateTime?>("fizhat")
                        .HasColumnType("smalldatetime");

                    b.Property<string>("forrasbizszamok")
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<string>("irsz")
                        .HasMaxLength(10)
                        .HasColumnType("nvarchar(10)");

                    b.Property<int?>("kapcsbizfej_id")
                        .HasColumnType("int");

                    b.Property<string>("kapcsbizszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<DateTime>("kelt")
                        .HasColumnType("smalldatetime");

                    b.Property<short>("keszlethatas")
                        .HasColumnType("smallint");

                    b.Property<DateTime?>("kiegyen")
                        .HasColumnType("smalldatetime");

                    b.Property<decimal>("kiegyenlitve")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<string>("megjegyzes")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    b.Property<int?>("modprevbiz")
                        .HasColumnType("int");

                    b.Property<string>("navresponse")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<string>("navtranid")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<decimal>("nettoertek")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<string>("nullasafa")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<int>("partner_id")
                        .HasColumnType("int");

                    b.Property<string>("partner_nev")
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<int?>("stnextbizfej_id")
                        .HasColumnType("int");

                    b.Property<string>("stnextbizszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<int?>("stprevbizfej_id")
                        .HasColumnType("int");

                    b.Property<string>("stprevbizszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<DateTime?>("teljdatum")
                        .HasColumnType("smalldatetime");

                    b.Property<bool>("tonav")
                        .HasColumnType("bit");

                    b.Property<string>("utca")
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<string>("varos")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.HasKey("bizfej_id");

                    b.HasIndex("ceg_id");

                    b.HasIndex("partner_id");

                    b.HasIndex("biztipus", "ceg_id");

                    b.ToTable("t_bizfej", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_biztet", b =>
                {
                    b.Property<int>("biztet_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("biztet_id"));

                    b.Property<decimal>("afaertek")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<byte>("afakulcs")
                        .HasColumnType("tinyint");

                    b.Property<int>("bizfej_id")
                        .HasColumnType("int");

                    b.Property<decimal>("bruttoertek")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<int>("cikk_id")
                        .HasColumnType("int");

                    b.Property<string>("cikkszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<string>("egyebinfo")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<decimal>("egysegar")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal>("eladar")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal>("kedvezmeny")
                        .HasColumnType("numeric(9, 4)");

                    b.Property<string>("megnevezes")
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<string>("megyseg")
                        .HasMaxLength(10)
                        .HasColumnType("nvarchar(10)");

                    b.Property<decimal>("mennyiseg")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal>("nettoertek")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<int?>("raktar_id")
                        .HasColumnType("int");

                    b.HasKey("biztet_id");

                    b.HasIndex("bizfej_id");

                    b.HasIndex("cikk_id");

                    b.ToTable("t_biztet", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_biztetegyedi", b =>
                {
                    b.Property<int>("bizfej_id")
                        .HasColumnType("int");

                    b.Property<int>("cikk_id")
                        .HasColumnType("int");

                    b.Property<string>("gyariszam")
                        .HasMaxLength(30)
                        .HasColumnType("nvarchar(30)");

                    b.Property<decimal>("mennyiseg")
                        .HasColumnType("decimal(19, 4)");

                    b.HasKey("bizfej_id", "cikk_id", "gyariszam");

                    b.HasIndex("cikk_id");

                    b.ToTable("t_biztetegyedi", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_biztipus", b =>
                {
                    b.Property<string>("biztipus")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<bool>("fizhat")
                        .HasColumnType("bit");

                    b.Property<bool>("fizmod")
                        .HasColumnType("bit");

                    b.Property<string>("kapcsolodo")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.Property<bool>("kelt")
                        .HasColumnType("bit");

                    b.Property<short>("keszlethatas")
                        .HasColumnType("smallint");

                    b.Property<bool>("kiegyen")
                        .HasColumnType("bit");

                    b.Property<string>("megnevezes")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("nyomtatasfejlec")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("szam_id")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.Property<bool>("szigoru")
                        .HasColumnType("bit");

                    b.Property<bool>("telj")
                        .HasColumnType("bit");

                    b.Property<bool>("tonav")
                        .HasColumnType("bit");

                    b.HasKey("biztipus", "ceg_id");

                    b.HasIndex("ceg_id");

                    b.HasIndex("szam_id", "ceg_id");

                    b.ToTable("t_biztipus", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_ceg", b =>
                {
                    b.Property<int>("ceg_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("ceg_id"));

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.Property<string>("ceg_nev")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<bool>("torolve")
                        .HasColumnType("bit");

                    b.HasKey("ceg_id");

                    b.ToTable("t_ceg", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_cikk", b =>
                {
                    b.Property<int>("cikk_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("cikk_id"));

                    b.Property<byte>("afakulcs")
                        .HasColumnType("tinyint");

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.Property<decimal?>("ar1")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal?>("ar2")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal?>("ar3")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal?>("ar4")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal?>("ar5")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<byte?>("arlistan")
                        .HasColumnType("tinyint");

                    b.Property<decimal?>("beszar")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<string>("bto")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<string>("cikk_nev")
                        .IsRequired()
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<string>("cikkszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<int?>("csoport1")
                        .HasColumnType("int");

                    b.Property<int?>("csoport2")
                        .HasColumnType("int");

                    b.Property<bool>("egyedi")
                        .HasColumnType("bit");

                    b.Property<int?>("garancia")
                        .HasColumnType("int");

                    b.Property<string>("itj")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.Property<byte?>("keszleten")
                        .HasColumnType("tinyint");

                    b.Property<decimal?>("kiskerar")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal?>("maxkeszlet")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<string>("megjegyzes")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    b.Property<string>("megyseg")
                        .HasMaxLength(10)
                        .HasColumnType("nvarchar(10)");

                    b.Property<decimal?>("minkeszlet")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal?>("nagykerar")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<decimal>("termekdij")
                        .HasColumnType("decimal(19, 4)");

                    b.Property<string>("termekkod")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.Property<byte>("tipus")
                        .HasColumnType("tinyint");

                    b.Property<bool>("torolve")
                        .HasColumnType("bit");

                    b.Property<string>("vonalkod")
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<string>("vtsz")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.HasKey("cikk_id");

                    b.HasIndex("ceg_id");

                    b.HasIndex("csoport1");

                    b.ToTable("t_cikk", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_cikkcsoport", b =>
                {
                    b.Property<int>("cikkcsoport_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("cikkcsoport_id"));

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<string>("cikkcsoport_nev")
                        .IsRequired()
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<bool>("torolve")
                        .HasColumnType("bit");

                    b.HasKey("cikkcsoport_id");

                    b.HasIndex("ceg_id");

                    b.ToTable("t_cikkcsoport", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_fizetesimod", b =>
                {
                    b.Property<int>("fizetesimod_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("fizetesimod_id"));

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<string>("fizetesimod_nev")
                        .IsRequired()
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<short>("napok")
                        .HasColumnType("smallint");

                    b.Property<int>("tipus")
                        .HasColumnType("int");

                    b.Property<bool>("torolve")
                        .HasColumnType("bit");

                    b.HasKey("fizetesimod_id");

                    b.HasIndex("ceg_id");

                    b.ToTable("t_fizetesimod", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_keszlet", b =>
                {
                    b.Property<int>("raktar_id")
                        .HasColumnType("int");

                    b.Property<int>("cikk_id")
                        .HasColumnType("int");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<decimal>("mennyiseg")
                        .HasColumnType("decimal(19, 4)");

                    b.HasKey("raktar_id", "cikk_id", "ceg_id");

                    b.HasIndex("ceg_id");

                    b.HasIndex("cikk_id");

                    b.ToTable("t_keszlet", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_keszletegyedi", b =>
                {
                    b.Property<int>("raktar_id")
                        .HasColumnType("int");

                    b.Property<int>("cikk_id")
                        .HasColumnType("int");

                    b.Property<string>("gyariszam")
                        .HasMaxLength(30)
                        .HasColumnType("nvarchar(30)");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<decimal>("mennyiseg")
                        .HasColumnType("decimal(19, 4)");

                    b.HasKey("raktar_id", "cikk_id", "gyariszam");

                    b.HasIndex("ceg_id");

                    b.HasIndex("cikk_id");

                    b.ToTable("t_keszletegyedi", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_leltarfej", b =>
                {
                    b.Property<int>("leltarfej_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("leltarfej_id"));

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<DateTime>("datum")
                        .HasColumnType("datetime2");

                    b.Property<int?>("javito_bizfej_id")
                        .HasColumnType("int");

                    b.Property<string>("javito_bizonylat_szama")
                        .HasMaxLength(30)
                        .HasColumnType("nvarchar(30)");

                    b.Property<int>("raktar_id")
                        .HasColumnType("int");

                    b.Property<string>("sorszam")
                        .HasMaxLength(30)
                        .HasColumnType("nvarchar(30)");

                    b.HasKey("leltarfej_id");

                    b.HasIndex("ceg_id");

                    b.ToTable("t_leltarfej", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_leltartet", b =>
                {
                    b.Property<int>("leltartet_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("leltartet_id"));

                    b.Property<int>("cikk_id")
                        .HasColumnType("int");

                    b.Property<int>("leltarfej_id")
                        .HasColumnType("int");

                    b.Property<decimal>("mennyiseg")
                        .HasColumnType("decimal(19, 4)");

                    b.HasKey("leltartet_id");

                    b.HasIndex("cikk_id");

                    b.HasIndex("leltarfej_id");

                    b.ToTable("t_leltartet", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_leltartetegyedi", b =>
                {
                    b.Property<int>("leltarfej_id")
                        .HasColumnType("int");

                    b.Property<int>("cikk_id")
                        .HasColumnType("int");

                    b.Property<string>("gyariszam")
                        .HasMaxLength(30)
                        .HasColumnType("nvarchar(30)");

                    b.Property<decimal>("mennyiseg")
                        .HasColumnType("decimal(19, 4)");

                    b.HasKey("leltarfej_id", "cikk_id", "gyariszam");

                    b.HasIndex("cikk_id");

                    b.ToTable("t_leltartetegyedi", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_partner", b =>
                {
                    b.Property<int>("partner_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("partner_id"));

                    b.Property<string>("adoszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.Property<string>("ar_kod")
                        .HasMaxLength(1)
                        .HasColumnType("nvarchar(1)");

                    b.Property<string>("bankszamla")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<string>("belso_megjegyzes")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<string>("cegjszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<string>("euadoszam")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<int?>("fizetesimod_id")
                        .HasColumnType("int");

                    b.Property<decimal?>("hiteldeny")
                        .HasColumnType("decimal(15, 4)");

                    b.Property<decimal?>("hitelwarning")
                        .HasColumnType("decimal(15, 4)");

                    b.Property<string>("irsz")
                        .HasMaxLength(10)
                        .HasColumnType("nvarchar(10)");

                    b.Property<decimal?>("kedvezmeny")
                        .HasColumnType("decimal(4, 2)");

                    b.Property<string>("nav_ajto")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("nav_epulet")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("nav_hazszam")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("nav_irsz")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("nav_kerulet")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("nav_kozterulet_jellege")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("nav_kozterulet_neve")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("nav_lepcsohaz")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("nav_szint")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("nav_telepules")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("partner_nev")
                        .IsRequired()
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<int?>("partnercsoport_id")
                        .HasColumnType("int");

                    b.Property<string>("szlairsz")
                        .HasMaxLength(10)
                        .HasColumnType("nvarchar(10)");

                    b.Property<string>("szlanev")
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<string>("szlautca")
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<string>("szlavaros")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<string>("telefon")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<bool>("tip_szall")
                        .HasColumnType("bit");

                    b.Property<bool>("tip_vevo")
                        .HasColumnType("bit");

                    b.Property<bool>("torolve")
                        .HasColumnType("bit");

                    b.Property<string>("ugyfelkod")
                        .HasMaxLength(10)
                        .HasColumnType("nvarchar(10)");

                    b.Property<string>("utca")
                        .HasMaxLength(64)
                        .HasColumnType("nvarchar(64)");

                    b.Property<string>("varos")
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<int>("vatstatus")
                        .HasColumnType("int");

                    b.Property<string>("vonalkod")
                        .HasMaxLength(20)
                        .HasColumnType("nvarchar(20)");

                    b.HasKey("partner_id");

                    b.HasIndex("ceg_id");

                    b.HasIndex("fizetesimod_id");

                    b.HasIndex("partnercsoport_id");

                    b.ToTable("t_partner", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_partnercsoport", b =>
                {
                    b.Property<int>("partnercsoport_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("partnercsoport_id"));

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<string>("partnercsoport_nev")
                        .IsRequired()
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<bool>("torolve")
                        .HasColumnType("bit");

                    b.HasKey("partnercsoport_id");

                    b.HasIndex("ceg_id");

                    b.ToTable("t_partnercsoport", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_raktar", b =>
                {
                    b.Property<int>("raktar_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("raktar_id"));

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<string>("raktar_nev")
                        .IsRequired()
                        .HasMaxLength(32)
                        .HasColumnType("nvarchar(32)");

                    b.Property<bool>("torolve")
                        .HasColumnType("bit");

                    b.HasKey("raktar_id");

                    b.HasIndex("ceg_id");

                    b.ToTable("t_raktar", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_systempref", b =>
                {
                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<string>("keyname")
                        .HasMaxLength(30)
                        .HasColumnType("nvarchar(30)");

                    b.Property<bool?>("boolvalue")
                        .HasColumnType("bit");

                    b.Property<int?>("intvalue")
                        .HasColumnType("int");

                    b.Property<string>("stringvalue")
                        .HasMaxLength(60)
                        .HasColumnType("nvarchar(60)");

                    b.HasKey("ceg_id", "keyname");

                    b.ToTable("t_systempref", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_szam", b =>
                {
                    b.Property<string>("szam_id")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<byte>("padzero")
                        .HasMaxLength(16)
                        .HasColumnType("tinyint");

                    b.Property<string>("postfix")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.Property<string>("prefix")
                        .HasMaxLength(16)
                        .HasColumnType("nvarchar(16)");

                    b.Property<int>("utolsoszam")
                        .HasColumnType("int");

                    b.HasKey("szam_id", "ceg_id");

                    b.HasIndex("ceg_id");

                    b.ToTable("t_szam", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_teendo", b =>
                {
                    b.Property<int>("teendo_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("teendo_id"));

                    b.Property<int>("ceg_id")
                        .HasColumnType("int");

                    b.Property<DateTime?>("hatarido")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("kesz")
                        .HasColumnType("datetime2");

                    b.Property<DateTime>("letrehozva")
                        .HasColumnType("datetime2");

                    b.Property<string>("teendo")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime?>("torolve")
                        .HasColumnType("datetime2");

                    b.HasKey("teendo_id");

                    b.HasIndex("ceg_id");

                    b.ToTable("t_teendo", (string)null);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_arnev", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_bizfej", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_partner", null)
                        .WithMany()
                        .HasForeignKey("partner_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_biztipus", null)
                        .WithMany()
                        .HasForeignKey("biztipus", "ceg_id")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_biztet", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_bizfej", null)
                        .WithMany()
                        .HasForeignKey("bizfej_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_cikk", null)
                        .WithMany()
                        .HasForeignKey("cikk_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_biztetegyedi", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_bizfej", null)
                        .WithMany()
                        .HasForeignKey("bizfej_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_cikk", null)
                        .WithMany()
                        .HasForeignKey("cikk_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_biztipus", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_szam", null)
                        .WithMany()
                        .HasForeignKey("szam_id", "ceg_id")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_cikk", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_cikkcsoport", null)
                        .WithMany()
                        .HasForeignKey("csoport1")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_cikkcsoport", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_fizetesimod", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_keszlet", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_cikk", null)
                        .WithMany()
                        .HasForeignKey("cikk_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_raktar", null)
                        .WithMany()
                        .HasForeignKey("raktar_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_keszletegyedi", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_cikk", null)
                        .WithMany()
                        .HasForeignKey("cikk_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_raktar", null)
                        .WithMany()
                        .HasForeignKey("raktar_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_leltarfej", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_leltartet", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_cikk", null)
                        .WithMany()
                        .HasForeignKey("cikk_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_leltarfej", null)
                        .WithMany()
                        .HasForeignKey("leltarfej_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_leltartetegyedi", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_cikk", null)
                        .WithMany()
                        .HasForeignKey("cikk_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_leltarfej", null)
                        .WithMany()
                        .HasForeignKey("leltarfej_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_partner", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Zenrira.Data.Model.t_fizetesimod", null)
                        .WithMany()
                        .HasForeignKey("fizetesimod_id")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Zenrira.Data.Model.t_partnercsoport", null)
                        .WithMany()
                        .HasForeignKey("partnercsoport_id")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_partnercsoport", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_raktar", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_systempref", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_szam", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Zenrira.Data.Model.t_teendo", b =>
                {
                    b.HasOne("Zenrira.Data.Model.t_ceg", null)
                        .WithMany()
                        .HasForeignKey("ceg_id")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
