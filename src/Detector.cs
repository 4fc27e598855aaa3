using UnityEngine;

/// <summary>
/// Pés do personagem: ChaoFirme fica true enquanto o gatilho toca algum colisor sólido que não é
/// "Ignorar" nem do próprio personagem.
/// </summary>
public class Detector : MonoBehaviour {

	public bool ChaoFirme;
	private int Contatos;

	private bool EhChao(Collider2D hit) {
		return !hit.isTrigger && hit.tag != "Ignorar"
			&& hit.GetComponentInParent<Personagem>() != GetComponentInParent<Personagem>();
	}

	void OnTriggerEnter2D (Collider2D hit) {
		if(EhChao(hit)) {
			Contatos++;
			ChaoFirme = true;
		}
	}

	void OnTriggerExit2D (Collider2D hit) {
		if(EhChao(hit)) {
			Contatos--;
			ChaoFirme = Contatos > 0;
		}
	}
}
