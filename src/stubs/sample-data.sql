-- Sample data: what the trading system, the RMS query server and the back office would have
-- written, so that the started site shows something. Sign in as D101 (head office) or D102.
INSERT INTO Users (LoginId, DealerId, GroupId, UserCode, GroupCode, ManagerVersion, RMSMsmqpath, BranchId) VALUES
    (1, 'D101', 'G1', 'DLR101', 'GRP1', '10.2', 'RMSQS_G1', 0),
    (2, 'D102', 'G2', 'DLR102', 'GRP2', '10.2', 'RMSQS_G2', 2);

INSERT INTO SessionKeys (DealerId, GroupId, KeyType, SessionKey) VALUES
    ('D101', 'G1', 0, 'K-D101-7F3A'),
    ('D102', 'G2', 0, 'K-D102-19C4');

INSERT INTO LoginMenu (LoginId, ID, Fk_LoginType_Id, DisplayMode, MenuLevel, Fk_ParentId, ParentID, DisplayName, Page_URL, DisplayOrder) VALUES
    (1, 100, 1, 7, 0, 0, 0, 'Reports', NULL, 1),
    (1, 110, 1, 7, 1, 100, 100, 'Margin Report', '~/Code/TORVEZA/MarginReportM.aspx', 1),
    (1, 120, 1, 7, 1, 100, 100, 'Margin Report (desktop)', '~/Code/TORVEZA/MarginReport.aspx', 2),
    (2, 100, 1, 7, 0, 0, 0, 'Reports', NULL, 1),
    (2, 110, 1, 7, 1, 100, 100, 'Margin Report', '~/Code/TORVEZA/MarginReportM.aspx', 1);

INSERT INTO MarginSegments (DealerId, GroupId, nPeriodicity, PeriodicityName, nMarketSegmentId) VALUES
    ('D101', 'G1', 1, 'NSE Cash', 1),
    ('D101', 'G1', 2, 'NSE F&O', 2),
    ('D101', 'G1', 3, 'BSE Cash', 3),
    ('D102', 'G2', 1, 'NSE Cash', 1);

INSERT INTO MarginUtilized (DealerId, GroupId, nPeriodicity, Exchange, ProductType, Scrip, UtilizedMargin, MarginUtilized, ExposureMargin, BookedPL, MTMPL) VALUES
    ('D101', 'G1', 1, 'NSE', 'Intraday', 'INFY', 125000.5, 98000, 27000.5, 1520.25, -340),
    ('D101', 'G1', 1, 'NSE', 'Delivery', 'TCS', 86000, 70000, 16000, 0, 2100.75),
    ('D101', 'G1', 2, 'NSE', 'Futures', 'NIFTY DEC', 210000, 180000, 30000, -4500, 6250.5),
    ('D101', 'G1', 3, 'BSE', 'Intraday', 'RELIANCE', 54000, 45000, 9000, 780, 120),
    ('D102', 'G2', 1, 'NSE', 'Intraday', 'SBIN', 40000, 33000, 7000, 250, -90);

INSERT INTO MarginSummary (DealerId, GroupId, nPeriodicity, Segment, Client, OpeningBalance, PayIn, PayOut, AvailableMargin, UtilizedMargin, NetAvailable, MarginUtilized, ExposureMargin, BookedPL, MTMPL) VALUES
    ('D101', 'G1', 1, 'NSE Cash', 'C1001', 500000, 50000, 20000, 530000, 125000.5, 404999.5, 98000, 27000.5, 1520.25, -340),
    ('D101', 'G1', 1, 'NSE Cash', 'C1002', 250000, 0, 10000, 240000, 86000, 154000, 70000, 16000, 0, 2100.75),
    ('D101', 'G1', 2, 'NSE F&O', 'C1001', 800000, 100000, 0, 900000, 210000, 690000, 180000, 30000, -4500, 6250.5),
    ('D101', 'G1', 3, 'BSE Cash', 'C1003', 150000, 25000, 5000, 170000, 54000, 116000, 45000, 9000, 780, 120),
    ('D102', 'G2', 1, 'NSE Cash', 'C2001', 100000, 0, 0, 100000, 40000, 60000, 33000, 7000, 250, -90);

INSERT INTO BO_Clients (Client_Code, Fk_BranchMaster_Id) VALUES
    ('C1001', 1), ('C1002', 1), ('C1003', 2), ('C2001', 2);

INSERT INTO BO_TradingLogins (TradingLogin_Id, ALiasID_TradeID, Fk_BranchMaster_Id) VALUES
    ('T01', 'Alias T01', 1), ('T02', 'Alias T02', 2);

INSERT INTO BO_MarginReport (ReportType, Params, Fk_BranchMaster_Id, Fk_Exchange_Id, Fk_ClientLogin_Id, Fk_TradingLogin_Id, Client_Code, Exchange, Total_Margin, Margin_Utilized, Available_Margin, ClearingCost, Other_Charges, Brokerage, TransactionCost, Actual_Bill_Amt) VALUES
    (1, 'CLIENT', 1, 1, 11, 1, 'C1001', 'NSE', 530000, 125000.5, 404999.5, NULL, NULL, NULL, NULL, NULL),
    (1, 'CLIENT', 1, 1, 12, 1, 'C1002', 'NSE', 240000, 86000, 154000, NULL, NULL, NULL, NULL, NULL),
    (1, 'CLIENT', 2, 2, 13, 2, 'C1003', 'BSE', 170000, 54000, 116000, NULL, NULL, NULL, NULL, NULL),
    (2, 'NAME', 1, 1, 11, 1, 'C1001', 'NSE', NULL, NULL, NULL, 120.5, 35, 1500, 210.25, 1865.75),
    (2, 'NAME', 1, 1, 12, 1, 'C1002', 'NSE', NULL, NULL, NULL, 80, 10, 950.5, 130, 1170.5),
    (2, 'NAME', 2, 2, 13, 2, 'C1003', 'BSE', NULL, NULL, NULL, 45.25, 5, 400, 60, 510.25);

INSERT INTO Alerts (Fk_LoginId, Alert_Desc) VALUES
    (NULL, 'Margin reports now show the exposure margin per scrip.'),
    (NULL, 'Settlement holiday on 25 December: no pay-in or pay-out.');
