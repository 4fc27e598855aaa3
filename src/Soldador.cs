/*
 * Controls a melee enemy. It stands still until it is hit or its vision finds a target, and from
 * then on it keeps hunting the player. The hunt cycle waits facing the player, plans a route to
 * the player's position at that moment, and walks the route with Tools.Seguidor. When the route
 * ends it waits again. When _Detect reports the player, it strikes for 2 damage and pauses. At
 * zero energy it is destroyed after 0.25.
 */
using UnityEngine;

public class Soldador : MonoBehaviour {
  public SpriteRenderer[] _Sprite;

  public EnemyDetc _Detect;

  public InimigoVisao _Visao;

  private Personagem _Per;

  private Tools.Seguidor _Segui;

  private float TmpDelay;
  private float TmpDestroy;

  private bool Buscar_Inimigo;

  private float TmpExecuta;

  void Start()
  {
    _Per = GetComponent<Personagem>();

    _Segui = new Tools.Seguidor();

    TmpDelay = 1;

    TmpDestroy = 0.25f;

    TmpExecuta = 0;

    Buscar_Inimigo = false;
  }

  /// <summary>
  /// TmpExecuta blocks everything for 1.0 after a strike. The next wait is 0.75, shorter than the
  /// usual 1. The route is fixed when the wait ends, so a player who moves is followed only after
  /// the walk finishes.
  /// </summary>
  private void Buscar_Alvo()
  {
    if(TmpExecuta <= 0)
    {
      if(TmpDelay > 0)
      {
        _Per._Anima.Troca_Animacao("Soldador_Parado", 1, 0, true);//Anima parado
        
        TmpDelay -= Main._TimeGame[1];
        
        _Per.Direcao_Inimigo_Imediata();//Olhar na Direção do player
        
        if(TmpDelay <= 0)
        {
          _Segui.SetarRota(transform.position, Main._Player.transform.position, 0.25f);
          _Per.Direcao_Inimigo_Imediata();
        }
      }
      else
      {
        _Per._Anima.Troca_Animacao("Soldador_Andando", 1, 0, true);//Anima Anda
        
        Vector2 Rs = _Segui.CorrerDistancia(Main._TimeGame[1]);
        
        transform.position = new Vector3(Rs.x, Rs.y, transform.position.z);
        
        if(!_Segui.Seguir_Rota)
        {
          TmpDelay = 1;
        }
      }
      
      if(_Detect.Devolve_Infor())
      {
        _Per._Anima.Troca_Animacao("Soldador_Ataca", 1, 0, true);//Anima Ataque Fora
        
        _Per._GenSom.PlayAudio(2);
        
        TmpExecuta = 1.0f;
        TmpDelay = 0.75f;
        
        Main._Player._Per.AbsorveHit(2, 0);
      }
    }
    else
    {
      TmpExecuta -= Main._TimeGame[1];
    }
  }

  private void Sempre_Alerta()
  {
    _Per._Anima.Troca_Animacao("Soldador_Stop", 1, 0, true);//Anima stop
    
    // Once triggered, Buscar_Inimigo is never reset in this class, so the enemy stays in hunting
    // mode.
    if(_Per.AlertaHit || _Visao.VisaoAlvo)
    {
      Buscar_Inimigo = true;
      
      _Per._Anima.Troca_Animacao("Soldador_Parado", 1, 0, true);
    }
  }

  void Update()
  {
    if(Main.Pronto && !Main.Pause && _Per.Ativo)
    {
      if(_Per.Energia > 0)
      {
        if(Buscar_Inimigo)
        {
          Buscar_Alvo();
        }
        else
        {
          Sempre_Alerta();
        }
      }
      else
      {
        _Per.Neutralizacao();
        
        TmpDestroy -= Main._TimeGame[1];
        
        if(TmpDestroy <= 0)
        {
          Destroy(gameObject);
        }
      }
    }
  }
}
