-- Seed of the SQL Server stand-in (stubs/sqlserver.py): the shop's tables that the code queries.
CREATE TABLE tw__Towar (
    tw_Id INT PRIMARY KEY,
    tw_Symbol NVARCHAR(20),
    tw_Nazwa NVARCHAR(50),
    tw_Opis NVARCHAR(255),
    tw_PodstKodKresk NVARCHAR(20),
    tw_JednMiary NVARCHAR(10),
    tw_Zablokowany INT
);

CREATE TABLE tw_Cena (
    tc_IdTowar INT PRIMARY KEY,
    tc_CenaNetto0 DECIMAL(10,2), tc_CenaNetto1 DECIMAL(10,2), tc_CenaNetto2 DECIMAL(10,2),
    tc_CenaNetto3 DECIMAL(10,2), tc_CenaNetto4 DECIMAL(10,2), tc_CenaNetto5 DECIMAL(10,2),
    tc_CenaNetto6 DECIMAL(10,2), tc_CenaNetto7 DECIMAL(10,2), tc_CenaNetto8 DECIMAL(10,2),
    tc_CenaNetto9 DECIMAL(10,2), tc_CenaNetto10 DECIMAL(10,2),
    tc_CenaBrutto0 DECIMAL(10,2), tc_CenaBrutto1 DECIMAL(10,2), tc_CenaBrutto2 DECIMAL(10,2),
    tc_CenaBrutto3 DECIMAL(10,2), tc_CenaBrutto4 DECIMAL(10,2), tc_CenaBrutto5 DECIMAL(10,2),
    tc_CenaBrutto6 DECIMAL(10,2), tc_CenaBrutto7 DECIMAL(10,2), tc_CenaBrutto8 DECIMAL(10,2),
    tc_CenaBrutto9 DECIMAL(10,2), tc_CenaBrutto10 DECIMAL(10,2)
);

INSERT INTO tw__Towar VALUES (1, 'KARP', 'Karp świeży', 'Ryba słodkowodna', '5900000000017', 'kg', 0);
INSERT INTO tw__Towar VALUES (2, 'SER01', 'Ser żółty Gouda', 'Ser dojrzewający', '5900000000024', 'kg', 0);
INSERT INTO tw__Towar VALUES (3, 'SZYNKA', 'Szynka wiejska', 'Wędlina wieprzowa', '5900000000031', 'kg', 0);

INSERT INTO tw_Cena (tc_IdTowar, tc_CenaNetto0, tc_CenaNetto1, tc_CenaNetto2, tc_CenaBrutto0, tc_CenaBrutto1, tc_CenaBrutto2)
    VALUES (1, 20.00, 22.22, 20.37, 21.60, 24.00, 22.00);
INSERT INTO tw_Cena (tc_IdTowar, tc_CenaNetto0, tc_CenaNetto1, tc_CenaNetto2, tc_CenaBrutto0, tc_CenaBrutto1, tc_CenaBrutto2)
    VALUES (2, 25.00, 27.78, 26.85, 27.00, 30.00, 29.00);
INSERT INTO tw_Cena (tc_IdTowar, tc_CenaNetto0, tc_CenaNetto1, tc_CenaNetto2, tc_CenaBrutto0, tc_CenaBrutto1, tc_CenaBrutto2)
    VALUES (3, 35.00, 37.04, 36.11, 37.80, 40.00, 39.00);
