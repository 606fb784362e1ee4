using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

/// <summary>
/// Facebook for the menu and the ending screen: init, login (its callback removes the menu's
/// overlay) and posting the ending score, whose result sets stats.isShared (1 posted, 2 failed).
/// </summary>
public class FacebookIntegration : MonoBehaviour
{
	public void CallFBInit ()
	{
		FB.Init ( OnInitComplete );
	}

	private void OnInitComplete ()
	{
		Debug.Log ( "FB.Init done, logged in: " + FB.IsLoggedIn );
	}

	public bool CheckIfFacebookLoggedIn ()
	{
		return FB.IsLoggedIn;
	}

	public void CallFBLogin ()
	{
		FB.Login ( "publish_actions", LoginCallback );
	}

	private void LoginCallback ( FBResult result )
	{
		Debug.Log ( "FB login " + (result.Error == null ? "done" : result.Error) );
		GameObject overlay = GameObject.Find ( "overlay" );
		if (overlay != null) {
			overlay.SetActive ( false );
		}
	}

	public void TakeScreenShotFunction ()
	{
		GameStatistics stats = GameStatistics.GetInstance ( "FacebookIntegration" );
		FB.Feed ( "I scored " + stats.endingScore + " points!", PostCallback );
	}

	private void PostCallback ( FBResult result )
	{
		Dictionary<string, object> reply = Json.Deserialize ( result.Text ) as Dictionary<string, object>;
		GameStatistics.GetInstance ( "FacebookIntegration" ).isShared = (reply != null && reply.ContainsKey ( "id" )) ? 1 : 2;
	}
}
