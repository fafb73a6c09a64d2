-- Stand-in database on PostgreSQL: the tables and columns that the program's SQL names, and the
-- dictionaries of groups, features and warehouses that the conditions window lists. Unquoted
-- names fold to lower case; the program's lookups ignore case.
CREATE TABLE sl_GrupaTw (grt_Id integer PRIMARY KEY, grt_Nazwa varchar(50) NOT NULL);
CREATE TABLE sl_CechaTw (ctw_Id integer PRIMARY KEY, ctw_Nazwa varchar(50) NOT NULL);
CREATE TABLE sl_Magazyn (mag_Id integer PRIMARY KEY, mag_Symbol varchar(10) NOT NULL, mag_Nazwa varchar(50) NOT NULL);

-- tw_Rodzaj: 1 towar, 2 usługa, 4 opakowanie, 8 komplet.
CREATE TABLE tw__Towar (
	tw_Id integer PRIMARY KEY,
	tw_Rodzaj integer NOT NULL,
	tw_Symbol varchar(20) NOT NULL,
	tw_Nazwa varchar(50) NOT NULL,
	tw_IdGrupa integer REFERENCES sl_GrupaTw,
	tw_PodstKodKresk varchar(20),
	tw_Zablokowany integer NOT NULL DEFAULT 0,
	tw_Usuniety integer NOT NULL DEFAULT 0);
CREATE TABLE tw_CechaTw (cht_IdTowar integer NOT NULL REFERENCES tw__Towar, cht_IdCecha integer NOT NULL REFERENCES sl_CechaTw);

-- kh_Rodzaj: 0 dostawca i odbiorca, 1 dostawca, 2 odbiorca. adr_TypAdresu 1: the main address.
CREATE TABLE kh__Kontrahent (kh_Id integer PRIMARY KEY, kh_Symbol varchar(20) NOT NULL, kh_Rodzaj integer NOT NULL, kh_Zablokowany integer NOT NULL DEFAULT 0);
CREATE TABLE adr__Ewid (
	adr_Id integer PRIMARY KEY,
	adr_IdObiektu integer NOT NULL,
	adr_TypAdresu integer NOT NULL,
	adr_Nazwa varchar(50),
	adr_NIP varchar(20),
	adr_Adres varchar(50),
	adr_Miejscowosc varchar(40));
CREATE TABLE adr_Historia (adrh_Id integer PRIMARY KEY, adrh_IdAdresu integer NOT NULL REFERENCES adr__Ewid);

CREATE TABLE dok__Dokument (dok_Id integer PRIMARY KEY, dok_Typ integer NOT NULL, dok_NrPelny varchar(30), dok_DataWyst date, dok_OdbiorcaAdreshId integer REFERENCES adr_Historia);
CREATE TABLE dok_Pozycja (ob_Id integer PRIMARY KEY, ob_DokHanId integer REFERENCES dok__Dokument, ob_DokMagId integer REFERENCES dok__Dokument, ob_TowId integer REFERENCES tw__Towar, ob_Ilosc numeric(18,4));
-- A movement with a warehouse is a receipt; an outgoing one has none and points through mr_DoId
-- at the receipt it takes from.
CREATE TABLE dok_MagRuch (
	mr_Id integer PRIMARY KEY,
	mr_TowId integer NOT NULL REFERENCES tw__Towar,
	mr_Data date NOT NULL,
	mr_Ilosc numeric(18,4) NOT NULL,
	mr_MagId integer REFERENCES sl_Magazyn,
	mr_DoId integer REFERENCES dok_MagRuch,
	mr_PozId integer REFERENCES dok_Pozycja);

-- The given SQL's ISNULL(x, 0).
CREATE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible AS 'SELECT coalesce($1, $2)' LANGUAGE sql;
