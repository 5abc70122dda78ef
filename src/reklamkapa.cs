using UnityEngine;

public class reklamkapa : MonoBehaviour {

	public GUITexture buton;
	public GameObject kendi;
	public GameObject reklam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	foreach (Touch touch in Input.touches) {
			if  (touch.phase == TouchPhase.Began)
			{
			if (buton.HitTest ( touch.position ) ) {
			    // Hides both the promotion panel and this close button on the first tap.
			    reklam.active = false;
				kendi.active = false;
			  }
		}
	} 
	}
}
