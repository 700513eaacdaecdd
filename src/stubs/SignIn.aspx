<%-- Stand-in for the product's sign-in, which is not rebuilt. Given a user (dealer) id it reads
     that user from the database and sets the session state the sign-in sets, with no password
     check, then goes to ReturnUrl (default: the mobile margin page, opened for that user, with the
     user's key, as the trading product opens it). FooterType (a footer type
     name or code) sets the user's footer type; the default footer otherwise. --%>
<%@ Page Language="C#" %>
<%@ Assembly Name="Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Mono.Data.Sqlite" %>
<%@ Import Namespace="FT.GenericBL" %>
<%@ Import Namespace="FTWebCommon" %>
<script runat="server">
    protected string strMessage = "";
    string strDefaultUrl;

    DataTable Query(SqliteConnection conn, string strSql, object objValue)
    {
        SqliteCommand cmd = new SqliteCommand(strSql, conn);
        cmd.Parameters.AddWithValue("@p0", objValue);
        DataTable dt = new DataTable();
        new SqliteDataAdapter(cmd).Fill(dt);
        return dt;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(Request["UserId"]))
        {
            return;
        }
        using (SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["MarginDB"].ConnectionString))
        {
            DataTable dtUser = Query(conn, "SELECT LoginId, DealerId, GroupId, UserCode, GroupCode FROM Users WHERE DealerId = @p0", Request["UserId"]);
            if (dtUser.Rows.Count == 0)
            {
                strMessage = "No such user";
                return;
            }
            DataRow drUser = dtUser.Rows[0];
            int intLoginId = Convert.ToInt32(drUser["LoginId"]);
            strDefaultUrl = "~/Code/TORVEZA/MarginReportM.aspx?Product=NETNET&UserId=" + Server.UrlEncode(Convert.ToString(drUser["DealerId"]))
                + "&GroupId=" + Server.UrlEncode(Convert.ToString(drUser["GroupId"])) + "&DealerCode=" + Server.UrlEncode(Convert.ToString(drUser["UserCode"]))
                + "&GroupCode=" + Server.UrlEncode(Convert.ToString(drUser["GroupCode"]))
                + "&Key=" + Server.UrlEncode(FT.iNetNet.CommonMethods.GetSessionId(Convert.ToString(drUser["DealerId"]), Convert.ToString(drUser["GroupId"]), 0));
            Session["User"] = new FT.FTPrincipal { UserId = intLoginId };
            Session["UserID"] = Convert.ToString(drUser["DealerId"]);
            Session["LoginMenuMaster"] = Query(conn, "SELECT ID, Fk_LoginType_Id, DisplayMode, MenuLevel, Fk_ParentId, ParentID, DisplayName, Page_URL, DisplayOrder FROM LoginMenu WHERE LoginId = @p0", intLoginId);
        }
        Session[SessionHelper.CurrentFooterPageType] = string.IsNullOrEmpty(Request["FooterType"])
            ? FTEnum.FooterPageType.Default
            : (FTEnum.FooterPageType)Enum.Parse(typeof(FTEnum.FooterPageType), Request["FooterType"]);
        Response.Redirect(string.IsNullOrEmpty(Request["ReturnUrl"]) ? strDefaultUrl : Request["ReturnUrl"]);
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Sign in (stand-in)</title></head>
<body>
    <form method="get" action="SignIn.aspx">
        <p><%= HttpUtility.HtmlEncode(strMessage) %></p>
        User id <input type="text" name="UserId" />
        <input type="hidden" name="ReturnUrl" value="<%= HttpUtility.HtmlAttributeEncode(Request["ReturnUrl"]) %>" />
        <input type="submit" value="Sign in" />
    </form>
</body>
</html>
