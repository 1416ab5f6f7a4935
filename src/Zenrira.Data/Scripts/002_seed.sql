-- Rows the program needs for company 1 (its id and warehouse 1 are fixed in the code).
-- Plain INSERTs without identity values and with '...' literals, so SQL Server and SQLite read
-- them alike; texts keep to characters Latin-1 also has (no o or u with double acute).
INSERT INTO t_ceg (ceg_nev, aktiv, torolve) VALUES ('Minta Kereskedelmi Kft.', 1, 0);

INSERT INTO t_raktar (ceg_id, raktar_nev, aktiv, torolve) VALUES (1, 'Központi raktár', 1, 0);

-- One row for every SystemprefDto property; SystemprefManager throws on a missing one.
INSERT INTO t_systempref (ceg_id, keyname, stringvalue) VALUES
(1, 'cegnev', 'Minta Kereskedelmi Kft.'),
(1, 'cegadoszam', '12345678-2-42'),
(1, 'cegbankszla', '11773016-11111111-00000000'),
(1, 'cegutca', 'Kossuth Lajos utca 12.'),
(1, 'cegvaros', 'Budapest'),
(1, 'cegirsz', '1051'),
(1, 'nav_techuser', ''),
(1, 'nav_techuserpass', ''),
(1, 'nav_xmlkey', ''),
(1, 'nav_exchangekey', '');

-- tipus: 0 cash (rounded to 5, settled at save), 1 transfer (settled later), 2 card.
INSERT INTO t_fizetesimod (ceg_id, fizetesimod_nev, tipus, napok, aktiv, torolve) VALUES
(1, 'Készpénz', 0, 0, 1, 0),
(1, 'Átutalás', 1, 8, 1, 0),
(1, 'Bankkártya', 2, 0, 1, 0);

-- Numbering rows come before the document types that point at them.
INSERT INTO t_szam (szam_id, ceg_id, prefix, utolsoszam, postfix, padzero) VALUES
('KISZALL', 1, 'SZL-', 0, '', 0),
('SZAMLA', 1, 'SZ-', 0, '', 0),
('BESZALL', 1, 'BSZL-', 0, '', 0),
('BESZLA', 1, 'BSZ-', 0, '', 0),
('RAKBE', 1, 'RB-', 0, '', 0),
('RAKKI', 1, 'RK-', 0, '', 0),
('NYUGTA', 1, 'NY-', 0, '', 0),
('ARAJANLAT', 1, 'AJ-', 0, '', 0);

INSERT INTO t_biztipus (ceg_id, biztipus, keszlethatas, kelt, telj, fizhat, kiegyen, fizmod, szigoru, szam_id, kapcsolodo, tonav, nyomtatasfejlec, megnevezes) VALUES
(1, 'KISZALL', -1, 1, 1, 0, 0, 0, 0, 'KISZALL', NULL, 0, 'SZÁLLÍTÓLEVÉL', 'Kiadott szállítólevél'),
(1, 'KISZLA', -1, 1, 1, 1, 1, 1, 1, 'SZAMLA', NULL, 1, 'SZÁMLA', 'Számla'),
(1, 'KISZ2SZLA', 0, 1, 1, 1, 1, 1, 1, 'SZAMLA', 'KISZALL', 1, 'SZÁMLA', 'Számla szállítólevelek alapján'),
(1, 'BESZALL', 1, 1, 1, 0, 0, 0, 0, 'BESZALL', NULL, 0, 'BEÉRKEZETT SZÁLLÍTÓLEVÉL', 'Beérkezett szállítólevél'),
(1, 'BESZLA', 1, 1, 1, 1, 1, 1, 0, 'BESZLA', NULL, 0, 'BEÉRKEZETT SZÁMLA', 'Beérkezett számla'),
(1, 'RAKBE', 1, 1, 0, 0, 0, 0, 0, 'RAKBE', NULL, 0, 'BEVÉTELEZÉSI BIZONYLAT', 'Raktári bevételezés'),
(1, 'RAKKI', -1, 1, 0, 0, 0, 0, 0, 'RAKKI', NULL, 0, 'KIADÁSI BIZONYLAT', 'Raktári kiadás'),
(1, 'NYUGTA', -1, 1, 0, 0, 0, 1, 1, 'NYUGTA', NULL, 0, 'NYUGTA', 'Nyugta'),
(1, 'ARAJANLAT', 0, 1, 0, 0, 0, 0, 0, 'ARAJANLAT', NULL, 0, 'ÁRAJÁNLAT', 'Árajánlat');
