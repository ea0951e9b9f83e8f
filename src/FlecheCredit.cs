/*
 * Each frame sets this object's y to a fixed height for ChoixCredit 1 to 5, keeping x, with
 * heights falling as the index rises. For 6 no branch matches, so it stays at its last height.
 */
using UnityEngine;

public class FlecheCredit : MonoBehaviour {

	public float MoveSpeed;

	// Use this for initialization
	void Awake () 
	{

	}
	
	// Update is called once per frame
	void Update () {
		if (Credit.ChoixCredit == 1 )
		{
			transform.position = new Vector2(transform.position.x, 2.454f);
		}
		else if (Credit.ChoixCredit == 2 )
		{
			transform.position = new Vector2(transform.position.x, 2.052f);
		}
		else if (Credit.ChoixCredit == 3 )
		{
			transform.position = new Vector2(transform.position.x, 0.494f);
		}
		else if (Credit.ChoixCredit == 4)
		{
			transform.position = new Vector2(transform.position.x, 0.109f);
		}
		else if (Credit.ChoixCredit == 5)
		{
			transform.position = new Vector2(transform.position.x, -0.27f);
		}
	
	}
}
