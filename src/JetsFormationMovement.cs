using UnityEngine;

/// <summary>
/// Flies the enemy formation of levels 0 and 13 forward each frame; once destroyEverything is set,
/// destroys every jet of it.
/// </summary>
public class JetsFormationMovement : MonoBehaviour
{
	public GameObject[] formation;
	public float speed = 10f;
	public bool destroyEverything;

	void Update ()
	{
		for (int i = 0; i < formation.Length; i++)
		{
			if (formation[i] == null)
			{
				continue;
			}
			if (destroyEverything)
			{
				Destroy(formation[i]);
				formation[i] = null;
			}
			else
			{
				formation[i].transform.Translate(0, 0, speed * Time.deltaTime);
			}
		}
	}
}
