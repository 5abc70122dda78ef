using UnityEngine;

public class tryagain : MonoBehaviour {
	
	public GUIText buton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

 foreach (Touch touch in Input.touches)
    { 
	 
	 	 		if (buton.HitTest ( touch.position ) )
 		 
 		 {
	 // Reloads the current scene; key.Start then clears the finished flag again.
	 Application.LoadLevel (Application.loadedLevel);
	Time.timeScale = 1;
 		 
 		 
 		 }
}
		
}
}
