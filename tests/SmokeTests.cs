using TelteRex;
using Xunit;

namespace Tests
{
	public class SmokeTests
	{
		[Fact]
		public void Starts()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, true, false);
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 4; }, "spots listed");
			AppDriver.Quit(form);
		}
	}
}
