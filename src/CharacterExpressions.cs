using UnityEngine;

/// <summary>
/// The kid's face: one object for each expression, only the current one shown.
/// </summary>
public class CharacterExpressions : MonoBehaviour
{
	public enum EXPRESSION { HAPPY, SAD, HURT }

	public GameObject HappyObject;
	public GameObject SadObject;
	public GameObject HurtObject;
	public AudioSource cheerSound;

	public void ChangeExpression(EXPRESSION expression, bool cheer)
	{
		HappyObject.SetActive(expression == EXPRESSION.HAPPY);
		SadObject.SetActive(expression == EXPRESSION.SAD);
		HurtObject.SetActive(expression == EXPRESSION.HURT);
		if (cheer)
		{
			cheerSound.Play();
		}
	}
}
