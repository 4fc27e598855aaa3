/*
 * Flies a drop ship through a repeating loop. Start shifts it 2 units left of where it was placed
 * and flies it back. Progresso_Circuito then cycles Circuito 0→1→2→3→0, each step waiting on
 * TmpCrt before it gives Tools.Seguidor a new route and the turbine and hull Girar objects new
 * spins. Each step's action runs only while StopMove is 0, that is once the current route has
 * ended: step 1 fires the main gun, step 2 the secondary gun, and step 3 drops up to two soldiers
 * through the opened door. With energy gone, Update sinks the ship, calls Automatico on the Saida
 * of the object tagged Exit, and destroys it.
 */
using UnityEngine;

public class DropShip01 : MonoBehaviour {

	public Transform[]	_Turbinas;
	public GameObject[]	_Gears;

	public Transform _Arma;
	public Transform _Porta;
	public Transform _Drop;

	public bool Passante;

	public GameObject _RoboSld;

	public GameObject _DeathRobot;

	Tools.Seguidor _Segui;
	Tools.Girar GTurbinas, GNave;

	Personagem _Per;

	int 	Circuito;
	float 	TmpCrt;
	float	_vel;

	Vector3 Origem;
	/// <summary>
	/// Arrival handshake: 1 while a route is flown, switched to 2 on the call where the route ends,
	/// then cleared to 0 later in that same call; firing and dropping wait for 0.
	/// </summary>
	int StopMove;

	float TmpDrop;
	/// <summary>
	/// Two soldier slots; a slot reads as free again once its object is destroyed, since Unity
	/// compares destroyed objects equal to null.
	/// </summary>
	GameObject[] RoboX;
	float TmpDestroy;
	float TmpExplo;

	/// <summary>
	/// The raw angle gets a 13 degree offset, or 180 plus 6.5 when the player is right of the gun;
	/// with the player on the left it is clamped to 10..99, otherwise held at 99.
	/// </summary>
	void Torre_Mira()
	{
		
		float rotz = Tools.Ret_AnguloV3 (_Per._Arma.transform.position, Main._Player.transform.position);

		float gir=13.0F;

				if(_Per._Arma.transform.position.x <Main._Player.transform.position.x){ 
					  rotz+=180.0F;
					  gir=6.5F;
				}

		Vector3 Rot = _Per._Arma.transform.eulerAngles;
		Rot.z = rotz +gir;


				if(_Per._Arma.transform.position.x >Main._Player.transform.position.x){
					if(Rot.z > 99.0F){ Rot.z = 99.0F; }
					else if(Rot.z < 10.0F)  { Rot.z = 10.0F; }
				}
				else {
						  Rot.z = 99.0F;

				}

		_Per._Arma.transform.eulerAngles = Rot;

	}

	void Progresso_Circuito()
	{



		//Mover Objeto.
		if(_Segui.Seguir_Rota == true)
		{
			Vector2 	PosXY = _Segui.CorrerDistancia (Main._TimeGame[1], _vel);
			transform.position = new Vector3 (PosXY.x, PosXY.y, transform.position.z);
		}
		else if(StopMove == 1)
		{
			// Runs once per route, on the first call after Seguir_Rota goes false.
			StopMove = 2;
			GTurbinas.RetornarNormal (_Turbinas [0].localEulerAngles.z, 70F);
			GNave.RetornarNormal (transform.localEulerAngles.z, 10F);
		}

		//Mover Rotação Turbinas.
		if(GTurbinas.Seguir_Giro == true)
		{
			Vector3 Rot = _Turbinas[0].localEulerAngles;
			Rot.z += GTurbinas.Girando(Main._TimeGame[1]);

			_Turbinas[0].localEulerAngles = Rot;
			_Turbinas[1].localEulerAngles = Rot;
		}

		//Mover Rotação Nave.
		if(GNave.Seguir_Giro == true)
		{
			Vector3 Rot = transform.eulerAngles;
			Rot.z += GNave.Girando(Main._TimeGame[1]);

			transform.eulerAngles = Rot;
		}

		if(StopMove == 2)
		{
			StopMove = 0;
		}
		
		//Circuito
		switch(Circuito)
		{
		case -1: // Inicio da Cena.
			
			if(TmpCrt <= 0)
			{
				GTurbinas.Seta_Giro (-20F, 50F);
				GNave.Seta_Giro (-5F, 50F);
				_vel = 2.0F;
				TmpCrt = 3.0F;

				Vector3 Nova = Origem;

				_Segui.SetarRota( transform.position, Nova);

				Circuito = 0;
				StopMove = 1;
				
			}			
			break;
			
		case 0:
			
			if(TmpCrt <= 0)
			{

				GTurbinas.Seta_Giro (-20F, 50F);
				GNave.Seta_Giro (-5F, 5F);
				_vel = 1.5F;
				TmpCrt = 6.0F;
				
				// Step 0 offsets from the current position rather than Origem, a small hover of
				// 0.30 right and 0.10 up.
				Vector3 Nova = transform.position;
				
				Nova.x += 0.30F;
				Nova.y += 0.10F;

				
				_Segui.SetarRota( transform.position, Nova);
				
				Circuito ++;
				StopMove = 1;
				
			}			
			break;

		case 1:
				if(StopMove ==0 && _Per._Arma.Disparar(false, gameObject.GetInstanceID(),true, 4)){
					_Per._GenSom.PlayAudio(2, 0.0F);
				}

			if(TmpCrt <= 0)
			{

				GTurbinas.Seta_Giro (-20F, 50F);
				GNave.Seta_Giro (5F, 5F);
				_vel = 1.25F;
				TmpCrt = 4.0F;
				
				Vector3 Nova = Origem;
				
				Nova.x += 1.05F;
				Nova.y -=0.8F;
				
				_Segui.SetarRota( transform.position, Nova);
				
				Circuito ++;
				StopMove = 1;
				
			}			
			break;

		case 2:

			
			if(StopMove ==0 && _Per._ArmaSec.Disparar (false, gameObject.GetInstanceID (), true, 2)){
				_Per._GenSom.PlayAudio (2, 0.0F);
			}

			if(TmpCrt <= 0)
			{
				
				GTurbinas.Seta_Giro (-20F, 50F);
				GNave.Seta_Giro (5F, 5F);
				_vel = 1.5F;
				TmpCrt = 7.0F;
				
				Vector3 Nova = Origem;
				
				Nova.x -= 1.70F;
				Nova.y +=0.35F;
				
				_Segui.SetarRota(  transform.position, Nova);
				
				Circuito ++;
				StopMove = 1;

				_Porta.GetComponent<Animation>().CrossFade("DP01Porta_Abre");
				
			}			
			break;

		case 3: // Dropar Soldado

			if(StopMove ==0)
			{
				// The drop timer runs only once the ship has stopped at the drop point and resets
				// only when a soldier spawns, so with both slots full it keeps growing and the
				// next freed slot fills at once.
				TmpDrop+= Main._TimeGame[1];

				if(TmpDrop >= 2.0F)
				{
					bool soltou = false;

					for(int j=0; j< 2; j++){

						// soltou stops the loop after the first free slot, so each tick fills one slot
						// only.
						if(RoboX[j] == null && soltou==false)
						{
							
							GameObject RoboObj = (GameObject)Instantiate( _RoboSld, _Drop.position, Quaternion.identity);
							// Slot 0 spawns 0.135 right of _Drop and slot 1 0.135 left, so the two
							// soldiers never overlap.
							float DX= 0.135F;
							if(j==1){
								DX *= -1.0F;
							}

							RoboObj.transform.Translate(DX, 0.0F, 0.0F);
							
							RoboX[j] = RoboObj;
							
							Personagem _Per_prov = RoboObj.GetComponent<Personagem>();
							
							_Per_prov.AlertaHit = true;
							_Per_prov.TmpChoque = 0.25F;

							
							InimigoVisao InimigoVis = RoboObj.GetComponentInChildren<InimigoVisao>();
							
							InimigoVis.VisaoAlvo = Main._Player;
							
							if(RoboObj.GetComponent<ObjetoGAT>())
							{
								Destroy(RoboObj.GetComponent<ObjetoGAT>());
							}
							
							TmpDrop=0.0F;
							soltou = true;
						}
					}
				}
			}

			if(TmpCrt <= 0)
			{
				
				GTurbinas.Seta_Giro (-20F, 50F);
				GNave.Seta_Giro (-5F, 50F);
				_vel = 2.0F;
				TmpCrt = 3.0F;
				
				Vector3 Nova = Origem;
				
				_Segui.SetarRota( transform.position, Nova);
				
				Circuito = 0;
				StopMove = 1;
				_Porta.GetComponent<Animation>().CrossFade("DP01Porta_Fecha");
				
			}			
			break;
		}

		// Counts down on every call, also while flying, so each wait includes the travel; step 2's
		// 7 s covers the flight to the drop point plus the dropping.
		TmpCrt -= Main._TimeGame[1];


	}
	
	void Start () {
		TmpExplo = 0.1F;
		TmpDrop = 0.0F;
		StopMove = 0;
				Origem = transform.position;

		_vel = 1.25F;
		Circuito = -1;
		TmpCrt = 2.50F;

		_Per = GetComponent<Personagem> ();
		_Segui = new Tools.Seguidor ();

		GTurbinas = new Tools.Girar (90.0F);
		GNave = new Tools.Girar (transform.eulerAngles.z);

		RoboX = new GameObject[2];

		TmpDestroy = 3.5F;

		_Per.SomaDistancia(4.0F);

		if(Passante == false)
		{
			_Turbinas[0].localEulerAngles = new Vector3(0.0F, 0.0F, 90.0F);
			_Turbinas[1].localEulerAngles = new Vector3(0.0F, 0.0F, 90.0F);
		}

		// Starts 2 units left along its local x and flies back to Origem at speed 2.
		transform.Translate(-2.0F, 0.0F, 0.0F);

		GTurbinas.Seta_Giro (-90F, 25F);
		GNave.Seta_Giro (5F, 50F);
		
		_vel = 2.0F;
		TmpCrt = 1.0F;
		
		Vector3 Nova = Origem;
		
		_Segui.SetarRota( transform.position, Nova);
		
		Circuito = -1;
		StopMove = 1;

	}
	

	void Update () {
		
		if (Main.Pronto && !Main.Pause) {

			// A passing ship keeps only what Start set up.
			if(Passante == true){
				return;
			}
		
			if(_Per.Ativo == true)
			{
				if(_Per.Energia >0){
		
					Torre_Mira ();
		
					Progresso_Circuito ();

					for(int j=0; j<2; j++){
						if(RoboX[j] != null){
							// A dead soldier is swapped for the death prefab; destroying it frees
							// its slot for step 3.
							if(RoboX[j].GetComponent<Personagem>().Energia <=0)
							{
								GameObject RoboObj = (GameObject)Instantiate( _DeathRobot, RoboX[j].transform.position, Quaternion.identity);
								RoboObj.transform.Rotate(90.0F,180.0F,0.0F);
								Destroy( RoboX[j]);

							}
						}
					}

				
				} else {
					TmpExplo +=Main._TimeGame[1];

					transform.Translate(0.0f, -Main._TimeGame[1] /10.0f,0.0f);
					if(TmpExplo >=0.1f){
						_Per.Neutralizacao2();
						TmpExplo = 0.0f;
					}

					TmpDestroy -= Main._TimeGame[1];
					if(TmpDestroy <=0.0F){ 
						
						GameObject.FindGameObjectWithTag("Exit").GetComponent<Saida>().Automatico();
						
						Destroy( gameObject);
						
					}
					
				}

			}

		}
	}
}
