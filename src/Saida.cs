/*
 * Controls a level exit. On the first ready frame, Chave_Acesso checks the save data to decide
 * whether the exit is locked and shows or hides Proibido. The exit is used by pressing upward
 * inside the trigger or by the delayed Automatico call, both of which go through Executa. An open
 * exit ends the level and starts a screen fade, while a locked exit shows the reason on the HUD.
 * Enter and exit animations play only when the exit is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Saida : MonoBehaviour 
{
	public Animation _Animado;
	public string[] _AnmAcao;

	public bool _PularEstatisticas;
	public bool _IniciarPartida;
	public string[] _NextLevel;
	public int _NxMap;
	bool Acionado;
	public GameObject Proibido;
	///chave de acesso --> 
	///0 - aberto, 1 - area 1, 2 - , 3 - , 4 - , 5 - , 6 - last
	public int Area_Bloqueada;
	/// <summary>
	/// Set once, on the first ready frame, and not checked again afterwards.
	/// </summary>
	bool Bloqueado;

	bool Iniciado;
	string Frase;
	public bool Mostrar;

	bool Auto;
	float TmpAuto;

	void Start ()
	{
		Iniciado = false;
		Frase = " ";
	}

	public void Automatico()
	{
		Auto = true;
		// Executa runs after 4 units of _TimeGame[1].
		TmpAuto = 4f;
	}

	void Update ()
	{
		if(Main.Pronto){
			if (!Iniciado)
			{
				// This check runs in Update rather than Start, so the area data is read only once
				// Main.Pronto is true.
				Bloqueado = Chave_Acesso ();//no start verifica as chaves
				if (Proibido != null) {
					Proibido.SetActive (Bloqueado);
				}
				Iniciado = true;
			} else {
				if (Auto) {
					TmpAuto -= Main._TimeGame [1];
					if (TmpAuto <= 0) {
						Executa ();
						Auto = false;
					}
				}
			}
		}
	}

	public void Executa()
	{
		// When locked, the reason in Frase is shown instead; Frase stays one space for areas that
		// never set it.
		// Once the exit is taken, later calls (ExecutaAlgo calls every frame) do nothing.
		if (Acionado) return;
		if (!Bloqueado) {
			Main.SemMenu = true; //desabilita o menu de pause
			// _NextLevel needs at least two entries.
			Main.LevelComplete (_PularEstatisticas, _NextLevel [0], _NextLevel [1], _NxMap, _IniciarPartida);
			GameObject troca = new GameObject ();
			// The coroutine runs on this Saida, not on the new object, so it stops if this object
			// is destroyed.
			StartCoroutine (troca.AddComponent<FadeOut> ().Tela_Rola ());
			Acionado = true;
		} else {
			Main._HUD.PublicaMensagem (Frase);
		}
	}

	public bool Chave_Acesso()
	{
		// Areas 1 to 5 lock once their own flag equals 1. Area 6 stays locked until all five flags
		// equal 1. Area 0 and any other value leave the exit open. For example, area 6 with Area3
		// = 0 returns true with the message to finish the other areas.
		switch (Area_Bloqueada) {
		case 0:
			return false;
		case 1:
			if (Main._ListGat._Dados.Area1 == 1) {
				Frase = "this area was completed";
				return true;
			}
			break;
		case 2:
			if (Main._ListGat._Dados.Area2 == 1) {
				Frase = "this area was completed";
				return true;
			}
			break;
		case 3:
			if (Main._ListGat._Dados.Area3 == 1) {
				Frase = "this area was completed";
				return true;
			}
			break;
		case 4:
			if (Main._ListGat._Dados.Area4 == 1) {
				Frase = "this area was completed";
				return true;
			}
			break;
		case 5:
			if (Main._ListGat._Dados.Area5 == 1) {
				Frase = "this area was completed";
				return true;
			}
			break;
		case 6:
			if (Mostrar) {
				// With Mostrar set, the area flags are logged each time the lock is checked.
				print ("aqui tem: " + Frase);
				print ("a1 " + Main._ListGat._Dados.Area1);
				print ("a2 " + Main._ListGat._Dados.Area2);
				print ("a3 " + Main._ListGat._Dados.Area3);
				print ("a4 " + Main._ListGat._Dados.Area4);
				print ("a5 " + Main._ListGat._Dados.Area5);
			}

			if (Main._ListGat._Dados.Area1 != 1 || Main._ListGat._Dados.Area2 != 1 ||
			   Main._ListGat._Dados.Area3 != 1 ||Main._ListGat._Dados.Area4 != 1 || 
				Main._ListGat._Dados.Area5 != 1) {
				Frase = "you must finish the other areas";
				return true;
			}
			break;
		}

		//tudo certo acesso aprovado
		return false;
	}

	private void OnTriggerEnter2D(Collider2D hit)
	{
		Play_er pl;
		pl = hit.GetComponentInParent<Play_er>();
		if(pl != null)
		{
			if (!Bloqueado) {
				if (_Animado != null) {
					_Animado.CrossFade (_AnmAcao [0]);
				}
			} 
		}
	}

	private void OnTriggerStay2D(Collider2D hit)
	{
		Play_er pl;
		pl = hit.GetComponentInParent<Play_er>();
		if(pl != null && !Acionado){
			// Upward speed over 0.125 counts as a press. While the exit is locked, Acionado stays
			// false, so Frase is republished on every physics step that holds.
			if (pl.VelY () > 0.125f) {
				Executa ();
			}
		}
	}

	private void OnTriggerExit2D(Collider2D hit)
	{
		Play_er pl;
		pl = hit.GetComponentInParent<Play_er>();
		if(pl != null)
		{
			if (!Bloqueado) {
				if (_Animado != null) {
					_Animado.CrossFade (_AnmAcao [1]);
				}
			}
		}
	}
}
