using UnityEngine;

/// <summary>
/// Funções de apoio do jogo: números aleatórios em tabela, vetores, ângulos, distância da câmera,
/// tempo em texto, rotas, giros e os blocos do mapa.
/// </summary>
public class Tools {

	/// <summary>
	/// Tabela de qtd números inteiros de min a max (inclusive), lida em sequência por Retorna.
	/// </summary>
	public class NatRandom {
		private int[] Tabela;
		private int Indice;

		public NatRandom(int min, int max, int qtd) {
			Tabela = new int[qtd];
			for(int i = 0; i < qtd; i++) {
				Tabela[i] = Random.Range(min, max + 1);
			}
			Indice = 0;
		}

		public int Retorna() {
			int val = Tabela[Indice];
			Indice++;
			if(Indice >= Tabela.Length) Indice = 0;
			return val;
		}
	}

	/// <summary>
	/// Segue uma rota em linha reta de um ponto a outro, com a velocidade dada.
	/// </summary>
	public class Seguidor {
		public bool Seguir_Rota;
		private Vector3 Atual;
		private Vector3 Destino;
		private float Vel = 1;

		public void SetarRota(Vector3 de, Vector3 para) {
			Atual = de;
			Destino = para;
			Seguir_Rota = true;
		}

		public void SetarRota(Vector3 de, Vector3 para, float vel) {
			Vel = vel;
			SetarRota(de, para);
		}

		public Vector2 CorrerDistancia(float tmp) {
			return CorrerDistancia(tmp, Vel);
		}

		/// <summary>
		/// Avança vel*tmp na rota e devolve o novo x,y; ao chegar termina a rota.
		/// </summary>
		public Vector2 CorrerDistancia(float tmp, float vel) {
			Vector3 falta = Destino - Atual;
			falta.z = 0;
			float passo = vel * tmp;
			if(Tamanho(falta) <= passo) {
				Atual = new Vector3(Destino.x, Destino.y, Atual.z);
				Seguir_Rota = false;
			} else {
				Atual += Normal(falta) * passo;
			}
			return new Vector2(Atual.x, Atual.y);
		}
	}

	/// <summary>
	/// Giro em graus a uma velocidade em graus por segundo; Girando devolve o passo do quadro.
	/// </summary>
	public class Girar {
		public bool Seguir_Giro;
		private float Normal_;
		private float Falta;
		private float Vel;

		public Girar(float normal) {
			Normal_ = normal;
		}

		public void Seta_Giro(float ang, float vel) {
			Falta = ang;
			Vel = vel;
			Seguir_Giro = true;
		}

		/// <summary>
		/// Volta do ângulo atual ao normal pelo caminho mais curto.
		/// </summary>
		public void RetornarNormal(float atual, float vel) {
			float ang = (Normal_ - atual) % 360;
			if(ang > 180) ang -= 360;
			else if(ang < -180) ang += 360;
			Seta_Giro(ang, vel);
		}

		public float Girando(float tmp) {
			float passo = Vel * tmp;
			if(Natural(Falta) <= passo) {
				passo = Falta;
				Seguir_Giro = false;
			} else if(Falta < 0) {
				passo = -passo;
			}
			Falta -= passo;
			return passo;
		}
	}

	/// <summary>
	/// Um bloco da grade do mapa, desenhado só enquanto ativo.
	/// </summary>
	public class BlocoImg {
		private Rect Pos;
		private bool Ativo;

		public BlocoImg(Rect pos) {
			Pos = pos;
		}

		public void AtvBloco(bool atv) {
			Ativo = atv;
		}

		public void ShowBloco(int depth, Texture tex) {
			if(Ativo) {
				GUI.depth = depth;
				GUI.DrawTexture(Pos, tex);
			}
		}
	}

	public static float Natural(float val) {
		if(val < 0) return -val;
		return val;
	}

	public static float Tamanho(Vector3 vt) {
		return vt.magnitude;
	}

	public static float Distancia(Vector3 vt) {
		return Tamanho(vt);
	}

	public static Vector3 Normal(Vector3 vt) {
		float tam = Tamanho(vt);
		if(tam == 0) return vt;
		return vt / tam;
	}

	/// <summary>
	/// Gira vt no eixo z por ang, em graus se graus for true, senão em radianos.
	/// </summary>
	public static Vector3 Euler_Rotation(Vector3 vt, float ang, bool graus) {
		if(graus) ang *= Mathf.Deg2Rad;
		float c = Mathf.Cos(ang);
		float s = Mathf.Sin(ang);
		return new Vector3(vt.x * c - vt.y * s, vt.x * s + vt.y * c, vt.z);
	}

	public static Vector3 Euler_Rot2d(Vector3 vt, float graus) {
		return Euler_Rotation(vt, graus, true);
	}

	/// <summary>
	/// Elevação em graus de b visto de a, de -90 a 90, com 0 no nível de a, para qualquer lado.
	/// </summary>
	public static float Ret_AnguloV2(Vector3 a, Vector3 b) {
		return Mathf.Atan2(b.y - a.y, Natural(b.x - a.x)) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// Ângulo em graus da linha entre a e b, de -180 a 180, com 0 quando a está à direita de b.
	/// </summary>
	public static float Ret_AnguloV3(Vector3 a, Vector3 b) {
		return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// Distância em x e y do objeto à câmera (Main.PosCamera).
	/// </summary>
	public static float PositionCamera(Transform obj) {
		return Tamanho((Vector2)obj.position - Main.PosCamera);
	}

	/// <summary>
	/// Se o objeto está a até 4 unidades da câmera, o alcance em que os personagens se ativam.
	/// </summary>
	public static bool PositionCamera(Transform obj, bool mostra) {
		return PositionCamera(obj) <= 4;
	}

	/// <summary>
	/// Segundos em minutos e segundos, como "2:05".
	/// </summary>
	public static string TempoConvert(float seg) {
		int total = (int)seg;
		int s = total % 60;
		return (total / 60) + ":" + (s < 10 ? "0" : "") + s;
	}
}
