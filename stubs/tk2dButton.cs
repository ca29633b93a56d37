// Stand-in for 2D Toolkit's tk2dButton, written for this project: the host's tap stands for a
// player's touch.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public int itemNumber;

	// Sends the message with itemNumber while the button is enabled and its object active.
	public bool Tap()
	{
		if (!enabled || !gameObject.activeInHierarchy)
			return false;
		targetObject.SendMessage(messageName, itemNumber);
		return true;
	}
}
