/*
 * Sends any collider tagged Player back to the Spawn point and fires the Fade trigger on the
 * FadeRed animator.
 */
using System.Collections;
using UnityEngine;

public class SpikesDeath : MonoBehaviour {

	public Animator FadeRed;
	public Transform Spawn;

	private void OnTriggerEnter(Collider Col)
	{
		if (Col.gameObject.tag == "Player")
		{
			StartCoroutine(PlayOneShot("Fade"));
			Col.transform.position = Spawn.transform.position;
		}
	}
	public IEnumerator PlayOneShot(string paramName) {

		FadeRed.SetTrigger(paramName);
		yield return null;
	}
}
