using UnityEngine;

[System.Serializable]
public class FS_rotateThis : MonoBehaviour {
	public float rotationSpeedX; 
	public float rotationSpeedY;
	public float rotationSpeedZ;
	public bool local;//if it's false then the object you attach it to needs no parent.
	
	private Vector3 rotationVector;

	/// <summary>
	/// Unity applies serialized Inspector values after construction, so these act only as defaults.
	/// </summary>
	public FS_rotateThis(){
		rotationSpeedX = 90; 
		local = true;//if it's false then the object you attach it to needs no parent.
		rotationVector = new Vector3(rotationSpeedX,rotationSpeedY,rotationSpeedZ);
	}
	
	public void Update () {
		bool a = true;
		// Speeds are degrees per second; the default X of 90 gives a quarter turn per second.
		// Local rotates about the object's own axes, otherwise world axes.
		if(a==local)transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
		if(!local)transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime, Space.World);
	}
}
