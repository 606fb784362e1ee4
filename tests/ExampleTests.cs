/*
 * Two end-to-end examples drive a Session with script commands and check the text that "show"
 * returns: the main menu once its graphics popup is dismissed, and the Level1 HUD after the keys q
 * and i.
 */
using Xunit;

public class ExampleTests
{
	[Fact]
	public void MainMenuShowsTheMainButtonsOnceThePopupIsDismissed ()
	{
		using (Session session = new Session())
		{
			// Four seconds is past the three seconds a tap on the popup needs before it closes it.
			string screen = session.Run("wait 4", "tap graphicsPopup", "show");
			Assert.Contains("texture newGameButton", screen);
			Assert.Contains("texture hangarButton", screen);
			Assert.Contains("texture instructionsButton", screen);
			Assert.Contains("texture aboutUsButton", screen);
			Assert.DoesNotContain("texture graphicsPopup", screen);
		}
	}

	[Fact]
	public void MissionShowsTheHudAfterCalibrationAndSkip ()
	{
		using (Session session = new Session())
		{
			string screen = session.Run("load 1", "frames 2", "key q", "key i", "frames 2", "show");
			Assert.Contains("scene Level1", screen);
			Assert.Contains("camera closeCam", screen);
			Assert.Contains("text topLeftMessage: Targets  :  0/5", screen);
			Assert.Contains("text topRightMessage: Time  -  ", screen);
		}
	}
}
