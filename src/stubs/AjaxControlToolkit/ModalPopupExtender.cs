// Stand-in for AjaxControlToolkit's ModalPopupExtender: the toolkit is served by no registry
// here. It keeps only what the footer's markup and code use. The real extender opens its popup in
// the browser; this one decides on the server whether the popup panel is written into the page.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ModalPopupExtender : Control
    {
        private bool blnShown;

        /// <summary>The control that opens the popup.</summary>
        public string TargetControlID { get; set; }

        /// <summary>The panel that is the popup.</summary>
        public string PopupControlID { get; set; }

        public void Show()
        {
            blnShown = true;
        }

        public void Hide()
        {
            blnShown = false;
        }

        /// <summary>The popup panel renders only in the response of a request that showed it.</summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            NamingContainer.FindControl(PopupControlID).Visible = blnShown;
        }
    }
}
