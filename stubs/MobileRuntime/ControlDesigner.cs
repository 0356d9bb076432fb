// Stand-in for Visual Studio's web designer base System.Web.UI.Design.ControlDesigner (Mono's throws
// NotImplementedException from its constructor): the designer of one control, given it by the host.
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;

namespace System.Web.UI.Design
{
	public class ControlDesigner : IDesigner
	{
		private IComponent component;

		public IComponent Component
		{
			get { return component; }
		}

		public virtual DesignerVerbCollection Verbs
		{
			get { return new DesignerVerbCollection(); }
		}

		public virtual void Initialize(IComponent component)
		{
			this.component = component;
		}

		/// <summary>
		/// The HTML that the design surface shows for the control: the control as it renders.
		/// </summary>
		public virtual string GetDesignTimeHtml()
		{
			StringWriter html = new StringWriter();
			((Control)component).RenderControl(new HtmlTextWriter(html));
			return html.ToString();
		}

		public void DoDefaultAction()
		{
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
