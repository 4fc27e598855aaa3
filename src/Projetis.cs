using UnityEngine;

/// <summary>
/// Tiro criado por Arma: voa na direção em que foi girado e espelhado, fere o personagem do outro
/// lado e some ao tocar um colisor sólido ou sair do alcance da câmera.
/// </summary>
public class Projetis : MonoBehaviour {

	public bool AssInimigo; //Tiro de inimigo, fere só o jogador.
	public int Identidade; //GetInstanceID de quem disparou.
	public Vector3 PosAnt; //Posição do cano no disparo.
	public bool Seeker; //Tiro de inimigo que persegue o jogador.
	public float Velocidade; //Unidades por segundo.
	public int Dano;
	public GameObject _Impacto; //Faíscas criadas onde o tiro acerta.

	private Vector3 Direcao;

	void Start () {
		// Dano zero ou negativo vale 1, como em Danificantes.
		if(Dano <= 0) Dano = 1;
	}

	void Update () {
		if(Main.Pronto && !Main.Pause) {
			Direcao = transform.rotation * new Vector3(Mathf.Sign(transform.localScale.x), 0, 0);
			if(Seeker && AssInimigo) {
				Direcao = Tools.Normal(Main._Player.transform.position - transform.position);
				Direcao.z = 0;
			}
			transform.position += Direcao * Velocidade * Main._TimeGame[1];

			if(!Tools.PositionCamera(transform, false)) {
				Destroy(gameObject);
			}
		}
	}

	void OnTriggerEnter2D (Collider2D hit) {
		if(hit.isTrigger || hit.tag == "Ignorar") return;

		Personagem pers = hit.GetComponent<Personagem>();
		if(pers != null) {
			// Passa por quem atirou, pelos do mesmo lado e por quem se esquiva.
			if(pers.gameObject.GetInstanceID() == Identidade) return;
			if(AssInimigo != (pers.GetComponent<Play_er>() != null)) return;
			if(pers.Esquiva) return;
			pers.AbsorveHit(Dano, Direcao.x * Velocidade);
		} else if(!AssInimigo && hit.tag == "Destrutivel") {
			Caixaitem cx = hit.GetComponent<Caixaitem>();
			if(cx != null) cx.DegradaCaixa();
			BarrilExplode ex = hit.GetComponent<BarrilExplode>();
			if(ex != null) ex.Combustao();
		}
		if(_Impacto != null) {
			// As faíscas voltam do que foi atingido, contra o voo do tiro.
			Impacto imp = ((GameObject)Instantiate(_Impacto, transform.position, Quaternion.identity)).GetComponent<Impacto>();
			imp.Ponto = transform.position;
			imp.Direcao = -Direcao;
		}
		Destroy(gameObject);
	}
}
