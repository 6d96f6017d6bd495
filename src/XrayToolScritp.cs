using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The x-ray's second stage once xray1 hands over: held on the kid it fills the meter; full and
/// released, it leaves and brings on the next tool.
/// </summary>
public class XrayToolScritp : MonoBehaviour
{
	public GameObject back;
	public Image front;
	public GameObject nextTool;

	private Vector3 posIn = new Vector3(-2.067f, 2.063f, 0);
	private Vector3 posOut = new Vector3(0f, -10f, 0f);
	private bool drag;
	private bool overPatient;

	void OnMouseDown()
	{
		// As in xray1, the second collider is a trigger only while dragging.
		GetComponents<Collider2D>()[1].isTrigger = true;
		back.SetActive(true);
		drag = true;
	}

	void OnMouseUp()
	{
		GetComponents<Collider2D>()[1].isTrigger = false;
		back.SetActive(false);
		drag = false;
	}

	void Update()
	{
		if (overPatient && drag)
			front.fillAmount += 0.005f;

		if (!drag && front.fillAmount >= 1)
		{
			transform.position = Vector3.MoveTowards(transform.position, transform.position + posOut, Time.deltaTime * 15);
			nextTool.SetActive(true);
		}
		else if (drag)
		{
			Vector3 worldsPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector2(worldsPos.x, worldsPos.y);
		}
		else
		{
			transform.position = Vector3.MoveTowards(transform.position, posIn, Time.deltaTime * 15);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "BG")
			overPatient = true;
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "BG")
			overPatient = false;
	}
}
