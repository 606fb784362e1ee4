using UnityEngine;

/// <summary>
/// Enabled when the nuke goes off: hides the HUD and every GUIText and GUITexture then shown.
/// What the ending shows afterwards appears as usual.
/// </summary>
public class HideEverything : MonoBehaviour
{
	void OnEnable ()
	{
		GameStatistics.GetInstance("HideEverything").showControls = false;
		foreach (GUIText text in FindObjectsOfType<GUIText>())
		{
			text.gameObject.SetActive(false);
		}
		foreach (GUITexture texture in FindObjectsOfType<GUITexture>())
		{
			texture.gameObject.SetActive(false);
		}
	}
}
