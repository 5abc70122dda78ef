/*
 * Times a run in whole seconds, shares the time, a finished flag and the best time with other
 * scripts through PlayerPrefs, and returns to the main menu once the target comes within one unit.
 */
using UnityEngine;
using System.Collections;

public class key : MonoBehaviour {
public float bitti;
public float ss;
public float skor;
public float yuksekskor;
	public GameObject bittimenu;
	public GameObject soljoy;
	public GameObject sagjoy;
public AudioClip screaminground;
	public Transform target;
	
bool bittim = false;
	
void Start()
{
	// Needs the analytics object that was assigned when the main menu started.
	StatikAnalytics.googleAnalytics.LogScreen("Oyun");
	Time.timeScale = 1;
	PlayerPrefs.SetFloat ("bitti" , 0);
    skor = 0;
	PlayerPrefs.SetFloat ("skor" , 0);
	
	
}	
	
void Update()
{
 yuksekskor = PlayerPrefs.GetFloat ("yuksekskor");
ss = ss + Time.deltaTime;	
// ss gathers frame time, and each time it passes one second skor gains one.
if (ss > 1)
 {
 skor = skor+1;
 PlayerPrefs.SetFloat ("skor" , skor);
 ss = 0;
 }
	
bitti =PlayerPrefs.GetFloat ("bitti");
	// Set to 1 by OnTriggerEnter; a stored best of 0 means none yet, and shorter times replace it.
	if (bitti == 1)
	{
		if (yuksekskor == 0)
		{
			yuksekskor = skor;
			PlayerPrefs.SetFloat ("yuksekskor" , yuksekskor);
		}
			if (skor < yuksekskor)
			{
				yuksekskor = skor;
					PlayerPrefs.SetFloat ("yuksekskor" , yuksekskor);
			}
	Time.timeScale = 0;
	bittimenu.active = true;
	
	}
	
		if (bitti == 0)
	{
		
	Time.timeScale = 1;
	bittimenu.active = false;
	}
	
	//bitis
		
float dist = Vector3.Distance(this.transform.position, target.position) ;

		// bittim makes the ending coroutine start only once.
		if (dist <1 && bittim == false){
			if (target.gameObject.activeInHierarchy) {
					bittim = true;
					StartCoroutine(bitirz());
	
	}
}

}	

IEnumerator bitirz ()
	{
	GetComponent<AudioSource>().PlayOneShot (screaminground);

		yield return new WaitForSeconds (0.5f);

			Application.LoadLevel ("Main Menu");
	}
void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "anahtar")
		{
PlayerPrefs.SetFloat ("bitti" , 1);
		}
			}

}
