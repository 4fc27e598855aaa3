/*
 * Saves a checkpoint named after this object when the player presses upward inside its trigger,
 * then waits 1.75 s before allowing another save.
 */
using UnityEngine;

public class SaveGame : MonoBehaviour 
{
	public float Press;
	void Start () 
	{
		
	}

	void Update () 
	{
		if (Main.Pronto && Press > 0) {
			Press -= Main._TimeGame [1];
		}
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		if (Press <= 0) {
			Play_er pl;
			// Only a Play_er on the touching collider's own object counts.
			pl = other.GetComponent<Play_er> ();
			if (pl != null) {
				if (pl.VelY () > 0.125f) {
					Main.SavarChkPoint (name);
					Press = 1.75f;
				}
			}
		}
	}
}
