/*
 * Controls an enemy soldier robot as a small state machine. Decisao is a countdown, and while it
 * is above zero Automaticos repeats the action chosen in Auto each frame. When Decisao runs out,
 * Update chooses again. With the target visible, the robot shoots in bursts at 1.4 or closer and
 * chases when farther. With no target, it randomly turns and stands or walks on. Being hit sets
 * the player as the target through VisualAtv. Nothing happens while the stun from RetornaTMPChoque
 * is active, and at zero energy the robot only plays its neutral animation.
 */
using UnityEngine;

public class SoldInimigo : MonoBehaviour
{
  public bool Mostrar;

  public bool AlvoVisivel;

  public GameObject _DeathEfect;

  public InimigoVisao _Visao;

  public Personagem _Per;

  public bool ArmaBranca;

  public float TmpAtaque;

  public GameObject _Alto;

  public int QtdSaraivada;
  private int ContaRajada;

  private bool LiberaEfeitoNeutro;

  private int Auto;

  private float XVeloc;
  private float YVeloc;

  private bool Procurando;
  private float TmpAlgo;

  private float Decisao;

  /// <summary>
  /// Zero or negative values set in the inspector fall back to a burst of 3 shots and an attack
  /// interval of 0.75.
  /// </summary>
  void Start()
  {
    if(QtdSaraivada <= 0)
    {
      QtdSaraivada = 3;
    }

    if(TmpAtaque <= 0)
    {
      TmpAtaque = 0.75f;
    }

    _Per = GetComponent<Personagem>();

    ContaRajada = 0;
    
    _Per.TmpChoque = 0.25f;
    _Per.TmpNulo = 2f;
    
    XVeloc = 0;
    YVeloc = 0;
    
    Decisao = 0;
    
    Auto = 0;
  }

  /// <summary>
  /// If the robot is hit with no target in view, the player becomes the target, the robot faces the
  /// player's side (the x offset divided by its absolute value gives +1 or -1), and it reacts for
  /// 0.25. A target newly seen by the vision resets Decisao, so Update decides again at once.
  /// </summary>
  private void VisualAtv()
  {
    if(_Per.AlertaHit && _Visao.VisaoAlvo == null)
    {
      AlvoVisivel = true;
      
      _Per.AlertaHit = false;
      
      _Visao.VisaoAlvo = Main._Player;
      
      Vector3 Estado = _Visao.VisaoAlvo.transform.position - transform.position;
      
      float modulo = Mathf.Sqrt(Estado.x * Estado.x);
      
      _Per.ladoAnt = (int)(Estado.x / modulo);

      Decisao = 0.25f;
    }
    else if(_Visao.VisaoAlvo != null && !AlvoVisivel)
    {
      AlvoVisivel = true;
      
      Decisao = 0;
    }
  }

  /// <summary>
  /// Auto chooses the action: -1 idle, 0 run (input /15), 1 walk (input /50), 2 shoot, and 4 stand
  /// and turn to face ladoAnt. Any other value, such as -4, runs none of them. VisualAtv is called
  /// after every state.
  /// </summary>
  private void Automaticos()
  {
    switch(Auto)
    {
      case -1:
        _Per._Anima.Troca_Animacao("Robo01Parado", 1, 0, false);
      break;

      case 0:

        _Per.ReceberComando(_Per.ladoAnt / 15f,"Correr");
        
        _Per.EvitaMargens();

        _Per._Anima.Troca_Animacao("Robo01Corre", 0.4f, 0, false);
        
        XVeloc = _Per.ladoAnt;

      break;

      case 1:
        
        _Alto.SetActive(true);

        _Per.ReceberComando(_Per.ladoAnt / 50f,"Correr");
        
        _Per.EvitaMargens();

        _Per._Anima.Troca_Animacao("Robo01Andando", 0.3f, 0, false);
        
        XVeloc = _Per.ladoAnt;

      break;

      case 2:
        
        // Update sets Decisao to TmpAtaque and Automaticos runs before the decrement, so this
        // fires on the first frame only, giving one shot per decision. Retorna values -3, 0 and 2
        // give a low shot, and the others a high one.
        if(Decisao >= TmpAtaque)
        {
          //Mira atira
          int sorteio = Main._Rand.Retorna();

          switch(sorteio)
          {
            case -3:
            case 0:
            case 2:
              _Per._Arma.Baixo = true;

              _Per._Anima.Troca_Animacao("Robo01FogoBaixo", 5, 0, false);

              _Alto.SetActive(false); 
            break;
            
            case -2:
            case -1:
            case 1:
            case 3:
              _Per._Arma.Baixo = false;

              _Per._Anima.Troca_Animacao("Robo01Fogo", 5, 0, false);

              _Alto.SetActive(true);
            break;
          }

          ContaRajada ++;

          if (_Per._Arma.Disparar(false, gameObject.GetInstanceID(), true, 2))
          {
            _Per._GenSom.PlayAudio(2);
          }
        }

      break;

      case 4:
        
        if(_Per.ladoAnt != transform.localScale.x)
        {
          _Per.ReceberComando(_Per.ladoAnt / 30f,"Correr");
        }

        _Per._Anima.Troca_Animacao("Robo01Parado", 1, 0, false);
        
        XVeloc = 0;

      break; 

    }

    VisualAtv();
  }

  /// <summary>
  /// Uses the distance to the player. At 1 or less, and without ArmaBranca, the robot turns away
  /// (the sign is negated) and runs for 0.5. Farther away, it faces the player, stands for 1.25 and
  /// resets the burst count.
  /// </summary>
  private void Buscando_Alvo()
  {
    Vector3 Estado = Main._Player.transform.position - transform.position;

    float Distancia = Tools.Tamanho(Estado);

    if(Distancia <= 1)
    {
      if(ArmaBranca)
      {
      }
      else
      {
        if(Mostrar)
        {
          print("Virar");
        }

        float modulo = Mathf.Sqrt(Estado.x * Estado.x);

        _Per.ladoAnt = (int)(Estado.x / modulo) * -1;

        _Per.ReceberComando(_Per.ladoAnt / 30f,"Correr");

        Decisao = 0.5f;

        Auto = 0;
      }


    }
    else
    {
      float modulo = Mathf.Sqrt(Estado.x * Estado.x);

      _Per.ladoAnt = (int)(Estado.x / modulo);

      _Per.ReceberComando(_Per.ladoAnt / 30f,"Correr");

      Auto = 4;

      Decisao = 1.25f;

      ContaRajada = 0;
    }
  }

  void Update()
  {
    if(Main.Pronto && !Main.Pause && _Per.Ativo)
    {
      TmpAlgo -= Main._TimeGame[1];

      if(TmpAlgo <= 0)
      {
        TmpAlgo = 1.125f;
      }

      if(_Per.Energia > 0)
      {
        if(_Per.RetornaTMPChoque() <= 0)
        {
          if(Decisao > 0)
          {
            Automaticos();

            Decisao -= Main._TimeGame[1];
          }
          else if(AlvoVisivel)
          {
            if(_Visao.VisaoAlvo != null)
            {
              float Dist = Tools.Tamanho(transform.position - _Visao.VisaoAlvo.transform.position);
              
              if(Dist <= 1.4f)
              {
                Decisao = TmpAtaque;
                Auto = 2;
              }
              else
              {
                _Per.ReceberComando(_Per.ladoAnt / 30f,"Correr");
                Decisao = 0.75f;
                Auto = 0;
              }
            }
            else
            {
              AlvoVisivel = false;
            }

            // When the burst reaches QtdSaraivada, the robot pauses for 0.75 with Auto -4, which
            // matches no action in Automaticos, and the count starts again.
            if(ContaRajada >= QtdSaraivada)
            {
              Decisao = 0.75f;
              Auto = -4;
              ContaRajada = 0;
            }
          }
          else
          {
            _Per._Arma.Baixo = false;

            if(!Procurando)
            {
              AlvoVisivel = false;

              int sorteio = Main._Rand.Retorna();

              // Patrol choice: Retorna values -3, -1, 0 and 2 make the robot turn around and stand
              // for 1, while -2, 1 and 3 make it walk on in its current direction for 2.
              switch(sorteio)
              {
                case -3:
                case -1:
                case 0:
                case 2:
                  _Per.ladoAnt *= -1;
                  Decisao = 1;
                  Auto = 4;
                  break;

                case -2:
                case 1:
                case 3:
                  _Per.ReceberComando(_Per.ladoAnt / 30f,"Correr");
                  Decisao = 2f;
                  Auto = 1;
                break;
              }
            }
          }
        }
        else
        {
          _Per._Anima.Troca_Animacao("Robo01Neutro", 0.8f, 0, false);
        }
      }
      else
      {
        _Per.Neutralizacao();

        _Per._Anima.Troca_Animacao("Robo01Neutro", 1.7f, 0, false);
      }
    }
  }
}
