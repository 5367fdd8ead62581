// Stand-in for the CuteEditor rich-text editor control (its package is not served here).
// The site uses only Text (get and set): a multi-line text box that keeps the posted HTML.
using System.Web.UI.WebControls;

namespace CuteEditor
{
	public class Editor : TextBox
	{
		public Editor()
		{
			TextMode = TextBoxMode.MultiLine;
			Rows = 15;
			Columns = 80;
		}
	}
}
