/*
 * Shows the message pop-up or the quit pop-up by activating its object; neither method hides them
 * or sets the texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {

	//Message pop-up and its texts
	public GameObject popUp;
	public Text popUpHeadingText;
	public Text popUpMessageText;
	//Quit pop-up
	public GameObject applicationQuitPopUp;

	public void DisplayPopUp()
	{
		popUp.gameObject.SetActive (true);
	}

	public void displayApplicationQuitPopup()
	{
		applicationQuitPopUp.gameObject.SetActive (true);
	}
}
