using UnityEngine;

/// <summary>
/// Faísca de Impacto: voa em Direcao a Velocidade enquanto o jogo corre; um Destruir no prefab dá
/// o tempo de vida.
/// </summary>
public class VoaFaisca : MonoBehaviour {

	public Vector3 Direcao;
	public float Velocidade;

	void Update () {
		if(Main.Pronto) {
			transform.position += Direcao * Velocidade * Main._TimeGame[1];
		}
	}
}
