using System.IO;
using System.Web.UI;
using FarPoint.Web.Spread;

/// <summary>
/// Printable view of a report's grid under its heading; the browser's print dialog opens on load
/// </summary>
public partial class Usercontrols_PrintMaster : System.Web.UI.UserControl
{
    public void ShowPrint(FpSpread spread, string heading)
    {
        StringWriter grid = new StringWriter();
        spread.RenderControl(new HtmlTextWriter(grid));
        lblHeading.Text = heading;
        litGrid.Text = grid.ToString();
        Visible = true;
    }
}
