using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SharkLogic : MonoBehaviour {

	//amount of speed / 3 will be applied for backward swimming
	public float speed = 1f;
	public float rotSpeed = 50f;
	[HideInInspector]
	public float xValue;
	[HideInInspector]
	public float yValue;
	//for moving up and down in vertical axis
	private bool moveUp;
	private bool moveDown;

	//transform where bitten fish are held
	public Transform eatingTransform;
	//blood particle Prefab
	public GameObject bloodSplatter;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		Swim();
		MoveUpAndDown ();
	}
	//functions for up and down movement UI button --------Start
	public void OnPointerDownMoveUp()
	{
		moveUp = true;
	}

	public void OnPointerUpMoveUp()
	{
		moveUp = false;
	}
	public void OnPointerDownMoveDown()
	{
		moveDown = true;
	}

	public void OnPointerUpMoveDown()
	{
		moveDown = false;
	}
	//functions for up and down movement UI button --------End

	//Main control logic of the Player
	void Swim() {
		//check for input
		if (xValue != 0 || yValue != 0) {
			//for rotations on the y-axis 
			Vector3 rotationVector = new Vector3 (0, xValue, 0);
			//for accelartion and deceleration on the forward axis
			if (yValue > 0) {
				transform.position += transform.forward * speed * Time.deltaTime;
			} else if (yValue < 0) {
				transform.position -= transform.forward * (speed / 3) * Time.deltaTime;
			} 
			transform.Rotate (rotationVector * rotSpeed * Time.deltaTime);
		}
	}
	//for up down movement in Vertical axis
	void MoveUpAndDown()
	{
		if (moveUp) {
			// Vertical movement is fixed at 1 unit per second regardless of speed; holding both
			// buttons cancels out.
			transform.position += new Vector3(0f, 1f, 0f) * Time.deltaTime;

		}
		if (moveDown) {
			transform.position -= new Vector3(0f, 1f, 0f) * Time.deltaTime;
		}
	}
	//snap attack animation and eating function called here
	public void SnapAttackButtonPressed()
	{
		// The snap plays first, then the swim clip is queued so the shark returns to swimming.
		GetComponent<Animation>().CrossFade("PA_SharkSnapClip", 0.5f);
		GetComponent<Animation> ().CrossFadeQueued ("PA_SharkSwimClip", 0.5f);
		// Only acts when AutoBiteLogic reports a fish in range; fishToKill is cleared afterwards
		// so the same fish can't be taken twice.
		if (eatingTransform.GetComponent<AutoBiteLogic> ().bitingRange) {
			if (eatingTransform.GetComponent<AutoBiteLogic> ().fishToKill.GetComponent<SWS.splineMove> ()) {
				// Only fish moving on a spline are paused before being reparented into the mouth.
				eatingTransform.GetComponent<AutoBiteLogic> ().fishToKill.GetComponent<SWS.splineMove> ().Pause(50);
			}
			eatingTransform.GetComponent<AutoBiteLogic> ().ChangeParent (eatingTransform.GetComponent<AutoBiteLogic>().fishToKill);
			BloodEffect ();
			eatingTransform.GetComponent<AutoBiteLogic> ().fishToKill = null;
		}
	}
	//bite attack animation and eating function called here
	public void BiteAttackButtonPressed()
	{
		GetComponent<Animation>().CrossFade("PA_SharkBiteClip", 0.5f);
		GetComponent<Animation>().CrossFadeQueued("PA_SharkSwimClip", 0.5f);
		if (eatingTransform.GetComponent<AutoBiteLogic> ().bitingRange) {
			if (eatingTransform.GetComponent<AutoBiteLogic> ().fishToKill.GetComponent<SWS.splineMove> ()) {
				eatingTransform.GetComponent<AutoBiteLogic> ().fishToKill.GetComponent<SWS.splineMove> ().Pause(50);
			}
			eatingTransform.GetComponent<AutoBiteLogic> ().ChangeParent (eatingTransform.GetComponent<AutoBiteLogic>().fishToKill);
			BloodEffect ();
			eatingTransform.GetComponent<AutoBiteLogic> ().fishToKill = null;
		}
	}
	//particle effect for blood after bite
	public void BloodEffect()
	{
		Instantiate (bloodSplatter, eatingTransform.transform.position, eatingTransform.transform.rotation);
		StartCoroutine (MoreBlood ());
	}
	//particle effect for blood after bite
	public IEnumerator MoreBlood()
	{
		yield return new WaitForSeconds (1f);
		// The second burst uses a fixed rotation rather than following the mouth's orientation.
		Instantiate (bloodSplatter, eatingTransform.transform.position, Quaternion.Euler (0, 0, 90));
	}
}
