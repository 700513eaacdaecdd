-- The tests' own rows. U1: head office, segments 1 to 3 (3 without rows); U2: branch 1, no RMS
-- queue; U3: branch 2, no key; GONE: a key whose user was removed.
INSERT INTO Users (LoginId, DealerId, GroupId, UserCode, GroupCode, ManagerVersion, RMSMsmqpath, BranchId) VALUES
    (1, 'U1', 'G1', 'DC1', 'GC1', '10.2', 'RMSQS_G1', 0),
    (2, 'U2', 'G2', 'DC2', 'GC2', '10.2', '', 1),
    (3, 'U3', 'G3', 'DC3', 'GC3', '10.2', 'RMSQS_G3', 2);
INSERT INTO SessionKeys VALUES ('U1', 'G1', 0, 'KEY-U1'), ('U2', 'G2', 0, 'KEY-U2'), ('GONE', 'G9', 0, 'KEY-GONE');
INSERT INTO LoginMenu VALUES
    (1, 100, 1, 7, 0, 0, 0, 'Reports', NULL, 1),
    (1, 110, 1, 7, 1, 100, 100, 'Margin Report', '~/Code/TORVEZA/MarginReportM.aspx', 1),
    (1, 120, 1, 7, 1, 100, 100, 'Trade Book', '~/Code/TORVEZA/TradeBook.aspx', 2),
    (1, 130, 1, 7, 1, 100, 100, 'Ledgers', NULL, 3),
    (1, 131, 1, 7, 2, 130, 100, 'Ledger', '~/Code/TORVEZA/Ledger.aspx', 1),
    (1, 132, 1, 7, 2, 130, 100, 'Statements', NULL, 2),
    (1, 133, 1, 7, 3, 132, 100, 'Daily', '~/Code/TORVEZA/Daily.aspx', 1),
    (1, 200, 1, 7, 0, 0, 0, 'Funds', NULL, 2),
    (1, 210, 1, 7, 1, 200, 200, 'Payout', '~/Code/TORVEZA/Payout.aspx', 1);
INSERT INTO MarginSegments VALUES
    ('U1', 'G1', 1, 'NSE Cash', 11), ('U1', 'G1', 2, 'NSE F&O', 12), ('U1', 'G1', 3, 'MCX', 13), ('U2', 'G2', 1, 'BSE Cash', 21);
INSERT INTO MarginUtilized (DealerId, GroupId, nPeriodicity, Exchange, ProductType, Scrip, UtilizedMargin, MarginUtilized, ExposureMargin, BookedPL, MTMPL) VALUES
    ('U1', 'G1', 1, 'NSE', 'Intraday', 'INFY', 1000.5, 800, 200.5, 10.25, -5),
    ('U1', 'G1', 2, 'NSE', 'Futures', 'NIFTY', 2000, 1500, 500, -20, 7.5),
    ('U2', 'G2', 1, 'BSE', 'Intraday', 'SBIN', 99, 99, 0, 0, 0);
INSERT INTO MarginSummary (DealerId, GroupId, nPeriodicity, Segment, Client, OpeningBalance, PayIn, PayOut, AvailableMargin, UtilizedMargin, NetAvailable, MarginUtilized, ExposureMargin, BookedPL, MTMPL)
    WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 12)
    SELECT 'U1', 'G1', 1, 'NSE Cash', 'C' || (100 + i), 1000 * i, 10, 5, 1005 * i, 100, 905 * i, 80, 20, i, -i FROM n;
INSERT INTO MarginSummary (DealerId, GroupId, nPeriodicity, Segment, Client, OpeningBalance, PayIn, PayOut, AvailableMargin, UtilizedMargin, NetAvailable, MarginUtilized, ExposureMargin, BookedPL, MTMPL) VALUES
    ('U1', 'G1', 2, 'NSE F&O', 'C900', 5000, 0, 0, 5000, 1500, 3500, 1200, 300, 40, 60);
INSERT INTO BO_Clients VALUES ('C1', 1), ('C2', 1), ('C3', 2);
INSERT INTO BO_TradingLogins VALUES ('T1', 'Alias T1', 1), ('T3', 'Alias T3', 2);
INSERT INTO BO_MarginReport (ReportType, Params, Fk_BranchMaster_Id, Fk_Exchange_Id, Fk_ClientLogin_Id, Fk_TradingLogin_Id, Client_Code, Exchange, Total_Margin, Margin_Utilized, Available_Margin, ClearingCost, Other_Charges, Brokerage, TransactionCost, Actual_Bill_Amt) VALUES
    (1, 'CLIENT', 1, 1, 1, 1, 'C1', 'NSE', 500, 200, 300, NULL, NULL, NULL, NULL, NULL),
    (1, 'CLIENT', 2, 2, 3, 3, 'C3', 'BSE', 700, 100, 600, NULL, NULL, NULL, NULL, NULL),
    (2, 'NAME', 1, 1, 1, 1, 'C1', 'NSE', NULL, NULL, NULL, 10.5, 2, 100, 3.25, 115.75),
    (2, 'NAME', 1, 1, 2, 1, 'C2', 'NSE', NULL, NULL, NULL, 4.5, 1, 50, 1.75, 57.25),
    (2, 'CLIENT', 2, 2, 3, 3, 'C3', 'BSE', NULL, NULL, NULL, 7, 0, 70, 2, 79);
INSERT INTO Alerts (Fk_LoginId, Alert_Desc) VALUES (NULL, 'Older alert'), (NULL, 'Newest alert for <b>all</b>'), (3, 'Alert for U3 only');
