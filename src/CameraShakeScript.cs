using UnityEngine;

/// <summary>
/// While enabled and shake is above 0, moves camTransform randomly about its position at enable
/// time by up to shakeAmount, counting shake down with time; at 0, or when switched off, it puts the camera back.
/// </summary>
public class CameraShakeScript : MonoBehaviour
{
	public Transform camTransform;
	public float shake = 0f;
	public float shakeAmount = 0.7f;
	private Vector3 originalPos;

	void OnEnable ()
	{
		if (camTransform != null)
		{
			originalPos = camTransform.localPosition;
		}
	}

	void OnDisable ()
	{
		if (camTransform != null)
		{
			camTransform.localPosition = originalPos;
		}
	}

	void Update ()
	{
		if (shake > 0)
		{
			camTransform.localPosition = originalPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * shakeAmount;
			shake -= Time.deltaTime;
		}
		else
		{
			shake = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
