using UnityEngine;

/// <summary>
/// Plays the movie texture on this renderer's material from the start, and toggles it when the key
/// is pressed.
/// </summary>
public class testvideo : MonoBehaviour {
	// Use this for initialization
	void Start(){
		((MovieTexture)this.GetComponent<Renderer>().material.mainTexture).Play ();
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("a")) {
			
			Renderer Cubedelatexture = this.GetComponent<Renderer>();
			// The cast fails unless the material's main texture is a MovieTexture.
			MovieTexture movie = (MovieTexture)Cubedelatexture.material.mainTexture;
			
			// Each press flips between playing and paused.
			if(movie.isPlaying){
				movie.Pause();
			}else{
				movie.Play();
			}
		}
	}
}
