/*
 * Explodes the barrel on demand: spawns _Choque, shakes the camera, plays sound 0 and destroys the
 * barrel.
 */
using UnityEngine;

public class BarrilExplode : MonoBehaviour {

	public GameObject _Choque;
	private SoundVol _GenSom;
	
	
	
	/// <summary>
	/// Combustao depends on this lookup having run first.
	/// </summary>
	private void Start () {
		_GenSom = GetComponent<SoundVol>();
	}
	
	public void Combustao() {
		GameObject _Exp = (GameObject)Instantiate(_Choque, transform.position, Quaternion.identity);
		_Exp.transform.Translate(0,0,-3);
		_Exp.transform.Rotate(270,0,0);
		Main._Camera.Tremer();
		_GenSom.PlayAudio(0,.6f);
		Destroy(gameObject);
	}
	
	private void Update () {
		if(Main.Pronto) {
			
		}
	}
}
