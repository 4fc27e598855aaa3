/*
 * Drives a mech enemy with a shield. After a 0.5 s opening behind its shield, Update picks a new
 * action whenever TMP_Executa runs out. With no target locked it calls Busca, a random idle, walk
 * or turn; with one locked it calls Ataque, which makes it advance, stand and fire, or hide behind
 * the shield. Between choices, Temporada_Caca keeps the lock alive and aims, and Execucao carries
 * out the chosen movement and spends TMP_Executa. With no energy left it plays its death and is
 * destroyed after 1.75 s.
 */
using UnityEngine;

public class IMech01 : MonoBehaviour {

	public Personagem   _Per;
	public InimigoVisao _Visao;
	public AnimSprites _Escudo;

	int Decisao;
	bool Executando;
	float TMP_Executa;

	/// <summary>
	/// Seconds left on the target lock; reset to 4 whenever AlertaHit is set or the vision trigger
	/// holds a target.
	/// </summary>
	float AlvoTravado;
	float TorreG;
	bool Disparar;

	float TmpCorrAnim;

	int DecisaoAnterior;
	float TmpDestroy;


	// Use this for initialization
	void Start () {

		_Per = GetComponent<Personagem> ();
		TmpDestroy = 1.75f;

		Executando = false;
		TMP_Executa = 0.0F;
		Decisao = 0;

		Disparar = false;
		TorreG = 0.0F;
		AlvoTravado = 0.0F;

		TmpCorrAnim = 0.50F;
		// Starting at 0 makes the first Ataque a forced attack.
		DecisaoAnterior = 0;
	}

	void Atv_Escudo(bool on)
	{
		_Per.Esquiva = on;
		_Escudo.GetComponent<Collider2D>().enabled = on;
	}

	void Temporada_Caca()
	{

		if(_Per.AlertaHit == true || _Visao.VisaoAlvo != false)
		{
			if(AlvoTravado <= 0.0F)
			{
				// A fresh lock cuts the current action short, so the next frame chooses an attack.
				TMP_Executa = 0.0F;
			}


			_Per.AlertaHit = false;
			AlvoTravado = 4.0F;
		}
		else if(AlvoTravado   >0.0F)
		{
			AlvoTravado -= Main._TimeGame[1];
		}



		if(AlvoTravado > 0.0F)
		{

			_Per.Direcao_Inimigo();

			if(Disparar == true){

				bool Esquerda =false;
				if(transform.localScale.x > 0.0F){ Esquerda = true; }

				_Per._Arma.Disparar( Esquerda, gameObject.GetInstanceID(), true, 3);
			}
			
			Torre_Mira();
		}
		}

	void Torre_Mira()
	{

		// Negates the angle to the player, adds 35 and divides by 100, then moves TorreG a
		// fifteenth of the way there per call; an angle of 15 gives a target of 0.2, and a TorreG
		// of 0.5 becomes 0.48.
		float TmpG = Tools.Ret_AnguloV2( Main._Player.transform.position, transform.position) * -1.0F;

		TmpG = (TmpG + 35.0F) / 100.0F;

		TorreG = ((TmpG-TorreG)/15.0F) + TorreG;

	}


	void Execucao()
	{

		switch(Decisao)
		{
		case 0:
			break;
		case 1:
			_Per.ReceberComando(_Per.ladoAnt / 80.0F, "Correr");
			break;

		case 2:
			_Per.ReceberComando(_Per.ladoAnt / 30.0F, "Correr");
			break;

		case 3:
			break;

		}
		_Per.EvitaMargens();

		TMP_Executa -= Main._TimeGame[1];
	}

	void Busca()
	{
		Atv_Escudo (false);
		_Escudo.GetComponent<AnimSprites> ().TrocaSprite (0);

		TorreG = 0.5F;

		// An outcome outside the listed cases leaves TMP_Executa at or below 0, so a new choice is
		// drawn next frame.
		switch( Main._Rand.Retorna() )
		{
		case 1: case 2:
			Decisao = 0;
			TMP_Executa = 1.0f;
			_Per._Anima.Troca_Animacao("IM_Parado", 1.0F, 0, true);
			break;

		case -3: case -2:
			Decisao = 1;
			TMP_Executa = 3.50F;
			_Per._Anima.Troca_Animacao("IM_Andando", 0.55F, 0, true);
			break;


		case -1: case 0: case 3:
			Decisao = 0;
			TMP_Executa = 1.25f;
			_Per._Anima.Troca_Animacao("IM_Parado", 1.0F, 0, true);
			_Per.Muda_Direcao();
			break;
		}

	}
	

	//Ataque
	void Ataque()
	{

		// After a defensive choice (DecisaoAnterior -1, 0 or 2) the mech always attacks, so it never
		// hides twice in a row.
		int TmpRand = 1;
		if(DecisaoAnterior != 0 && DecisaoAnterior != -1 && DecisaoAnterior != 2){
			TmpRand = Main._Rand.Retorna();
		}

		switch(TmpRand)
		{  	
			
		case -3: case -2: case 1: case 3:

			Atv_Escudo(false);
			_Escudo.GetComponent<AnimSprites>().TrocaSprite(0);
			Disparar = true;


			float Dist = Tools.Distancia((Main._Player.transform.position - transform.position));

			// Farther than 1 unit, it advances at the faster Decisao 2 pace for 2.5 s; closer, it
			// stands and fires for 1.25 s.
			if(Dist > 1.0f)
			{
				TMP_Executa = 2.50f;
				_Per._Anima.Troca_Animacao("IM_Andando", 1.0F, 0, true);
				Decisao = 2;
			}
			else
			{
				TMP_Executa = 1.25f;


				_Per._Anima.Troca_Animacao("IM_Parado", 1.0F, 0, true);
				Decisao = 0;
			
			}

		
			break;

		case -1: case 0: case 2:

			_Per._Anima.Troca_Animacao("IM_Parado", 1.0F, 0, true);
				
				Atv_Escudo(true);
				_Escudo.GetComponent<AnimSprites>().TrocaSprite(1);
				Disparar = false;
				Decisao = 0;
			
			TMP_Executa = 2.0F;

			_Per._Anima.Troca_Animacao("IM_Hide", 1.0F, 0, false);
			break;
			
		}

		DecisaoAnterior = TmpRand;

	}

	// Update is called once per frame - Atualiza Cada Frame.
	void Update () {
	
		if (Main.Pronto && !Main.Pause) {

			if (_Per.Ativo == true) {
				if(_Per.Energia>0){

					// For the first 0.5 s the mech holds still behind its shield.
					if(TmpCorrAnim <= 0.0F)
					{
						if(TMP_Executa <= 0.0F) 
						{ 
							if(AlvoTravado <= 0.0F) { Busca(); }
							else { Ataque(); } 
						}
						else 
						{ 
							Temporada_Caca();
							Execucao();
						}
					}
						else
					{
						TmpCorrAnim -= Main._TimeGame[1];

						_Per._Anima.Troca_Animacao("IM_Parado", 1.0F, 0, true);
						
						Atv_Escudo(true);
						_Escudo.GetComponent<AnimSprites>().TrocaSprite(1);
						
						_Per._Anima.Troca_Animacao("IM_Hide", 1.0F, 0, false);
					}
							

				}  else 
				{

					_Per.Neutralizacao();
					
					_Per._Anima.Troca_Animacao("IM_GolpeA", 1.0F, 0, false);
					
					TmpDestroy -= Main._TimeGame[1];
					
					if(TmpDestroy <=0.0F){ 
						
						Destroy( gameObject);
						
					}
					
				}

				_Per._Anima.Giro_torre = TorreG;
			}
		}
	}
}
