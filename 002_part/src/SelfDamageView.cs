/*
 * Shows a full-screen damage texture that flashes fully opaque when Damage is called and then
 * fades.
 */
using System;
using UnityEngine;

[Serializable]
public class SelfDamageView : MonoBehaviour
{
	public Texture2D TextureDamage;
	private float hitalpha;
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void Damage ()
	{
		hitalpha = (float)1;
	}

	public virtual void OnGUI ()
	{
		// Each OnGUI call closes 1% of the gap to zero, and OnGUI can run more than once per
		// frame.
		hitalpha += (0 - hitalpha) / 100;
		GUI.color = new UnityEngine.Color (1, 1, 1, hitalpha);
		if ((bool)TextureDamage) {
			GUI.DrawTexture (new Rect (0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), (Texture)TextureDamage);
		}
	}
}
