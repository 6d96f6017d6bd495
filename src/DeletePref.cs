/*
 * Erases every stored PlayerPrefs key as soon as this component starts.
 */
using UnityEngine;

public class DeletePref : MonoBehaviour
{
		void Start ()
		{
				PlayerPrefs.DeleteAll ();
		}
}
