-- The database of the site: the trading system's and the back office's tables in one SQLite file.

-- Logins and trading users (dealers).
CREATE TABLE Users (
    LoginId INTEGER PRIMARY KEY,
    DealerId TEXT NOT NULL UNIQUE,
    GroupId TEXT NOT NULL,
    UserCode TEXT NOT NULL,
    GroupCode TEXT NOT NULL,
    ManagerVersion TEXT,
    RMSMsmqpath TEXT,
    BranchId INTEGER NOT NULL DEFAULT 0
);

-- Keys issued to a user and group for calls from other products.
CREATE TABLE SessionKeys (
    DealerId TEXT NOT NULL,
    GroupId TEXT NOT NULL,
    KeyType INTEGER NOT NULL,
    SessionKey TEXT NOT NULL
);

-- Menu entries of each login.
CREATE TABLE LoginMenu (
    LoginId INTEGER NOT NULL,
    ID INTEGER NOT NULL,
    Fk_LoginType_Id INTEGER NOT NULL,
    DisplayMode INTEGER NOT NULL,
    MenuLevel INTEGER NOT NULL,
    Fk_ParentId INTEGER NOT NULL,
    ParentID INTEGER NOT NULL,
    DisplayName TEXT NOT NULL,
    Page_URL TEXT,
    DisplayOrder INTEGER NOT NULL
);

-- The segments (periodicities) each user reports margins on.
CREATE TABLE MarginSegments (
    DealerId TEXT NOT NULL,
    GroupId TEXT NOT NULL,
    nPeriodicity INTEGER NOT NULL,
    PeriodicityName TEXT NOT NULL,
    nMarketSegmentId INTEGER NOT NULL
);

-- The RMS query server's request queues: one row a queued request.
CREATE TABLE RMSQSRequests (
    Id INTEGER PRIMARY KEY,
    QueuePath TEXT NOT NULL,
    DealerId TEXT,
    GroupId TEXT,
    DealerCode TEXT,
    GroupCode TEXT,
    ManagerVersion TEXT,
    ReportType INTEGER,
    RequestType INTEGER,
    MarketSegmentId INTEGER,
    Flag INTEGER,
    RequestTime TEXT
);

-- What the RMS query server writes: report type 1, utilized margin by exchange, product and scrip.
CREATE TABLE MarginUtilized (
    Id INTEGER PRIMARY KEY,
    DealerId TEXT NOT NULL,
    GroupId TEXT NOT NULL,
    nPeriodicity INTEGER NOT NULL,
    Exchange TEXT,
    ProductType TEXT,
    Scrip TEXT,
    UtilizedMargin REAL,
    MarginUtilized REAL,
    ExposureMargin REAL,
    BookedPL REAL,
    MTMPL REAL
);

-- Report type 2, the available / utilized margin summary.
CREATE TABLE MarginSummary (
    Id INTEGER PRIMARY KEY,
    DealerId TEXT NOT NULL,
    GroupId TEXT NOT NULL,
    nPeriodicity INTEGER NOT NULL,
    Segment TEXT,
    Client TEXT,
    OpeningBalance REAL,
    PayIn REAL,
    PayOut REAL,
    AvailableMargin REAL,
    UtilizedMargin REAL,
    NetAvailable REAL,
    MarginUtilized REAL,
    ExposureMargin REAL,
    BookedPL REAL,
    MTMPL REAL
);

-- Back office: clients, trading logins and the margin report rows.
CREATE TABLE BO_Clients (
    Client_Code TEXT NOT NULL,
    Fk_BranchMaster_Id INTEGER NOT NULL
);

CREATE TABLE BO_TradingLogins (
    TradingLogin_Id TEXT NOT NULL,
    ALiasID_TradeID TEXT,
    Fk_BranchMaster_Id INTEGER NOT NULL
);

CREATE TABLE BO_MarginReport (
    Id INTEGER PRIMARY KEY,
    ReportType INTEGER NOT NULL,
    Params TEXT NOT NULL,
    Fk_BranchMaster_Id INTEGER NOT NULL,
    Fk_Exchange_Id INTEGER,
    Fk_ClientLogin_Id INTEGER,
    Fk_TradingLogin_Id INTEGER,
    Client_Code TEXT,
    Exchange TEXT,
    Total_Margin REAL,
    Margin_Utilized REAL,
    Available_Margin REAL,
    ClearingCost REAL,
    Other_Charges REAL,
    Brokerage REAL,
    TransactionCost REAL,
    Actual_Bill_Amt REAL
);

-- What's New alerts; Fk_LoginId NULL for everyone.
CREATE TABLE Alerts (
    Id INTEGER PRIMARY KEY,
    Fk_LoginId INTEGER,
    Alert_Desc TEXT NOT NULL
);

-- Footer acceptances of the forms.
CREATE TABLE FooterDetails (
    Id INTEGER PRIMARY KEY,
    Fk_LoginId INTEGER,
    Fk_FormVariable_Id INTEGER,
    UserId INTEGER,
    FooterType TEXT,
    IsAccept INTEGER,
    AcceptedOn TEXT
);
