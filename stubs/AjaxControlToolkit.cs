// Stand-in for AjaxControlToolkit (not served by NuGet): the four extenders the page's markup uses,
// with the properties it sets. Plain controls that render nothing, so each popup panel shows in place.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ExtenderStandIn : Control
    {
        public string TargetControlID { get; set; }
        protected override void Render(HtmlTextWriter writer) { }
    }

    public class ModalPopupExtender : ExtenderStandIn
    {
        public string PopupControlID { get; set; }
    }

    public class PopupControlExtender : ExtenderStandIn
    {
        public string PopupControlID { get; set; }
        public string Position { get; set; }
    }

    public class CollapsiblePanelExtender : ExtenderStandIn
    {
        public string CollapseControlID { get; set; }
        public string ExpandControlID { get; set; }
        public bool Collapsed { get; set; }
        public string TextLabelID { get; set; }
        public int CollapsedSize { get; set; }
        public string ImageControlID { get; set; }
        public string CollapsedImage { get; set; }
        public string ExpandedImage { get; set; }
    }

    public class FilteredTextBoxExtender : ExtenderStandIn
    {
        public string FilterType { get; set; }
        public string ValidChars { get; set; }
        public string InvalidChars { get; set; }
    }
}
