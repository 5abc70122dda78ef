/*
 * Sets the zombihiziazal flag for four seconds per use, with one use allowed, then clears it and
 * destroys kendi once no uses remain.
 */
using UnityEngine;

public class skill : MonoBehaviour {
	
	public float zombiacik;
	public float sure;
	public float limit;
	public GUITexture buton;
	public GameObject kendi;
	
	// Use this for initialization
	void Start () {
	
	
	limit = 1;
	}
	
	// Update is called once per frame
	void Update () {

	zombiacik = PlayerPrefs.GetFloat ("zombiacik");	
	

	if (sure >= 0)
	{
		sure = sure - Time.deltaTime;
		if (sure <= 0)
		{
			sure = 0;
			if (limit <= 0)
			{
					Destroy (kendi);
			}
			PlayerPrefs.SetFloat ("zombihiziazal", 0);
		}
	}

// A touch use needs zombiacik at 1, no running timer and a use left; for example, limit 1 becomes
// 0 and sure becomes 4.
if (zombiacik == 1 && sure <= 0 && limit > 0) {
        foreach (Touch touch in Input.touches) {
                if  (buton.HitTest ( touch.position ) ) {
			         PlayerPrefs.SetFloat ("zombihiziazal", 1);
								 limit = limit -1;
								 sure = 4 ;
			        }
			}
}
	
}

void OnMouseDown () {
	if (sure <= 0) {
	PlayerPrefs.SetFloat ("zombihiziazal", 1);
			limit = limit -1;
		 sure = 4 ;
	}
	}

}
