/*
 * Runs a proximity mine: its sprite speeds up from 80 to 450 when the player is within 1 unit.
 * Within 0.6 it calls AbsorveHit(10, 0) on itself, neutralizes, and is destroyed after 0.25 s; the
 * same delay applies once its energy reaches 0.
 */
using UnityEngine;

public class Mina : MonoBehaviour 
{
	AnimSprites _Sprite;
	Personagem _Per;

	float TmpDestroy;

	void Start () 
	{

		_Per = GetComponent<Personagem>();
		_Sprite = GetComponent<AnimSprites>();
		TmpDestroy = 0.25f;
	}
	

	void Update ()
	{
	
		if(Main.Pronto && !Main.Pause)
		{
		
			if(_Per.Ativo ==true)
			{
				if(_Per.Energia>0)
				{
				
					int TmpVel = 80;
					float distancia = Tools.Distancia((Main._Player.transform.position - transform.position));
					if(distancia < 1.0F)
					{
						TmpVel = 450;
						
						
						if(distancia <= 0.6f)
						{ 
							_Per.AbsorveHit(10, 0.0f);
							_Per.Neutralizacao();
							
							// This countdown advances only while the player stays within 0.6.
							TmpDestroy -= Main._TimeGame[1];
							
							if(TmpDestroy <=0.0F){ 
								
								Destroy( gameObject);
								
							}
							
						}
						
					}
					
					_Sprite.Velocidade = TmpVel;
					
				} else 
				{	
					
					
					_Per.Neutralizacao();

					TmpDestroy -= Main._TimeGame[1];
					
					if(TmpDestroy <=0.0F){ 
						
						Destroy( gameObject);
						
					}
					
				}

			}

		}
	
	}
}
