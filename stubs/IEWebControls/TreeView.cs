// Stand-in for the Internet Explorer WebControls TreeView (its package is not served here).
// The site only declares it: it renders the nodes its markup declares as nested lists of links.
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	/// <summary>
	/// Renders declared nodes as static nested ul and li lists, linking a node only when it has a
	/// NavigateUrl; unlike the Internet Explorer WebControls TreeView, nothing expands or
	/// collapses.
	/// </summary>
	[ParseChildren(true, "Nodes")]
	public class TreeView : WebControl
	{
		private readonly TreeNodeCollection nodes = new TreeNodeCollection();

		[PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		public TreeNodeCollection Nodes { get { return nodes; } }

		protected override void Render(HtmlTextWriter writer)
		{
			nodes.Render(writer);
		}
	}

	[ParseChildren(true, "Nodes")]
	public class TreeNode
	{
		private readonly TreeNodeCollection nodes = new TreeNodeCollection();
		public string Text { get; set; }
		public string NavigateUrl { get; set; }
		public string Target { get; set; }

		[PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		public TreeNodeCollection Nodes { get { return nodes; } }
	}

	public class TreeNodeCollection : CollectionBase
	{
		public void Add(TreeNode node) { List.Add(node); }
		public TreeNode this[int index] { get { return (TreeNode)List[index]; } }

		internal void Render(HtmlTextWriter writer)
		{
			if (Count == 0) return;
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			foreach (TreeNode node in List)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Li);
				if (string.IsNullOrEmpty(node.NavigateUrl))
					writer.WriteEncodedText(node.Text);
				else
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Href, node.NavigateUrl);
					if (!string.IsNullOrEmpty(node.Target)) writer.AddAttribute(HtmlTextWriterAttribute.Target, node.Target);
					writer.RenderBeginTag(HtmlTextWriterTag.A);
					writer.WriteEncodedText(node.Text);
					writer.RenderEndTag();
				}
				node.Nodes.Render(writer);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}
}
