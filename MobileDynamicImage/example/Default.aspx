<%@ Page Language="C#" %>
<%@ Register TagPrefix="dyn" Namespace="MobileDynamicImage" Assembly="MobileDynamicImage" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		Picture.DynamicImageSource = Server.MapPath("~/picture.png");
	}
</script>
<html>
<body>
<dyn:DynamicImage id="Picture" runat="server" ImageDitherMethod="Dither_BlackAndWhite" />
</body>
</html>
