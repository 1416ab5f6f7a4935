#nullable disable

namespace Zenrira.Data.Migrations;

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

using Zenrira.Data.Model;
#pragma warning disable 219, 612, 618

public partial class Init : Migration {

    protected override void BuildTargetModel (ModelBuilder modelBuilder) {
        modelBuilder
            .HasAnnotation("ProductVersion", "8.0.0")
            .HasAnnotation("Relational:MaxIdentifierLength", 128);

        SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

        modelBuilder.Entity("Zenrira.Data.Model.t_arnev",
            b => {
                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<String>("ar_kod")
                    .HasMaxLength(1)
                    .HasColumnType("nvarchar(1)");

                b.Property<String>("ar_nev")
                    .HasMaxLength(30)
                    .HasColumnType("nvarchar(30)");

                b.HasKey("ceg_id", "ar_kod");

                b.ToTable("t_arnev");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_bizfej",
            b => {
                b.Property<Int32>("bizfej_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<String>("adoszam")
                    .HasMaxLength(20)
                    .HasColumnType("nvarchar(20)");

                b.Property<Decimal>("afaertek")
                    .HasColumnType("decimal(19, 4)");

                b.Property<String>("bankszamla")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<String>("bizszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<String>("biztipus")
                    .HasColumnType("nvarchar(16)");

                b.Property<Decimal>("bruttoertek")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<String>("cegjszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Boolean>("draft")
                    .HasColumnType("bit");

                b.Property<Decimal>("fizetendo")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Int32?>("fizetesimod_id")
                    .HasColumnType("int");

                b.Property<String>("fizetesimod_nev")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Int32?>("fizetesimod_tipus")
                    .HasColumnType("int");

                b.Property<DateTime?>("fizhat")
                    .HasColumnType("smalldatetime");

                b.Property<String>("forrasbizszamok")
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<String>("irsz")
                    .HasMaxLength(10)
                    .HasColumnType("nvarchar(10)");

                b.Property<Int32?>("kapcsbizfej_id")
                    .HasColumnType("int");

                b.Property<String>("kapcsbizszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<DateTime>("kelt")
                    .HasColumnType("smalldatetime");

                b.Property<Int16>("keszlethatas")
                    .HasColumnType("smallint");

                b.Property<DateTime?>("kiegyen")
                    .HasColumnType("smalldatetime");

                b.Property<Decimal>("kiegyenlitve")
                    .HasColumnType("decimal(19, 4)");

                b.Property<String>("megjegyzes")
                    .HasMaxLength(500)
                    .HasColumnType("nvarchar(500)");

                b.Property<Int32?>("modprevbiz")
                    .HasColumnType("int");

                b.Property<String>("navresponse")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<String>("navtranid")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<Decimal>("nettoertek")
                    .HasColumnType("decimal(19, 4)");

                b.Property<String>("nullasafa")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Int32>("partner_id")
                    .HasColumnType("int");

                b.Property<String>("partner_nev")
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<Int32?>("stnextbizfej_id")
                    .HasColumnType("int");

                b.Property<String>("stnextbizszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Int32?>("stprevbizfej_id")
                    .HasColumnType("int");

                b.Property<String>("stprevbizszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<DateTime?>("teljdatum")
                    .HasColumnType("smalldatetime");

                b.Property<Boolean>("tonav")
                    .HasColumnType("bit");

                b.Property<String>("utca")
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<String>("varos")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.HasKey("bizfej_id");

                b.HasIndex("ceg_id");

                b.HasIndex("partner_id");

                b.HasIndex("biztipus", "ceg_id");

                b.ToTable("t_bizfej");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_biztet",
            b => {
                b.Property<Int32>("biztet_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Decimal>("afaertek")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Byte>("afakulcs")
                    .HasColumnType("tinyint");

                b.Property<Int32>("bizfej_id")
                    .HasColumnType("int");

                b.Property<Decimal>("bruttoertek")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Int32>("cikk_id")
                    .HasColumnType("int");

                b.Property<String>("cikkszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<String>("egyebinfo")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<Decimal>("egysegar")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal>("eladar")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal>("kedvezmeny")
                    .HasColumnType("numeric(9, 4)");

                b.Property<String>("megnevezes")
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<String>("megyseg")
                    .HasMaxLength(10)
                    .HasColumnType("nvarchar(10)");

                b.Property<Decimal>("mennyiseg")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal>("nettoertek")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Int32?>("raktar_id")
                    .HasColumnType("int");

                b.HasKey("biztet_id");

                b.HasIndex("bizfej_id");

                b.HasIndex("cikk_id");

                b.ToTable("t_biztet");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_biztetegyedi",
            b => {
                b.Property<Int32>("bizfej_id")
                    .HasColumnType("int");

                b.Property<Int32>("cikk_id")
                    .HasColumnType("int");

                b.Property<String>("gyariszam")
                    .HasMaxLength(30)
                    .HasColumnType("nvarchar(30)");

                b.Property<Decimal>("mennyiseg")
                    .HasColumnType("decimal(19, 4)");

                b.HasKey("bizfej_id", "cikk_id", "gyariszam");

                b.HasIndex("cikk_id");

                b.ToTable("t_biztetegyedi");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_biztipus",
            b => {
                b.Property<String>("biztipus")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<Boolean>("fizhat")
                    .HasColumnType("bit");

                b.Property<Boolean>("fizmod")
                    .HasColumnType("bit");

                b.Property<String>("kapcsolodo")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.Property<Boolean>("kelt")
                    .HasColumnType("bit");

                b.Property<Int16>("keszlethatas")
                    .HasColumnType("smallint");

                b.Property<Boolean>("kiegyen")
                    .HasColumnType("bit");

                b.Property<String>("megnevezes")
                    .HasColumnType("nvarchar(max)");

                b.Property<String>("nyomtatasfejlec")
                    .HasColumnType("nvarchar(max)");

                b.Property<String>("szam_id")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.Property<Boolean>("szigoru")
                    .HasColumnType("bit");

                b.Property<Boolean>("telj")
                    .HasColumnType("bit");

                b.Property<Boolean>("tonav")
                    .HasColumnType("bit");

                b.HasKey("biztipus", "ceg_id");

                b.HasIndex("ceg_id");

                b.HasIndex("szam_id", "ceg_id");

                b.ToTable("t_biztipus");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_ceg",
            b => {
                b.Property<Int32>("ceg_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Boolean>("aktiv")
                    .HasColumnType("bit");

                b.Property<String>("ceg_nev")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<Boolean>("torolve")
                    .HasColumnType("bit");

                b.HasKey("ceg_id");

                b.ToTable("t_ceg");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_cikk",
            b => {
                b.Property<Int32>("cikk_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Byte>("afakulcs")
                    .HasColumnType("tinyint");

                b.Property<Boolean>("aktiv")
                    .HasColumnType("bit");

                b.Property<Decimal?>("ar1")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal?>("ar2")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal?>("ar3")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal?>("ar4")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal?>("ar5")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Byte?>("arlistan")
                    .HasColumnType("tinyint");

                b.Property<Decimal?>("beszar")
                    .HasColumnType("decimal(19, 4)");

                b.Property<String>("bto")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<String>("cikk_nev")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<String>("cikkszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Int32?>("csoport1")
                    .HasColumnType("int");

                b.Property<Int32?>("csoport2")
                    .HasColumnType("int");

                b.Property<Boolean>("egyedi")
                    .HasColumnType("bit");

                b.Property<Int32?>("garancia")
                    .HasColumnType("int");

                b.Property<String>("itj")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.Property<Byte?>("keszleten")
                    .HasColumnType("tinyint");

                b.Property<Decimal?>("kiskerar")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal?>("maxkeszlet")
                    .HasColumnType("decimal(19, 4)");

                b.Property<String>("megjegyzes")
                    .HasMaxLength(500)
                    .HasColumnType("nvarchar(500)");

                b.Property<String>("megyseg")
                    .HasMaxLength(10)
                    .HasColumnType("nvarchar(10)");

                b.Property<Decimal?>("minkeszlet")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal?>("nagykerar")
                    .HasColumnType("decimal(19, 4)");

                b.Property<Decimal>("termekdij")
                    .HasColumnType("decimal(19, 4)");

                b.Property<String>("termekkod")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.Property<Byte>("tipus")
                    .HasColumnType("tinyint");

                b.Property<Boolean>("torolve")
                    .HasColumnType("bit");

                b.Property<String>("vonalkod")
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<String>("vtsz")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.HasKey("cikk_id");

                b.HasIndex("ceg_id");

                b.HasIndex("csoport1");

                b.ToTable("t_cikk");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_cikkcsoport",
            b => {
                b.Property<Int32>("cikkcsoport_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Boolean>("aktiv")
                    .HasColumnType("bit");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<String>("cikkcsoport_nev")
                    .IsRequired()
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Boolean>("torolve")
                    .HasColumnType("bit");

                b.HasKey("cikkcsoport_id");

                b.HasIndex("ceg_id");

                b.ToTable("t_cikkcsoport");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_fizetesimod",
            b => {
                b.Property<Int32>("fizetesimod_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Boolean>("aktiv")
                    .HasColumnType("bit");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<String>("fizetesimod_nev")
                    .IsRequired()
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Int16>("napok")
                    .HasColumnType("smallint");

                b.Property<Int32>("tipus")
                    .HasColumnType("int");

                b.Property<Boolean>("torolve")
                    .HasColumnType("bit");

                b.HasKey("fizetesimod_id");

                b.HasIndex("ceg_id");

                b.ToTable("t_fizetesimod");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_keszlet",
            b => {
                b.Property<Int32>("raktar_id")
                    .HasColumnType("int");

                b.Property<Int32>("cikk_id")
                    .HasColumnType("int");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<Decimal>("mennyiseg")
                    .HasColumnType("decimal(19, 4)");

                b.HasKey("raktar_id", "cikk_id", "ceg_id");

                b.HasIndex("ceg_id");

                b.HasIndex("cikk_id");

                b.ToTable("t_keszlet");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_keszletegyedi",
            b => {
                b.Property<Int32>("raktar_id")
                    .HasColumnType("int");

                b.Property<Int32>("cikk_id")
                    .HasColumnType("int");

                b.Property<String>("gyariszam")
                    .HasMaxLength(30)
                    .HasColumnType("nvarchar(30)");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<Decimal>("mennyiseg")
                    .HasColumnType("decimal(19, 4)");

                b.HasKey("raktar_id", "cikk_id", "gyariszam");

                b.HasIndex("ceg_id");

                b.HasIndex("cikk_id");

                b.ToTable("t_keszletegyedi");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_leltarfej",
            b => {
                b.Property<Int32>("leltarfej_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<DateTime>("datum")
                    .HasColumnType("datetime2");

                b.Property<Int32?>("javito_bizfej_id")
                    .HasColumnType("int");

                b.Property<String>("javito_bizonylat_szama")
                    .HasMaxLength(30)
                    .HasColumnType("nvarchar(30)");

                b.Property<Int32>("raktar_id")
                    .HasColumnType("int");

                b.Property<String>("sorszam")
                    .HasMaxLength(30)
                    .HasColumnType("nvarchar(30)");

                b.HasKey("leltarfej_id");

                b.HasIndex("ceg_id");

                b.ToTable("t_leltarfej");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_leltartet",
            b => {
                b.Property<Int32>("leltartet_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Int32>("cikk_id")
                    .HasColumnType("int");

                b.Property<Int32>("leltarfej_id")
                    .HasColumnType("int");

                b.Property<Decimal>("mennyiseg")
                    .HasColumnType("decimal(19, 4)");

                b.HasKey("leltartet_id");

                b.HasIndex("cikk_id");

                b.HasIndex("leltarfej_id");

                b.ToTable("t_leltartet");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_leltartetegyedi",
            b => {
                b.Property<Int32>("leltarfej_id")
                    .HasColumnType("int");

                b.Property<Int32>("cikk_id")
                    .HasColumnType("int");

                b.Property<String>("gyariszam")
                    .HasMaxLength(30)
                    .HasColumnType("nvarchar(30)");

                b.Property<Decimal>("mennyiseg")
                    .HasColumnType("decimal(19, 4)");

                b.HasKey("leltarfej_id", "cikk_id", "gyariszam");

                b.HasIndex("cikk_id");

                b.ToTable("t_leltartetegyedi");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_partner",
            b => {
                b.Property<Int32>("partner_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<String>("adoszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Boolean>("aktiv")
                    .HasColumnType("bit");

                b.Property<String>("ar_kod")
                    .HasMaxLength(1)
                    .HasColumnType("nvarchar(1)");

                b.Property<String>("bankszamla")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<String>("cegjszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<String>("euadoszam")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Int32?>("fizetesimod_id")
                    .HasColumnType("int");

                b.Property<Decimal?>("hiteldeny")
                    .HasColumnType("decimal(15, 4)");

                b.Property<Decimal?>("hitelwarning")
                    .HasColumnType("decimal(15, 4)");

                b.Property<String>("irsz")
                    .HasMaxLength(10)
                    .HasColumnType("nvarchar(10)");

                b.Property<Decimal?>("kedvezmeny")
                    .HasColumnType("decimal(4, 2)");

                b.Property<String>("nav_ajto")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("nav_epulet")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("nav_hazszam")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("nav_irsz")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("nav_kerulet")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("nav_kozterulet_jellege")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("nav_kozterulet_neve")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("nav_lepcsohaz")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("nav_szint")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("nav_telepules")
                    .HasMaxLength(100)
                    .HasColumnType("nvarchar(100)");

                b.Property<String>("partner_nev")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<Int32?>("partnercsoport_id")
                    .HasColumnType("int");

                b.Property<String>("szlairsz")
                    .HasMaxLength(10)
                    .HasColumnType("nvarchar(10)");

                b.Property<String>("szlanev")
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<String>("szlautca")
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<String>("szlavaros")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<String>("telefon")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Boolean>("tip_szall")
                    .HasColumnType("bit");

                b.Property<Boolean>("tip_vevo")
                    .HasColumnType("bit");

                b.Property<Boolean>("torolve")
                    .HasColumnType("bit");

                b.Property<String>("ugyfelkod")
                    .HasMaxLength(10)
                    .HasColumnType("nvarchar(10)");

                b.Property<String>("utca")
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<String>("varos")
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Int32>("vatstatus")
                    .HasColumnType("int");

                b.Property<String>("vonalkod")
                    .HasMaxLength(20)
                    .HasColumnType("nvarchar(20)");

                b.HasKey("partner_id");

                b.HasIndex("ceg_id");

                b.HasIndex("fizetesimod_id");

                b.HasIndex("partnercsoport_id");

                b.ToTable("t_partner");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_partnercsoport",
            b => {
                b.Property<Int32>("partnercsoport_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Boolean>("aktiv")
                    .HasColumnType("bit");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<String>("partnercsoport_nev")
                    .IsRequired()
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Boolean>("torolve")
                    .HasColumnType("bit");

                b.HasKey("partnercsoport_id");

                b.HasIndex("ceg_id");

                b.ToTable("t_partnercsoport");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_raktar",
            b => {
                b.Property<Int32>("raktar_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Boolean>("aktiv")
                    .HasColumnType("bit");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<String>("raktar_nev")
                    .IsRequired()
                    .HasMaxLength(32)
                    .HasColumnType("nvarchar(32)");

                b.Property<Boolean>("torolve")
                    .HasColumnType("bit");

                b.HasKey("raktar_id");

                b.HasIndex("ceg_id");

                b.ToTable("t_raktar");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_systempref",
            b => {
                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<String>("keyname")
                    .HasMaxLength(30)
                    .HasColumnType("nvarchar(30)");

                b.Property<Boolean?>("boolvalue")
                    .HasColumnType("bit");

                b.Property<Int32?>("intvalue")
                    .HasColumnType("int");

                b.Property<String>("stringvalue")
                    .HasMaxLength(60)
                    .HasColumnType("nvarchar(60)");

                b.HasKey("ceg_id", "keyname");

                b.ToTable("t_systempref");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_szam",
            b => {
                b.Property<String>("szam_id")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<Byte>("padzero")
                    .HasMaxLength(16)
                    .HasColumnType("tinyint");

                b.Property<String>("postfix")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.Property<String>("prefix")
                    .HasMaxLength(16)
                    .HasColumnType("nvarchar(16)");

                b.Property<Int32>("utolsoszam")
                    .HasColumnType("int");

                b.HasKey("szam_id", "ceg_id");

                b.HasIndex("ceg_id");

                b.ToTable("t_szam");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_teendo",
            b => {
                b.Property<Int32>("teendo_id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int")
                    .UseIdentityColumn();

                b.Property<Int32>("ceg_id")
                    .HasColumnType("int");

                b.Property<DateTime?>("hatarido")
                    .HasColumnType("datetime2");

                b.Property<DateTime?>("kesz")
                    .HasColumnType("datetime2");

                b.Property<DateTime>("letrehozva")
                    .HasColumnType("datetime2");

                b.Property<String>("teendo")
                    .HasColumnType("nvarchar(max)");

                b.Property<DateTime?>("torolve")
                    .HasColumnType("datetime2");

                b.HasKey("teendo_id");

                b.HasIndex("ceg_id");

                b.ToTable("t_teendo");
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_arnev",
            b => {
                b.HasOne("Zenrira.Data.Model.t_ceg", null)
                    .WithMany()
                    .HasForeignKey("ceg_id")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_bizfej",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_biztet",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_biztetegyedi",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_biztipus",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_cikk",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_cikkcsoport",
            b => {
                b.HasOne("Zenrira.Data.Model.t_ceg", null)
                    .WithMany()
                    .HasForeignKey("ceg_id")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_fizetesimod",
            b => {
                b.HasOne("Zenrira.Data.Model.t_ceg", null)
                    .WithMany()
                    .HasForeignKey("ceg_id")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_keszlet",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_keszletegyedi",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_leltarfej",
            b => {
                b.HasOne("Zenrira.Data.Model.t_ceg", null)
                    .WithMany()
                    .HasForeignKey("ceg_id")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_leltartet",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_leltartetegyedi",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_partner",
            b => {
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

        modelBuilder.Entity("Zenrira.Data.Model.t_partnercsoport",
            b => {
                b.HasOne("Zenrira.Data.Model.t_ceg", null)
                    .WithMany()
                    .HasForeignKey("ceg_id")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_raktar",
            b => {
                b.HasOne("Zenrira.Data.Model.t_ceg", null)
                    .WithMany()
                    .HasForeignKey("ceg_id")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_systempref",
            b => {
                b.HasOne("Zenrira.Data.Model.t_ceg", null)
                    .WithMany()
                    .HasForeignKey("ceg_id")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_szam",
            b => {
                b.HasOne("Zenrira.Data.Model.t_ceg", null)
                    .WithMany()
                    .HasForeignKey("ceg_id")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();
            });

        modelBuilder.Entity("Zenrira.Data.Model.t_teendo",
            b => {
                b.HasOne("Zenrira.Data.Model.t_ceg", null)
                    .WithMany()
                    .HasForeignKey("ceg_id")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();
            });
    }
}
