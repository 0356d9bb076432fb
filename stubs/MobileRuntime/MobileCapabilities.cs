// Stand-in for the ASP.NET mobile runtime's System.Web.Mobile.MobileCapabilities (Mono's System.Web.Mobile is
// empty): the browser capabilities of a mobile device, read from the capabilities that the runtime found.
namespace System.Web.Mobile
{
	public class MobileCapabilities : HttpBrowserCapabilities
	{
	}
}
