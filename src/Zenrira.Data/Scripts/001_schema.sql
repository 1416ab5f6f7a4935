CREATE TABLE [t_ceg] (
    [ceg_id] int NOT NULL IDENTITY,
    [ceg_nev] nvarchar(100) NULL,
    [aktiv] bit NOT NULL,
    [torolve] bit NOT NULL,
    CONSTRAINT [PK_t_ceg] PRIMARY KEY ([ceg_id])
);
GO


CREATE TABLE [t_arnev] (
    [ceg_id] int NOT NULL,
    [ar_kod] nvarchar(1) NOT NULL,
    [ar_nev] nvarchar(30) NULL,
    CONSTRAINT [PK_t_arnev] PRIMARY KEY ([ceg_id], [ar_kod]),
    CONSTRAINT [FK_t_arnev_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id])
);
GO


CREATE TABLE [t_cikkcsoport] (
    [cikkcsoport_id] int NOT NULL IDENTITY,
    [ceg_id] int NOT NULL,
    [cikkcsoport_nev] nvarchar(32) NOT NULL,
    [aktiv] bit NOT NULL,
    [torolve] bit NOT NULL,
    CONSTRAINT [PK_t_cikkcsoport] PRIMARY KEY ([cikkcsoport_id]),
    CONSTRAINT [FK_t_cikkcsoport_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id])
);
GO


CREATE TABLE [t_fizetesimod] (
    [fizetesimod_id] int NOT NULL IDENTITY,
    [ceg_id] int NOT NULL,
    [fizetesimod_nev] nvarchar(32) NOT NULL,
    [tipus] int NOT NULL,
    [napok] smallint NOT NULL,
    [aktiv] bit NOT NULL,
    [torolve] bit NOT NULL,
    CONSTRAINT [PK_t_fizetesimod] PRIMARY KEY ([fizetesimod_id]),
    CONSTRAINT [FK_t_fizetesimod_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id])
);
GO


CREATE TABLE [t_leltarfej] (
    [leltarfej_id] int NOT NULL IDENTITY,
    [ceg_id] int NOT NULL,
    [raktar_id] int NOT NULL,
    [datum] datetime2 NOT NULL,
    [sorszam] nvarchar(30) NULL,
    [javito_bizfej_id] int NULL,
    [javito_bizonylat_szama] nvarchar(30) NULL,
    CONSTRAINT [PK_t_leltarfej] PRIMARY KEY ([leltarfej_id]),
    CONSTRAINT [FK_t_leltarfej_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id])
);
GO


CREATE TABLE [t_partnercsoport] (
    [partnercsoport_id] int NOT NULL IDENTITY,
    [ceg_id] int NOT NULL,
    [partnercsoport_nev] nvarchar(32) NOT NULL,
    [aktiv] bit NOT NULL,
    [torolve] bit NOT NULL,
    CONSTRAINT [PK_t_partnercsoport] PRIMARY KEY ([partnercsoport_id]),
    CONSTRAINT [FK_t_partnercsoport_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id])
);
GO


CREATE TABLE [t_raktar] (
    [raktar_id] int NOT NULL IDENTITY,
    [ceg_id] int NOT NULL,
    [raktar_nev] nvarchar(32) NOT NULL,
    [aktiv] bit NOT NULL,
    [torolve] bit NOT NULL,
    CONSTRAINT [PK_t_raktar] PRIMARY KEY ([raktar_id]),
    CONSTRAINT [FK_t_raktar_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id])
);
GO


CREATE TABLE [t_systempref] (
    [ceg_id] int NOT NULL,
    [keyname] nvarchar(30) NOT NULL,
    [stringvalue] nvarchar(60) NULL,
    [intvalue] int NULL,
    [boolvalue] bit NULL,
    CONSTRAINT [PK_t_systempref] PRIMARY KEY ([ceg_id], [keyname]),
    CONSTRAINT [FK_t_systempref_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id])
);
GO


CREATE TABLE [t_szam] (
    [szam_id] nvarchar(16) NOT NULL,
    [ceg_id] int NOT NULL,
    [prefix] nvarchar(16) NULL,
    [utolsoszam] int NOT NULL,
    [postfix] nvarchar(16) NULL,
    [padzero] tinyint NOT NULL,
    CONSTRAINT [PK_t_szam] PRIMARY KEY ([szam_id], [ceg_id]),
    CONSTRAINT [FK_t_szam_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id])
);
GO


CREATE TABLE [t_teendo] (
    [teendo_id] int NOT NULL IDENTITY,
    [ceg_id] int NOT NULL,
    [teendo] nvarchar(max) NULL,
    [letrehozva] datetime2 NOT NULL,
    [hatarido] datetime2 NULL,
    [kesz] datetime2 NULL,
    [torolve] datetime2 NULL,
    CONSTRAINT [PK_t_teendo] PRIMARY KEY ([teendo_id]),
    CONSTRAINT [FK_t_teendo_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id])
);
GO


CREATE TABLE [t_cikk] (
    [cikk_id] int NOT NULL IDENTITY,
    [ceg_id] int NOT NULL,
    [cikk_nev] nvarchar(64) NOT NULL,
    [cikkszam] nvarchar(32) NULL,
    [termekkod] nvarchar(16) NULL,
    [vonalkod] nvarchar(64) NULL,
    [aktiv] bit NOT NULL,
    [torolve] bit NOT NULL,
    [afakulcs] tinyint NOT NULL,
    [csoport1] int NULL,
    [csoport2] int NULL,
    [tipus] tinyint NOT NULL,
    [megyseg] nvarchar(10) NULL,
    [itj] nvarchar(16) NULL,
    [bto] nvarchar(16) NULL,
    [vtsz] nvarchar(16) NULL,
    [beszar] decimal(19,4) NULL,
    [ar1] decimal(19,4) NULL,
    [ar2] decimal(19,4) NULL,
    [ar3] decimal(19,4) NULL,
    [ar4] decimal(19,4) NULL,
    [ar5] decimal(19,4) NULL,
    [kiskerar] decimal(19,4) NULL,
    [nagykerar] decimal(19,4) NULL,
    [termekdij] decimal(19,4) NOT NULL,
    [minkeszlet] decimal(19,4) NULL,
    [maxkeszlet] decimal(19,4) NULL,
    [arlistan] tinyint NULL,
    [keszleten] tinyint NULL,
    [garancia] int NULL,
    [megjegyzes] nvarchar(500) NULL,
    [egyedi] bit NOT NULL,
    CONSTRAINT [PK_t_cikk] PRIMARY KEY ([cikk_id]),
    CONSTRAINT [FK_t_cikk_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id]),
    CONSTRAINT [FK_t_cikk_t_cikkcsoport_csoport1] FOREIGN KEY ([csoport1]) REFERENCES [t_cikkcsoport] ([cikkcsoport_id])
);
GO


CREATE TABLE [t_partner] (
    [partner_id] int NOT NULL IDENTITY,
    [ceg_id] int NOT NULL,
    [ugyfelkod] nvarchar(10) NULL,
    [partner_nev] nvarchar(64) NOT NULL,
    [irsz] nvarchar(10) NULL,
    [varos] nvarchar(32) NULL,
    [utca] nvarchar(64) NULL,
    [adoszam] nvarchar(32) NULL,
    [euadoszam] nvarchar(32) NULL,
    [cegjszam] nvarchar(32) NULL,
    [bankszamla] nvarchar(32) NULL,
    [telefon] nvarchar(32) NULL,
    [vonalkod] nvarchar(20) NULL,
    [szlanev] nvarchar(64) NULL,
    [szlairsz] nvarchar(10) NULL,
    [szlavaros] nvarchar(32) NULL,
    [szlautca] nvarchar(64) NULL,
    [nav_irsz] nvarchar(100) NULL,
    [nav_telepules] nvarchar(100) NULL,
    [nav_kerulet] nvarchar(100) NULL,
    [nav_kozterulet_neve] nvarchar(100) NULL,
    [nav_kozterulet_jellege] nvarchar(100) NULL,
    [nav_hazszam] nvarchar(100) NULL,
    [nav_epulet] nvarchar(100) NULL,
    [nav_lepcsohaz] nvarchar(100) NULL,
    [nav_szint] nvarchar(100) NULL,
    [nav_ajto] nvarchar(100) NULL,
    [fizetesimod_id] int NULL,
    [partnercsoport_id] int NULL,
    [ar_kod] nvarchar(1) NULL,
    [kedvezmeny] decimal(4,2) NULL,
    [hitelwarning] decimal(15,4) NULL,
    [hiteldeny] decimal(15,4) NULL,
    [tip_vevo] bit NOT NULL,
    [tip_szall] bit NOT NULL,
    [vatstatus] int NOT NULL,
    [belso_megjegyzes] nvarchar(200) NULL,
    [aktiv] bit NOT NULL,
    [torolve] bit NOT NULL,
    CONSTRAINT [PK_t_partner] PRIMARY KEY ([partner_id]),
    CONSTRAINT [FK_t_partner_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id]),
    CONSTRAINT [FK_t_partner_t_fizetesimod_fizetesimod_id] FOREIGN KEY ([fizetesimod_id]) REFERENCES [t_fizetesimod] ([fizetesimod_id]),
    CONSTRAINT [FK_t_partner_t_partnercsoport_partnercsoport_id] FOREIGN KEY ([partnercsoport_id]) REFERENCES [t_partnercsoport] ([partnercsoport_id])
);
GO


CREATE TABLE [t_biztipus] (
    [ceg_id] int NOT NULL,
    [biztipus] nvarchar(16) NOT NULL,
    [keszlethatas] smallint NOT NULL,
    [kelt] bit NOT NULL,
    [telj] bit NOT NULL,
    [fizhat] bit NOT NULL,
    [kiegyen] bit NOT NULL,
    [fizmod] bit NOT NULL,
    [szigoru] bit NOT NULL,
    [szam_id] nvarchar(16) NULL,
    [kapcsolodo] nvarchar(16) NULL,
    [tonav] bit NOT NULL,
    [nyomtatasfejlec] nvarchar(max) NULL,
    [megnevezes] nvarchar(max) NULL,
    CONSTRAINT [PK_t_biztipus] PRIMARY KEY ([biztipus], [ceg_id]),
    CONSTRAINT [FK_t_biztipus_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id]),
    CONSTRAINT [FK_t_biztipus_t_szam_szam_id_ceg_id] FOREIGN KEY ([szam_id], [ceg_id]) REFERENCES [t_szam] ([szam_id], [ceg_id])
);
GO


CREATE TABLE [t_keszlet] (
    [raktar_id] int NOT NULL,
    [cikk_id] int NOT NULL,
    [ceg_id] int NOT NULL,
    [mennyiseg] decimal(19,4) NOT NULL,
    CONSTRAINT [PK_t_keszlet] PRIMARY KEY ([raktar_id], [cikk_id], [ceg_id]),
    CONSTRAINT [FK_t_keszlet_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id]),
    CONSTRAINT [FK_t_keszlet_t_cikk_cikk_id] FOREIGN KEY ([cikk_id]) REFERENCES [t_cikk] ([cikk_id]),
    CONSTRAINT [FK_t_keszlet_t_raktar_raktar_id] FOREIGN KEY ([raktar_id]) REFERENCES [t_raktar] ([raktar_id])
);
GO


CREATE TABLE [t_keszletegyedi] (
    [raktar_id] int NOT NULL,
    [cikk_id] int NOT NULL,
    [gyariszam] nvarchar(30) NOT NULL,
    [ceg_id] int NOT NULL,
    [mennyiseg] decimal(19,4) NOT NULL,
    CONSTRAINT [PK_t_keszletegyedi] PRIMARY KEY ([raktar_id], [cikk_id], [gyariszam]),
    CONSTRAINT [FK_t_keszletegyedi_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id]),
    CONSTRAINT [FK_t_keszletegyedi_t_cikk_cikk_id] FOREIGN KEY ([cikk_id]) REFERENCES [t_cikk] ([cikk_id]),
    CONSTRAINT [FK_t_keszletegyedi_t_raktar_raktar_id] FOREIGN KEY ([raktar_id]) REFERENCES [t_raktar] ([raktar_id])
);
GO


CREATE TABLE [t_leltartet] (
    [leltartet_id] int NOT NULL IDENTITY,
    [leltarfej_id] int NOT NULL,
    [cikk_id] int NOT NULL,
    [mennyiseg] decimal(19,4) NOT NULL,
    CONSTRAINT [PK_t_leltartet] PRIMARY KEY ([leltartet_id]),
    CONSTRAINT [FK_t_leltartet_t_cikk_cikk_id] FOREIGN KEY ([cikk_id]) REFERENCES [t_cikk] ([cikk_id]),
    CONSTRAINT [FK_t_leltartet_t_leltarfej_leltarfej_id] FOREIGN KEY ([leltarfej_id]) REFERENCES [t_leltarfej] ([leltarfej_id])
);
GO


CREATE TABLE [t_leltartetegyedi] (
    [leltarfej_id] int NOT NULL,
    [cikk_id] int NOT NULL,
    [gyariszam] nvarchar(30) NOT NULL,
    [mennyiseg] decimal(19,4) NOT NULL,
    CONSTRAINT [PK_t_leltartetegyedi] PRIMARY KEY ([leltarfej_id], [cikk_id], [gyariszam]),
    CONSTRAINT [FK_t_leltartetegyedi_t_cikk_cikk_id] FOREIGN KEY ([cikk_id]) REFERENCES [t_cikk] ([cikk_id]),
    CONSTRAINT [FK_t_leltartetegyedi_t_leltarfej_leltarfej_id] FOREIGN KEY ([leltarfej_id]) REFERENCES [t_leltarfej] ([leltarfej_id])
);
GO


CREATE TABLE [t_bizfej] (
    [bizfej_id] int NOT NULL IDENTITY,
    [ceg_id] int NOT NULL,
    [biztipus] nvarchar(16) NULL,
    [bizszam] nvarchar(32) NULL,
    [draft] bit NOT NULL,
    [keszlethatas] smallint NOT NULL,
    [kelt] smalldatetime NOT NULL,
    [teljdatum] smalldatetime NULL,
    [fizhat] smalldatetime NULL,
    [kiegyen] smalldatetime NULL,
    [fizetesimod_id] int NULL,
    [fizetesimod_nev] nvarchar(32) NULL,
    [fizetesimod_tipus] int NULL,
    [partner_id] int NOT NULL,
    [partner_nev] nvarchar(64) NULL,
    [megjegyzes] nvarchar(500) NULL,
    [irsz] nvarchar(10) NULL,
    [varos] nvarchar(32) NULL,
    [utca] nvarchar(64) NULL,
    [adoszam] nvarchar(20) NULL,
    [cegjszam] nvarchar(32) NULL,
    [bankszamla] nvarchar(32) NULL,
    [nettoertek] decimal(19,4) NOT NULL,
    [afaertek] decimal(19,4) NOT NULL,
    [bruttoertek] decimal(19,4) NOT NULL,
    [fizetendo] decimal(19,4) NOT NULL,
    [kiegyenlitve] decimal(19,4) NOT NULL,
    [forrasbizszamok] nvarchar(64) NULL,
    [kapcsbizfej_id] int NULL,
    [kapcsbizszam] nvarchar(32) NULL,
    [stnextbizfej_id] int NULL,
    [stnextbizszam] nvarchar(32) NULL,
    [stprevbizfej_id] int NULL,
    [stprevbizszam] nvarchar(32) NULL,
    [tonav] bit NOT NULL,
    [navtranid] nvarchar(100) NULL,
    [navresponse] nvarchar(32) NULL,
    [nullasafa] nvarchar(32) NULL,
    [modprevbiz] int NULL,
    CONSTRAINT [PK_t_bizfej] PRIMARY KEY ([bizfej_id]),
    CONSTRAINT [FK_t_bizfej_t_biztipus_biztipus_ceg_id] FOREIGN KEY ([biztipus], [ceg_id]) REFERENCES [t_biztipus] ([biztipus], [ceg_id]),
    CONSTRAINT [FK_t_bizfej_t_ceg_ceg_id] FOREIGN KEY ([ceg_id]) REFERENCES [t_ceg] ([ceg_id]),
    CONSTRAINT [FK_t_bizfej_t_partner_partner_id] FOREIGN KEY ([partner_id]) REFERENCES [t_partner] ([partner_id])
);
GO


CREATE TABLE [t_biztet] (
    [biztet_id] int NOT NULL IDENTITY,
    [bizfej_id] int NOT NULL,
    [cikk_id] int NOT NULL,
    [cikkszam] nvarchar(32) NULL,
    [megnevezes] nvarchar(64) NULL,
    [mennyiseg] decimal(19,4) NOT NULL,
    [megyseg] nvarchar(10) NULL,
    [egysegar] decimal(19,4) NOT NULL,
    [kedvezmeny] numeric(9,4) NOT NULL,
    [eladar] decimal(19,4) NOT NULL,
    [afakulcs] tinyint NOT NULL,
    [nettoertek] decimal(19,4) NOT NULL,
    [afaertek] decimal(19,4) NOT NULL,
    [bruttoertek] decimal(19,4) NOT NULL,
    [raktar_id] int NULL,
    [egyebinfo] nvarchar(100) NULL,
    CONSTRAINT [PK_t_biztet] PRIMARY KEY ([biztet_id]),
    CONSTRAINT [FK_t_biztet_t_bizfej_bizfej_id] FOREIGN KEY ([bizfej_id]) REFERENCES [t_bizfej] ([bizfej_id]),
    CONSTRAINT [FK_t_biztet_t_cikk_cikk_id] FOREIGN KEY ([cikk_id]) REFERENCES [t_cikk] ([cikk_id])
);
GO


CREATE TABLE [t_biztetegyedi] (
    [bizfej_id] int NOT NULL,
    [cikk_id] int NOT NULL,
    [gyariszam] nvarchar(30) NOT NULL,
    [mennyiseg] decimal(19,4) NOT NULL,
    CONSTRAINT [PK_t_biztetegyedi] PRIMARY KEY ([bizfej_id], [cikk_id], [gyariszam]),
    CONSTRAINT [FK_t_biztetegyedi_t_bizfej_bizfej_id] FOREIGN KEY ([bizfej_id]) REFERENCES [t_bizfej] ([bizfej_id]),
    CONSTRAINT [FK_t_biztetegyedi_t_cikk_cikk_id] FOREIGN KEY ([cikk_id]) REFERENCES [t_cikk] ([cikk_id])
);
GO


CREATE INDEX [IX_t_bizfej_biztipus_ceg_id] ON [t_bizfej] ([biztipus], [ceg_id]);
GO


CREATE INDEX [IX_t_bizfej_ceg_id] ON [t_bizfej] ([ceg_id]);
GO


CREATE INDEX [IX_t_bizfej_partner_id] ON [t_bizfej] ([partner_id]);
GO


CREATE INDEX [IX_t_biztet_bizfej_id] ON [t_biztet] ([bizfej_id]);
GO


CREATE INDEX [IX_t_biztet_cikk_id] ON [t_biztet] ([cikk_id]);
GO


CREATE INDEX [IX_t_biztetegyedi_cikk_id] ON [t_biztetegyedi] ([cikk_id]);
GO


CREATE INDEX [IX_t_biztipus_ceg_id] ON [t_biztipus] ([ceg_id]);
GO


CREATE INDEX [IX_t_biztipus_szam_id_ceg_id] ON [t_biztipus] ([szam_id], [ceg_id]);
GO


CREATE INDEX [IX_t_cikk_ceg_id] ON [t_cikk] ([ceg_id]);
GO


CREATE INDEX [IX_t_cikk_csoport1] ON [t_cikk] ([csoport1]);
GO


CREATE INDEX [IX_t_cikkcsoport_ceg_id] ON [t_cikkcsoport] ([ceg_id]);
GO


CREATE INDEX [IX_t_fizetesimod_ceg_id] ON [t_fizetesimod] ([ceg_id]);
GO


CREATE INDEX [IX_t_keszlet_ceg_id] ON [t_keszlet] ([ceg_id]);
GO


CREATE INDEX [IX_t_keszlet_cikk_id] ON [t_keszlet] ([cikk_id]);
GO


CREATE INDEX [IX_t_keszletegyedi_ceg_id] ON [t_keszletegyedi] ([ceg_id]);
GO


CREATE INDEX [IX_t_keszletegyedi_cikk_id] ON [t_keszletegyedi] ([cikk_id]);
GO


CREATE INDEX [IX_t_leltarfej_ceg_id] ON [t_leltarfej] ([ceg_id]);
GO


CREATE INDEX [IX_t_leltartet_cikk_id] ON [t_leltartet] ([cikk_id]);
GO


CREATE INDEX [IX_t_leltartet_leltarfej_id] ON [t_leltartet] ([leltarfej_id]);
GO


CREATE INDEX [IX_t_leltartetegyedi_cikk_id] ON [t_leltartetegyedi] ([cikk_id]);
GO


CREATE INDEX [IX_t_partner_ceg_id] ON [t_partner] ([ceg_id]);
GO


CREATE INDEX [IX_t_partner_fizetesimod_id] ON [t_partner] ([fizetesimod_id]);
GO


CREATE INDEX [IX_t_partner_partnercsoport_id] ON [t_partner] ([partnercsoport_id]);
GO


CREATE INDEX [IX_t_partnercsoport_ceg_id] ON [t_partnercsoport] ([ceg_id]);
GO


CREATE INDEX [IX_t_raktar_ceg_id] ON [t_raktar] ([ceg_id]);
GO


CREATE INDEX [IX_t_szam_ceg_id] ON [t_szam] ([ceg_id]);
GO


CREATE INDEX [IX_t_teendo_ceg_id] ON [t_teendo] ([ceg_id]);
GO


