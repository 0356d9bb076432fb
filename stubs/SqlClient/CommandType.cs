// Stand-in for System.Data.CommandType as the setup code names it: that code compiles against this
// stand-in instead of the framework's System.Data, so the value it sets on SqlCommand lives here too.
namespace System.Data
{
	public enum CommandType
	{
		Text = 1
	}
}
