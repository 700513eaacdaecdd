using System.Web.UI.WebControls;

namespace FTWebControl
{
    /// <summary>The product's label: a Label the pages style with CssClass.</summary>
    public class FTWebLabel : Label
    {
    }

    /// <summary>The product's button: a Button that posts the page back.</summary>
    public class FTWebButton : Button
    {
    }
}

namespace FTWebControl.FTHelper
{
    /// <summary>The desktop page imports this namespace; it holds no type the pages call.</summary>
    internal static class NamespaceMarker
    {
    }
}
