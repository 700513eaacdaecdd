<%-- Stand-in for the trading web application's sign-out message page, where the pages send a
     session that has no signed-in user (AppSettings "OdinWeb" points here). --%>
<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Signed out</title></head>
<body>
    <p>Your session has ended. Please sign in again.</p>
    <p><a href="SignIn.aspx">Sign in</a></p>
</body>
</html>
