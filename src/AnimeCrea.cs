using UnityEngine;

public class AnimeCrea : MonoBehaviour {

	private Animator anim;

	// Use this for initialization
	void Awake () {
		anim = GetComponent<Animator>();
		anim.SetBool("CreaFeedBack", false);
	}
	
	// Update is called once per frame
	void Update () {
		// Active on the last credits entry (6) or when the main menu selection is 4; the credits
		// check wins.
		if (Credit.ChoixCredit == 6)
		{
			anim.SetBool("CreaFeedBack", true);
		}
		else if (MenuElement.ChoixButon == 4)
		{
			anim.SetBool("CreaFeedBack", true);
		}
		else
		{
			anim.SetBool("CreaFeedBack", false);
		}
	}
}
