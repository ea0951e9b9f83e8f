using UnityEngine;

/// <summary>
/// Lights up when MenuElement.ChoixButon equals this button's numbouton; every button polls the
/// shared static each frame.
/// </summary>
public class AnimMenu : MonoBehaviour {

	public int numbouton;
	private Animator anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		anim.SetBool("bPlay", false);
	}
	
	// Update is called once per frame
	void Update () {
		if (numbouton == MenuElement.ChoixButon)
		{
			anim.SetBool("bPlay", true);
		}
		else
		{
			anim.SetBool("bPlay", false);
		}
	
	}
}
