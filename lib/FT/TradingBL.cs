using System;
using System.Data;
using Mono.Data.Sqlite;

namespace FT.TradingBL
{
    /// <summary>A trading user (dealer) as the trading system knows it.</summary>
    public class User
    {
        public string DealerId { get; set; }
        public string GroupId { get; set; }
        public string UserCode { get; set; }
        public string GroupCode { get; set; }
        public string ManagerVersion { get; set; }
        public UserInfo UserInfo { get; set; }
    }

    public class UserInfo
    {
        /// <summary>The connection string of the user's trading database.</summary>
        public string OMConString { get; set; }
        /// <summary>The name of the RMS request queue the user's requests go to.</summary>
        public string RMSMsmqpath { get; set; }
    }

    public static class Reports
    {
        /// <summary>All periodicities (segments) in GetMarginReport.</summary>
        public const long AllPeriodicities = 32767;

        /// <summary>The segments the user and group trade in: nPeriodicity, PeriodicityName, nMarketSegmentId.</summary>
        public static DataTable GetSegmentForMarginReport(string strConn, string strUserId, string strGroupId)
        {
            return Db.Query(strConn,
                "SELECT nPeriodicity, PeriodicityName, nMarketSegmentId FROM MarginSegments WHERE DealerId = @p0 AND GroupId = @p1 ORDER BY nPeriodicity",
                strUserId, strGroupId);
        }

        /// <summary>
        /// Queues a margin report request for the RMS query server on the user's queue. Returns "Y"
        /// once the request is queued, "N" when it could not be.
        /// </summary>
        public static string GenerateRMSQSReqForMarginReport(string strConn, string strUserId, string strGroupId, string strDealerCode, string strGroupCode,
            string strMsmqPath, string strManagerVersion, int intReportType, int intRequestType, long intMarketSegmentId, int intFlag)
        {
            if (string.IsNullOrEmpty(strMsmqPath))
            {
                return "N";
            }
            try
            {
                int intRows = Db.Execute(strConn,
                    "INSERT INTO RMSQSRequests (QueuePath, DealerId, GroupId, DealerCode, GroupCode, ManagerVersion, ReportType, RequestType, MarketSegmentId, Flag, RequestTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                    strMsmqPath, strUserId, strGroupId, strDealerCode, strGroupCode, strManagerVersion, intReportType, intRequestType, intMarketSegmentId, intFlag, DateTime.Now.ToString("s"));
                return intRows == 1 ? "Y" : "N";
            }
            catch (SqliteException)
            {
                return "N";
            }
        }

        /// <summary>
        /// The margin rows the RMS server wrote for the user: report type 1 the utilized margin by
        /// exchange, product and scrip, type 2 the available / utilized summary; for one
        /// periodicity, or all of them with AllPeriodicities.
        /// </summary>
        public static DataTable GetMarginReport(string strConn, string strUserId, string strGroupId, long intPeriodicity, int intReportType)
        {
            string strSql = intReportType == 1
                ? "SELECT Exchange, ProductType AS [Product type], Scrip, UtilizedMargin AS [Utilized Margin], MarginUtilized AS [Margin Utilized], ExposureMargin AS [Exposure Margin], BookedPL AS [Booked P & L], MTMPL AS [MTM P & L] FROM MarginUtilized"
                : "SELECT Segment, Client, OpeningBalance AS [Opening Balance], PayIn AS [Pay In], PayOut AS [Pay Out], AvailableMargin AS [Available Margin], UtilizedMargin AS [Utilized Margin], NetAvailable AS [Net Available], MarginUtilized AS [Margin Utilized], ExposureMargin AS [Exposure Margin], BookedPL AS [Booked P & L], MTMPL AS [MTM P & L] FROM MarginSummary";
            return Db.Query(strConn, strSql + " WHERE DealerId = @p0 AND GroupId = @p1 AND (@p2 = @p3 OR nPeriodicity = @p2) ORDER BY Id",
                strUserId, strGroupId, intPeriodicity, AllPeriodicities);
        }
    }

    /// <summary>The back-office margin report of the desktop page, for the signed-in login's branch.</summary>
    public class MarginReportBL
    {
        private const string Columns = "SELECT Params, Fk_BranchMaster_Id, Fk_Exchange_Id, Fk_ClientLogin_Id, Fk_TradingLogin_Id, Client_Code, Exchange, ";
        private const string Rows = " FROM BO_MarginReport WHERE ReportType = @p1 AND (@p2 = 0 OR Fk_ClientLogin_Id = @p2) AND " + BranchMasterBL.LoginBranch + " ORDER BY Id";

        private readonly FTPrincipal objPrincipal;

        public MarginReportBL(object objUser, string strStatus)
        {
            objPrincipal = (FTPrincipal)objUser;
        }

        /// <summary>[0] the utilized margin rows of one client login (0: all), [1] the clients, [2] the trading logins.</summary>
        public DataSet FillMarginUtilized(int intClientLoginId, int intReportType)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Db.Query(Db.ConnectionString, Columns + "Total_Margin, Margin_Utilized, Available_Margin" + Rows,
                objPrincipal.UserId, intReportType, intClientLoginId));
            ds.Tables.Add(new BranchMasterBL().GetClientList(objPrincipal));
            ds.Tables.Add(Db.Query(Db.ConnectionString,
                "SELECT TradingLogin_Id, ALiasID_TradeID FROM BO_TradingLogins WHERE " + BranchMasterBL.LoginBranch + " ORDER BY TradingLogin_Id",
                objPrincipal.UserId));
            return ds;
        }

        /// <summary>[0] the report rows with their billing costs, of one client login (0: all).</summary>
        public DataSet FillMarginReportTwo(int intClientLoginId, int intReportType)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Db.Query(Db.ConnectionString, Columns + "ClearingCost, Other_Charges, Brokerage, TransactionCost, Actual_Bill_Amt" + Rows,
                objPrincipal.UserId, intReportType, intClientLoginId));
            return ds;
        }
    }

    public class BranchMasterBL
    {
        /// <summary>Rows of the login @p0's branch; a login of branch 0 (head office) sees every branch.</summary>
        internal const string LoginBranch = "(SELECT IFNULL(BranchId, 0) FROM Users WHERE LoginId = @p0) IN (0, Fk_BranchMaster_Id)";

        /// <summary>The clients the signed-in login may report on: Client_Code, Fk_BranchMaster_Id.</summary>
        public DataTable GetClientList(object objUser)
        {
            return Db.Query(Db.ConnectionString,
                "SELECT Client_Code, Fk_BranchMaster_Id FROM BO_Clients WHERE " + LoginBranch + " ORDER BY Client_Code",
                ((FTPrincipal)objUser).UserId);
        }
    }
}
