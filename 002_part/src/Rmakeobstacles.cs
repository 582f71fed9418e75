/*
 * Spawns obstacle holders ahead of this object, at most one per frame, while the shared RStatus
 * flags allow it. A mode flag picks the prefab array, and the shared RStatus.obstacleno counter
 * both spaces each spawn and caps the total. Each spawn also raises the shared run or swim speed.
 */
using System;
using UnityEngine;

[Serializable]
public class Rmakeobstacles : MonoBehaviour
{
	public int gap;
	public int groundgap;
	public int divegap;
	public int watergap;
	public int item;
	public int obstacletotal;
	public Transform[] holders = new Transform[5];
	public Transform[] groundholders = new Transform[5];
	public Transform[] diveholders = new Transform[5];
	public Transform[] waterholders = new Transform[5];
	public Transform myholder;
	public int totalhno;
	public virtual void Start ()
	{
		gap = 15;
		groundgap = 16;
		divegap = 15;
		watergap = 10;
		// Resetting the shared counter here lets spawning restart from the first slot.
		RStatus.obstacleno = 0;
		obstacletotal = 4;
		totalhno = 4;
	}

	public virtual void Update ()
	{
		if (RStatus.ob) {
			// Flags are tested in order, so if several mode flags are set only the first one
			// spawns.
			if (RStatus.obstacleno < obstacletotal && RStatus.playing && RStatus.makeob) {
				// Random.Range on ints excludes its upper bound, so with totalhno 4 only indexes 0
				// to 3 are drawn.
				item = getrandom (0, totalhno);
				// With gap 15 and obstacleno 2, the holder lands 15*3 = 45 units ahead in z.
				myholder = (Transform)(Transform)Transform.Instantiate (holders [item], new Vector3 (0, transform.position.y, transform.position.z + (float)(gap * (RStatus.obstacleno + 1))), (Quaternion)Quaternion.Euler (0, 0, 0));
				myholder.gameObject.active = true;
				RStatus.obstacleno++;
				// Adds 0.08 only while speed is below 15, so 14.96 can still become 15.04.
				if (!(RStatus.speed >= 15)) {
					updategroundspeed ();
				}
			} else if (RStatus.obstacleno < obstacletotal && RStatus.playing && RStatus.groundmakeob) {
				item = getrandom (0, totalhno);
				myholder = (Transform)(Transform)Transform.Instantiate (groundholders [item], new Vector3 (0, transform.position.y, transform.position.z + (float)(groundgap * (RStatus.obstacleno + 1))), (Quaternion)Quaternion.Euler (0, 0, 0));
				myholder.gameObject.active = true;
				RStatus.obstacleno++;
				if (!(RStatus.speed >= 15)) {
					updategroundspeed ();
				}
			} else if (RStatus.obstacleno < 3 && RStatus.playing && RStatus.divemakeob) {
				item = getrandom (0, 3);
				// Dive holders stack downward 60 units apart (divegap*4), at fixed z 502 and
				// rotated 90 degrees about x.
				myholder = (Transform)(Transform)Transform.Instantiate (diveholders [item], new Vector3 (0, transform.position.y - divegap * 4 * (RStatus.obstacleno + 1), 502), (Quaternion)Quaternion.Euler (90, 0, 0));
				myholder.gameObject.active = true;
				RStatus.obstacleno++;
			} else if (RStatus.obstacleno < obstacletotal && RStatus.playing && RStatus.watermakeob) {
				item = getrandom (0, 4);
				// Adds one extra gap, so with watergap 10 the first water holder lands 20 units
				// ahead.
				myholder = (Transform)(Transform)Transform.Instantiate (waterholders [item], new Vector3 (0, -547.9f, transform.position.z + watergap * (RStatus.obstacleno + 1) + watergap), (Quaternion)Quaternion.Euler (0, 0, 0));
				myholder.gameObject.active = true;
				RStatus.obstacleno++;
				updateswimspeed ();
			}
		}
	}

	public virtual int getrandom (int a, int b)
	{
		return (int)(int)UnityEngine.Random.Range ((int)a, (int)b);
	}

	public virtual void updategroundspeed ()
	{
		RStatus.speed = (float)((float)(RStatus.speed + 0.08f));
	}

	public virtual void updateswimspeed ()
	{
		if (RStatus.swimspeed < 15) {
			RStatus.swimspeed = (float)((float)(RStatus.swimspeed + 0.4f));
		}
	}
}
