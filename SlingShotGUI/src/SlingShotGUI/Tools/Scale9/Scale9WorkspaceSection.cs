using System;
using System.Windows.Forms;
using System.Xml;

namespace SlingShotGUI.Tools.Scale9
{
	/// <summary>
	/// Middle section that hosts the main window's content panels inside the margins of its skin
	/// image, with the navigation line above them.
	/// </summary>
	public class Scale9WorkspaceSection : Scale9Section
	{
		private int _marginLeft;
		private int _marginTop;
		private int _marginRight;
		private int _marginBottom;

		/// <summary>
		/// Shows where the user is, e.g. " Home > My Media > Photos".
		/// </summary>
		public Label labelNavigationInfo = new Label();

		public int MarginBottom
		{
			get { return _marginBottom; }
		}

		/// <summary>
		/// The content panels' area: the section less its margins.
		/// </summary>
		public int PanelX
		{
			get { return _marginLeft; }
		}

		public int PanelY
		{
			get { return _marginTop; }
		}

		public int PanelWidth
		{
			get { return Width - _marginLeft - _marginRight; }
		}

		public int PanelHeight
		{
			get { return Height - _marginTop - _marginBottom; }
		}

		/// <summary>
		/// Reads &lt;Margins Left Top Right Bottom&gt; (missing ones are 0) and the label from
		/// &lt;NavigationLabel&gt;.
		/// </summary>
		public override void InitFromXmlNode(XmlNode n, string TempPath)
		{
			base.InitFromXmlNode(n, TempPath);

			XmlNode margins = n.SelectSingleNode("Margins");
			_marginLeft = GetMargin(margins, "Left");
			_marginTop = GetMargin(margins, "Top");
			_marginRight = GetMargin(margins, "Right");
			_marginBottom = GetMargin(margins, "Bottom");

			XmlNode label = n.SelectSingleNode("NavigationLabel");
			if (label != null)
			{
				labelNavigationInfo = new Scale9Button().ParseLabel(label);
			}
			this.Controls.Add(labelNavigationInfo);
		}

		private static int GetMargin(XmlNode margins, string name)
		{
			if (margins == null || margins.Attributes.GetNamedItem(name) == null)
			{
				return 0;
			}
			return Convert.ToInt32(margins.Attributes.GetNamedItem(name).InnerText);
		}

		/// <summary>
		/// The navigation line stretches to the right margin.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			labelNavigationInfo.Width = Math.Max(0, Width - labelNavigationInfo.Left - _marginRight);
			base.OnSizeChanged(e);
		}
	}
}
