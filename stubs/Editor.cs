// Stand-in for the rich-text Editor control: a multi-line TextBox whose Content is its text.
using System.Web.UI.WebControls;

namespace AjaxControlToolkit.HTMLEditor
{
    public class Editor : TextBox
    {
        public Editor()
        {
            TextMode = TextBoxMode.MultiLine;
        }
        public string Content
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
