using UnityEngine;

public class playerrott : MonoBehaviour {

/// <summary>
/// Mirrors the stored izinvar value: 1 inside the tested range, else 0.
/// </summary>
public float izinvar;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (transform.eulerAngles.x < 360 && transform.eulerAngles.x > 328 || transform.eulerAngles.x >= 0 && transform.eulerAngles.x < 30)
	{
		 PlayerPrefs.SetFloat ("izinvar" , 1);
		 izinvar = 1;
	}
	else
	{
		 PlayerPrefs.SetFloat ("izinvar" , 0);
		 izinvar = 0;
	}
	
	}
}
