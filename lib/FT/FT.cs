using System;
using System.Data;
using System.Web;
using FT.TradingBL;

namespace FT
{
    /// <summary>The base of the product's pages.</summary>
    public class BasePage : System.Web.UI.Page
    {
    }

    /// <summary>The signed-in login, kept in Session["User"].</summary>
    public class FTPrincipal
    {
        public int UserId { get; set; }
    }

    public static class SessionManager
    {
        /// <summary>
        /// The trading user whose dealer id the session holds in "UserID"; null when the
        /// database has no such user.
        /// </summary>
        public static User GetLoggedinUser
        {
            get
            {
                DataTable dt = Db.Query(Db.ConnectionString,
                    "SELECT DealerId, GroupId, UserCode, GroupCode, ManagerVersion, RMSMsmqpath FROM Users WHERE DealerId = @p0",
                    Convert.ToString(HttpContext.Current.Session["UserID"]));
                if (dt.Rows.Count == 0)
                {
                    return null;
                }
                DataRow dr = dt.Rows[0];
                return new User
                {
                    DealerId = Convert.ToString(dr["DealerId"]),
                    GroupId = Convert.ToString(dr["GroupId"]),
                    UserCode = Convert.ToString(dr["UserCode"]),
                    GroupCode = Convert.ToString(dr["GroupCode"]),
                    ManagerVersion = Convert.ToString(dr["ManagerVersion"]),
                    UserInfo = new UserInfo { OMConString = Db.ConnectionString, RMSMsmqpath = Convert.ToString(dr["RMSMsmqpath"]) }
                };
            }
        }
    }
}

namespace FT.iNetNet
{
    public static class CommonMethods
    {
        /// <summary>The key issued to the user and group for that key type; null when none was issued.</summary>
        public static string GetSessionId(string strUserId, string strGroupId, int intKeyType)
        {
            DataTable dt = Db.Query(Db.ConnectionString,
                "SELECT SessionKey FROM SessionKeys WHERE DealerId = @p0 AND GroupId = @p1 AND KeyType = @p2",
                strUserId, strGroupId, intKeyType);
            return dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0]["SessionKey"]) : null;
        }
    }
}

// Namespaces the code files import without naming a type of theirs.
namespace FT.ClientService { internal static class NamespaceMarker { } }
namespace FT.LegDealService { internal static class NamespaceMarker { } }
namespace FT.MISBL { internal static class NamespaceMarker { } }
namespace FT.SystemService { internal static class NamespaceMarker { } }
namespace FT.WebCommon { internal static class NamespaceMarker { } }
