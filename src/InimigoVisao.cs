/*
 * Serves one of two roles, chosen by DtcMargem. As a margin detector it counts in Fora the
 * colliders inside the trigger that are neither tagged "Ignorar" nor part of a Play_er. Otherwise
 * it holds in VisaoAlvo the Play_er whose "Personagem" collider is inside. Every handler is
 * ignored until Main.Pronto and while paused.
 */
using UnityEngine;

public class InimigoVisao : MonoBehaviour {

	public Play_er VisaoAlvo;
	public bool DtcMargem;
	public int Fora;

	public bool Mostra;

	bool FirstContat;

	void Start ()
	{
		FirstContat = false;
	}

	void Update () {
	
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (Main.Pronto && !Main.Pause) {

			if(DtcMargem) {

				if(other.gameObject.tag != "Ignorar" && ! other.GetComponentInParent<Play_er>()){
					Fora --;
					// Clamped so that an exit with no counted enter cannot push the count below
					// zero.
					if(Fora < 0){ Fora = 0; }

					}

			} else {
			
				if(other.gameObject.tag == "Personagem")
				{
			
					VisaoAlvo = other.GetComponentInParent<Play_er>();
					if(VisaoAlvo != null){
						VisaoAlvo = null;
					}
					
			
				}
			
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other) 
	{
		if (Main.Pronto && !Main.Pause) {

			if (DtcMargem) {

				if(other.gameObject.tag != "Ignorar" && ! other.GetComponentInParent<Play_er>()){

									if(Mostra){
										print(other.name);
									}


					FirstContat = true;
					Fora ++;
				}

			} else {
				if (other.gameObject.tag == "Personagem") {
					VisaoAlvo = other.GetComponentInParent<Play_er> ();
				}
			}
		}
	}

	void OnTriggerStay2D (Collider2D other) 
	{
		// Stay acts only until FirstContat is set, catching a first overlap that no enter has
		// counted.
		if (Main.Pronto && !Main.Pause && FirstContat==false) {
		
		if (DtcMargem) {
				
				if(other.gameObject.tag != "Ignorar" && ! other.GetComponentInParent<Play_er>()){
			
								if(Mostra){
									print(other.name);
								}

								FirstContat = true;
					Fora ++;

				}
				
			} else {
				if (other.gameObject.tag == "Personagem") {

							FirstContat = true;
							VisaoAlvo = other.GetComponentInParent<Play_er> ();
				}
			}
		}
	}
}
