// Stand-in for the ASP.NET mobile runtime's System.Web.UI.MobileControls.Image (Mono's System.Web.Mobile is
// empty): an image control that renders its ImageUrl as an img element.
namespace System.Web.UI.MobileControls
{
	public class Image : Control
	{
		public string ImageUrl
		{
			get
			{
				string url = (string)ViewState["ImageUrl"];
				return (url == null) ? String.Empty : url;
			}
			set
			{
				ViewState["ImageUrl"] = value;
			}
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Src, ImageUrl);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}
	}
}
