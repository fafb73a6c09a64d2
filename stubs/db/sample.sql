-- Sample data. Hand-computed figures for the period 15-01-2024 .. 10-03-2024, document types FS (2)
-- and PA (4), all warehouses, per month (columns I, II, III 2024):
--   T-001 Woda mineralna: opening 134 (receipts 20 + 100 + 30, less 6 + 10 taken before 15-01),
--     outgoing I 5, II 7, III 4, total 16, incoming 50, current 168.
--   T-002 Sok jabłkowy: opening 40, outgoing I 8, II 0, III 2, total 10, incoming 12, current 42.
--   Totals of the whole list: opening 174, I 13, II 10, III 6, outgoing 29, incoming 72, current 217.
-- The same for warehouse MAG1 only, T-001: opening 104, I 5, II 7, III 0, total 12, incoming 50,
-- current 142. Contractor ODB1 only, T-001: I 5, II 0, III 0, total 5.
-- Per year, 15-06-2023 .. 01-03-2024, T-001: 2023 6, 2024 22, total 28.
INSERT INTO sl_GrupaTw VALUES (1, 'Napoje'), (2, 'Słodycze');
INSERT INTO sl_CechaTw VALUES (1, 'Promocja');
INSERT INTO sl_Magazyn VALUES (1, 'MAG1', 'Magazyn główny'), (2, 'MAG2', 'Magazyn sklepowy');

INSERT INTO tw__Towar VALUES
	(1, 1, 'T-001', 'Woda mineralna', 1, '5900000000011', 0, 0),
	(2, 1, 'T-002', 'Sok jabłkowy', 1, '5900000000028', 0, 0),
	(3, 1, 'T-003', 'Czekolada', 2, NULL, 0, 0),
	(4, 2, 'U-001', 'Transport', NULL, NULL, 0, 0),
	(5, 4, 'O-001', 'Skrzynka', 1, NULL, 0, 0),
	(6, 8, 'K-001', 'Zestaw prezentowy', 2, NULL, 0, 0),
	(7, 1, 'T-004', 'Towar zablokowany', 2, NULL, 1, 0);
INSERT INTO tw_CechaTw VALUES (1, 1);

INSERT INTO kh__Kontrahent VALUES (1, 'ODB1', 2, 0), (2, 'ODB2', 0, 0), (3, 'DOST1', 1, 0), (4, 'ZABL', 2, 1);
INSERT INTO adr__Ewid VALUES
	(1, 1, 1, 'Sklep Alfa', '111-111-11-11', 'ul. Polna 1', 'Warszawa'),
	(2, 2, 1, 'Hurtownia Beta', '222-222-22-22', 'ul. Długa 2', 'Kraków'),
	(3, 3, 1, 'Dostawca Gamma', '333-333-33-33', 'ul. Krótka 3', 'Gdańsk'),
	(4, 4, 1, 'Firma Zablokowana', '444-444-44-44', 'ul. Boczna 4', 'Łódź'),
	(5, 1, 2, 'Sklep Alfa - magazyn', NULL, 'ul. Polna 5', 'Warszawa');
INSERT INTO adr_Historia VALUES (11, 1), (12, 2), (13, 3);

-- dok_Typ: 2 FS faktura sprzedaży, 4 PA paragon, 10 PZ przyjęcie zewnętrzne.
INSERT INTO dok__Dokument VALUES
	(101, 10, 'PZ 1/2023', '2023-06-01', 13),
	(102, 10, 'PZ 2/2023', '2023-12-01', 13),
	(103, 10, 'PZ 3/2023', '2023-12-10', 13),
	(104, 10, 'PZ 4/2023', '2023-11-15', 13),
	(105, 10, 'PZ 1/2024', '2024-01-16', 13),
	(106, 10, 'PZ 2/2024', '2024-02-05', 13),
	(107, 10, 'PZ 3/2024', '2024-03-08', 13),
	(201, 2, 'FS 1/2023', '2023-07-10', 11),
	(202, 2, 'FS 1/2024', '2024-01-05', 11),
	(203, 2, 'FS 2/2024', '2024-01-20', 11),
	(204, 4, 'PA 1/2024', '2024-01-25', 12),
	(205, 4, 'PA 2/2024', '2024-02-10', 12),
	(206, 2, 'FS 3/2024', '2024-02-20', 12),
	(207, 2, 'FS 4/2024', '2024-03-01', 11),
	(208, 2, 'FS 5/2024', '2024-03-05', 12),
	(209, 2, 'FS 6/2024', '2024-03-20', 11);
INSERT INTO dok_Pozycja VALUES
	(1001, NULL, 101, 1, 20), (1002, NULL, 102, 1, 100), (1003, NULL, 103, 1, 30),
	(1004, NULL, 104, 2, 40), (1005, NULL, 105, 3, 10), (1006, NULL, 106, 1, 50), (1007, NULL, 107, 2, 12),
	(2001, 201, NULL, 1, 6), (2002, 202, NULL, 1, 10), (2003, 203, NULL, 1, 5), (2004, 204, NULL, 2, 8),
	(2005, 205, NULL, 1, 7), (2006, 206, NULL, 3, 3), (2007, 207, NULL, 2, 2), (2008, 208, NULL, 1, 4),
	(2009, 209, NULL, 1, 3);
INSERT INTO dok_MagRuch VALUES
	(1, 1, '2023-06-01', 20, 1, NULL, 1001),
	(2, 1, '2023-12-01', 100, 1, NULL, 1002),
	(3, 1, '2023-12-10', 30, 2, NULL, 1003),
	(4, 2, '2023-11-15', 40, 2, NULL, 1004),
	(5, 3, '2024-01-16', 10, 1, NULL, 1005),
	(6, 1, '2024-02-05', 50, 1, NULL, 1006),
	(7, 2, '2024-03-08', 12, 1, NULL, 1007),
	(11, 1, '2023-07-10', 6, NULL, 1, 2001),
	(12, 1, '2024-01-05', 10, NULL, 2, 2002),
	(13, 1, '2024-01-20', 5, NULL, 2, 2003),
	(14, 2, '2024-01-25', 8, NULL, 4, 2004),
	(15, 1, '2024-02-10', 7, NULL, 2, 2005),
	(16, 3, '2024-02-20', 3, NULL, 5, 2006),
	(17, 2, '2024-03-01', 2, NULL, 4, 2007),
	(18, 1, '2024-03-05', 4, NULL, 3, 2008),
	(19, 1, '2024-03-20', 3, NULL, 6, 2009);
