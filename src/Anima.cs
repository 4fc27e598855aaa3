using UnityEngine;

/// <summary>
/// Drives layered legacy animations: AnNome[0] is the main clip and AnNome[1] the lower section,
/// scrubbed by Giro_torre.
/// </summary>
public class Anima : MonoBehaviour {
	
	public string[] AnNome; //Array de nomes de animações, elas possuem prioridade e são executadas na duração de 3 layers.
	public float Giro_torre; //Variável que comanda a seção inferior ou torre, com valor referente a ciclos de giro.
	public AnimationState Torre; //Referência para animação da torre.
	public bool AdditiveOn; //Se ligar mistura as animações da torre.
	public bool GiroTorre; //Liga ou não o giro de uma determinada seção inferior ou torre.
	public bool Mostra; //Mostra nomes no outputlog.
	public int Side; //Lado atual que o objeto está voltado, para acertar posição ao trocar.
	private float TmpNullRoot; //Tempo para parar de ressetar a layer 1.
	private string NomAnt;

    //Troca uma determinada animação.
    public void Troca_Animacao(string Nome, float Vel, int Mode, bool active) {
		// Does nothing if the clip is already set, so calling it every frame does not restart it.
		if(AnNome[Mode]!=Nome) {
			if(Mostra) print(AnNome[Mode]+" = "+Nome);
			if(AnNome[1]!=string.Empty && Torre!=null) {
				GetComponent<Animation>()[AnNome[1]].enabled = active;
				Torre.enabled = active;
			}
			GetComponent<Animation>()[AnNome[Mode]].weight = 0;
			AnNome[Mode]= Nome;
			GetComponent<Animation>()[AnNome[Mode]].weight = 1;
			GetComponent<Animation>()[AnNome[Mode]].speed = Vel;
			GetComponent<Animation>()[AnNome[Mode]].normalizedTime = 0;
			GetComponent<Animation>()[AnNome[Mode]].layer = 1;
			GetComponent<Animation>().CrossFade(AnNome[Mode]);
		}
	}
	
	/// <summary>
	/// Plays a clip temporarily in slot Mode's lower section; after tim runs out, Update restores
	/// the previous name via Reseta_Torra.
	/// </summary>
	public void Troca_Animacao2(string Nome, float Vel, int Mode, float tim) {
		if(Mostra) print(AnNome[Mode]+" = "+Nome);
		NomAnt = AnNome[Mode];
		TmpNullRoot = tim;
		Reseta_Torra(Nome);
		GetComponent<Animation>()[AnNome[Mode]].speed = Vel;
		GetComponent<Animation>()[AnNome[Mode]].normalizedTime = 0;
		GetComponent<Animation>().CrossFade(AnNome[Mode]);
	}
	
	//Ajusta a velocidade da animação da layer 0.
	public void AjustVelocidade(float vel) {
		GetComponent<Animation>()[AnNome[0]].speed = vel;
	}
	
	//Paraliza qualquer animação.
	public void ParaAnimaca() {
		GetComponent<Animation>().Stop();
	}
	
	//Reseta animação do layer 1, que é a parte de baixo.
	public void Reseta_Torra(string nome) {
		if(GiroTorre) {
			GetComponent<Animation>()[AnNome[1]].enabled = false;
			AnNome[1] = nome;
			Torre = GetComponent<Animation>()[AnNome[1]];
			// Layer 10 puts the lower section above the layer 1 clips, and it stays disabled
			// because Update sets its time by hand.
			Torre.layer = 10;
			if(AdditiveOn) Torre.blendMode = AnimationBlendMode.Additive;
			Torre.wrapMode = WrapMode.Loop;
			Torre.weight = 1;
			Torre.normalizedTime = 0;
			Torre.enabled = false;
			Torre.weight = 1;
			Giro_torre = .5f;
			GetComponent<Animation>().CrossFade(nome);
		}
	}
	
	private void Start () {
		TmpNullRoot = 0;
		Reseta_Torra(AnNome[1]);
		Troca_Animacao(AnNome[2],1,0,false);
	}
	
	private void Update () {
		// Giro_torre is clamped to 0..1 and used as normalized time, so the lower section follows
		// the value rather than playing on its own.
		if(GiroTorre && TmpNullRoot<=0) {
			if(Giro_torre > 1) Giro_torre = 1;
			if(Giro_torre < 0) Giro_torre = 0;
			Torre.normalizedSpeed = .1f;
			Torre.normalizedTime = Giro_torre;
		}
		if(TmpNullRoot>0) {
			TmpNullRoot -= Main._TimeGame[1];
			if(TmpNullRoot<=0) Reseta_Torra(NomAnt);
		}
	}
}
