using UnityEngine;

public class websitemiz : MonoBehaviour {
	
	public GUITexture buton;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		    foreach (Touch touch in Input.touches) {
			// Acting only on TouchPhase.Began keeps a held finger from reopening the page every
			// frame.
			if  (touch.phase == TouchPhase.Began)
			{
			if (buton.HitTest ( touch.position ) ) {
			    Application.OpenURL("http://www.examplestudio.example/");
			  }
		}
		
	}
	
}
}
