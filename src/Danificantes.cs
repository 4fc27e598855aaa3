/*
 * Deals damage and spawns splash effects when other colliders touch this trigger. With CausaDanos
 * set, any Personagem found on or above the touching collider takes Magnetude damage on entry and
 * again on every physics step while the overlap lasts. Colliders tagged "Ignorar" are skipped.
 */
using UnityEngine;

public class Danificantes : MonoBehaviour 
{
	public GameObject Splash;
	public bool FluidFall;
	public bool CausaDanos;

	public int Magnetude;
	void Start () 
	{
		if (Magnetude <= 0)
		{
			// An unset or negative Magnetude becomes 1, so AbsorveHit never receives zero or less
			// from here.
			Magnetude = 1;
		}
	}

	void Update () 
	{
	}

	private void OnTriggerEnter2D(Collider2D hit)
	{
		if (CausaDanos) {
			Personagem pers;
			pers = hit.GetComponentInParent<Personagem> ();
			if (pers != null && hit.tag != "Ignorar") {
				// The second argument is the negated world x of the touching collider's object.
				pers.AbsorveHit(Magnetude, -hit.gameObject.transform.position.x);
			}
		} 

		if (!FluidFall) {
			if (Splash != null && hit.tag != "Ignorar") {
				GameObject newSplah = (GameObject)Instantiate (Splash, 
					                      transform.position, Quaternion.identity);
				// The offset is applied in the splash's local space, which matches world axes
				// because it spawns with identity rotation.
				newSplah.transform.Translate (-0.185f, 0.3625f, -2f);
			}
		} else {
			// A falling fluid passes through anything tagged "Fluido" and ends itself at its first
			// other contact, leaving one splash behind.
			if (Splash != null && hit.tag != "Fluido" && hit.tag != "Ignorar") {
				GameObject newSplah = (GameObject)Instantiate (Splash, 
					                      transform.position, Quaternion.identity);
				newSplah.transform.Translate (-0.185f, 0.3625f, -2f);
				Destroy (gameObject);
			}
		}
	}

	private void OnTriggerStay2D(Collider2D hit)
	{
		if (CausaDanos) {
			Personagem pers;
			pers = hit.GetComponentInParent<Personagem> ();
			if (pers != null && hit.tag != "Ignorar") {
				pers.AbsorveHit(Magnetude, -hit.gameObject.transform.position.x);
			}
		}
	}
}
