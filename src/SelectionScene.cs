using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The map's locks on the five extra levels, hidden once they are bought.
/// </summary>
public class SelectionScene : MonoBehaviour
{
	public List<GameObject> LockList;

	void Start()
	{
		if (PlayerPrefs.GetInt("kiddoctorLevel") >= 5)
		{
			UnLockLevels();
		}
	}

	public void UnLockLevels()
	{
		foreach (GameObject lockobject in LockList)
		{
			lockobject.SetActive(false);
		}
	}
}
