// Stand-in for the ASP.NET mobile runtime's configuration, which made Request.Browser a MobileCapabilities:
// registered before the application starts, it hands each request's capabilities, as the runtime's own provider
// found them (App_Browsers included), over as a MobileCapabilities.
using System.Web;
using System.Web.Configuration;
using System.Web.Mobile;

[assembly: PreApplicationStartMethod(typeof(MobileCapabilitiesProvider), "Register")]

namespace System.Web.Mobile
{
	public class MobileCapabilitiesProvider : HttpCapabilitiesProvider
	{
		private readonly HttpCapabilitiesProvider found;

		private MobileCapabilitiesProvider(HttpCapabilitiesProvider found)
		{
			this.found = found;
		}

		public static void Register()
		{
			HttpCapabilitiesBase.BrowserCapabilitiesProvider = new MobileCapabilitiesProvider(HttpCapabilitiesBase.BrowserCapabilitiesProvider);
		}

		public override HttpBrowserCapabilities GetBrowserCapabilities(HttpRequest request)
		{
			MobileCapabilities capabilities = new MobileCapabilities();
			capabilities.Capabilities = found.GetBrowserCapabilities(request).Capabilities;
			return capabilities;
		}
	}
}
