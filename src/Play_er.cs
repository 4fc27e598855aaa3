/*
 * Drives the player character each frame: it reads input, moves and aims through the attached
 * Personagem, runs the jetpack, gun and melee push, and plays the death and restart sequence.
 * Update is the entry point and runs only while Main.Pronto is set and the game is not paused.
 * While energy is above zero it calls Animacao, then Comandos unless controls are suspended;
 * otherwise it steps the game-over states. AddItem and BuscaItem keep ammo, fuel, rockets and
 * keys, and OnGUI draws the dodge meter from TmpHide. Time values come from Main._TimeGame[1].
 */
using UnityEngine;

public class Play_er : MonoBehaviour
{
  public Texture HideBar;

  public Personagem _Per;

  private float XVeloc;
  private float YVeloc;

  /// <summary>
  /// AtYMouse and YMouse hold the previous and current mouse height, so that in free-mouse mode the
  /// turret turns by how far the mouse moved between calls.
  /// </summary>
  private float AtYMouse;
  private float YMouse;

  private bool FreezeControl;

  public float Fuel;

  public int Rockets;

  public int Ammo;

  public int Score;

  /// <summary>
  /// Keys packs the three keys into one sum: red adds 1, green 3 and blue 5. Each subset has its
  /// own total, so 4 means red and green, 6 red and blue, 8 green and blue, and 9 all three.
  /// </summary>
  public int Keys;

  private int Carregador;

  /// <summary>
  /// TmpAnima1 counts down after a punch or a reload; while it is above zero no new attack starts
  /// and Animacao leaves the current animation in place.
  /// </summary>
  private float TmpAnima1;
  private float TmpReStart;
  private int ReStartStep;
  private bool FreeMouse;

  private Vector2 MTargetR;

  /// <summary>
  /// TmpHide builds up while the dodge is held. When it reaches 5, NullHide blocks dodging until
  /// TmpHide has drained back to zero.
  /// </summary>
  private float TmpHide;
  private bool NullHide;

  public SpriteRenderer _Propulsor;
  private float PropAcelera;
  private float Prop_EmpMax;

  private float ItemGotBlink;

  private PushStrike _Push;

  private float TmpStep;
  private bool TocaChao;

  private float ZeroBulet;

  /*Funcaos dos itens colectavies*/
  public bool BuscaItem(int itm)
  {
    bool ret = false;

    if(itm == 1)
    {
      if(Keys == 1 || Keys == 4 || Keys == 6 || Keys == 9)
      {
        ret = true;
      }
    }
    else if(itm == 3)
    {
      if(Keys == 3 || Keys == 4 || Keys == 8 || Keys == 9)
      {
        ret = true;
      }
    }
    else if(itm == 5)
    {
      if(Keys == 5 || Keys == 6 || Keys == 8 || Keys == 9)
      {
        ret = true;
      }
    }

    return ret;
  }

  /// <summary>
  /// Applies a pickup and returns true only when it was used. A stat that is already full refuses
  /// the item, which returns false, and gains are capped: ammo at 340 plus 40 gives 380, which is
  /// cut to 360. Type 4 and unknown types return false.
  /// </summary>
  public bool AddItem(int type)
  {
    bool ret = false;

    switch(type)
    {
      case 0:

        if(_Per.Energia < 15)
        {
          _Per.Energia += 3;

          if(_Per.Energia > 15)
          {
            _Per.Energia = 15;
          }

          Main._HUD.EnergyBlink();

     Main._HUD.PublicaMensagemItem("you got 30% energy!");

          ret = true;
        }
      break;

      case 1:

        if(Ammo < 360)
        {
          Ammo += 40;

          if(Ammo > 360)
          {
            Ammo = 360;
          }

          Main._HUD.AmmoBlink();

     Main._HUD.PublicaMensagemItem("you got 40 bullets!");

          ret = true;
        }

      break;

      case 2:

        if(Rockets < 6)
        {
          Rockets += 3;

          if(Rockets > 6)
          {
            Rockets = 6;
          }

          Main._HUD.AmmoBlink();

     Main._HUD.PublicaMensagemItem("you got 3 rockets!");

          ret = true;
        }
      
      break;

      case 3:

        if(Fuel < 100)
        {
          Fuel += 25f;

          if(Fuel > 100)
          {
            Fuel = 100;
          }

          Main._HUD.AmmoBlink();

     Main._HUD.PublicaMensagemItem("you got 25% fuel!");

          ret = true;
        }
      
      break;
     
     // A key is added only when its own value is not already part of the sum, so picking up a
     // second red key changes nothing and returns false.
     case 5:
       
       if(Keys != 1 && Keys != 4 && Keys != 6 && Keys != 9)
       {
         Keys ++;
         
         Main._HUD.PublicaMensagemItem("you got red key!");
         
         ret = true;
       }
     break;

     case 6:
       
       if(Keys != 3 && Keys != 4 && Keys != 8 && Keys != 9)
       {
         Keys += 3;
         
         Main._HUD.PublicaMensagemItem("you got green key!");
         
         ret = true;
       }
     break;

     case 7:
       
       if(Keys != 5 && Keys != 6 && Keys != 8 && Keys != 9)
       {
         Keys += 5;
         
         Main._HUD.PublicaMensagemItem("you got blue key!");
         
         ret = true;
       }
     break;
    }

    // Every accepted item starts a 0.125 flash on Main.Fades[2]; Update counts ItemGotBlink down
    // and hides the fade again.
    if(ret)
    {
      ItemGotBlink = 0.125f;

      Main.Fades[2].Show = true;

      Main._HUD.Oh_Yeah();
    }

    return ret;
  }

  public void ZeraEixos()
  {
    YVeloc = 0;
    XVeloc = 0;
  }

  public float VelY()
  {
    return YVeloc;
  }

  public float VelX()
  {
    return XVeloc;
  }

  public void SuspendeComandos(bool tip)
  {
    FreezeControl = tip;
  }

  /// <summary>
  /// Aims the turret. In free-mouse mode the vertical mouse movement divided by 200 is added to
  /// Giro_torre with no clamp, so moving 100 pixels up adds 0.5. Otherwise the turret points at the
  /// mouse in world space, and the character turns to face the mouse x.
  /// </summary>
  public void Mouse_Target()
  {
    if(FreeMouse)
    {
      AtYMouse = YMouse;
      
      YMouse = Input.mousePosition.y;
      
      float GiroV = (YMouse - AtYMouse) / 200;
      
      _Per._Anima.Giro_torre += GiroV;
    }
    else
    {
      Vector3 localizaM = Input.mousePosition;
      localizaM = Camera.main.ScreenToWorldPoint(localizaM);
      
      Vector3 localis = transform.position;
      localis.y += 0.09f;
      
      float angle = Tools.Ret_AnguloV2(localis, localizaM);
      
      // Positive and negative angles use different scales, and both give 0.5 at zero. A return of
      // 65 gives (65+130)/260 = 0.75, and -40 gives (-40+80)/160 = 0.25. Results outside 0 to 1
      // are clamped.
      if(angle > 0)
      {
        angle += 130;
        angle /= 260;
      }
      else
      {
        angle += 80;
        angle /= 160;
      }
      
      if(angle < 0)
      {
        angle = 0;
      }
      else if(angle > 1)
      {
        angle = 1;
      }
      
      _Per._Anima.Giro_torre = angle;
      
      _Per.Muda_Direcao(localizaM.x);
    }

    // The L key switches between free-mouse and aimed mode. The G key ends the level and returns
    // to the presentation scene with a fade. The U key deals 10 damage to the player, and the Z
    // key empties the ammo.
    if(Input.GetKeyDown("l"))
    {
      if(FreeMouse)
      {
        FreeMouse = false;
      }
      else
      {
        FreeMouse = true;
      }
    }

    if(Input.GetKeyDown("g"))
    {
      //Chama fim de demonstracao

      string MapaFinal = "tela de apresentacao";

      string Cena = "TelaApresenta";


      Main.LevelComplete(false, MapaFinal, Cena, 1, false);

      GameObject Tmp = new GameObject();

      StartCoroutine(Tmp.AddComponent<FadeOut>().Tela_Rola());
    }

    if(Input.GetKeyDown("u"))
    {
      _Per.AbsorveHit(10, 0);
    }

    if(Input.GetKeyDown("z"))
    {
      Ammo = 0;
    }
  }

  void Start()
  {
    TocaChao = false;

    ReStartStep = 0;

    Carregador = 20;

    TmpStep = 0;

    _Per = GetComponent<Personagem>();
    _Push = GetComponentInChildren(typeof(PushStrike)) as PushStrike;

    _Per.TmpChoque = 2.5f;

    XVeloc = 0;
    YVeloc = 0;

    AtYMouse = 0;
    YMouse = 0;

    _Propulsor.enabled = false;
    PropAcelera = 0;

    ZeroBulet = 2.25f;

    TmpReStart = 2.5f;

    FreezeControl = false;

    TmpHide = 0;
    NullHide = false;
  }

  /// <summary>
  /// Reads the player's input for one frame. Holding dodge while on firm ground blocks all other
  /// input, including aiming. Otherwise it handles running, vertical input, the jetpack and both
  /// weapons, in that order.
  /// </summary>
  public void Comandos()
  {
    if(Input.GetButton("Esquiva") && _Per._Detector.ChaoFirme && TmpAnima1 <= 0 && !NullHide)
    {
      _Per.Esquivado(true);

      _Per._Anima.Troca_Animacao("Esquiva_D", 5.5f, 0, false);

      // Keeping YMouse current during the dodge stops the mouse movement made while dodging from
      // turning the turret when free-mouse aiming resumes.
      YMouse = Input.mousePosition.y;

      TmpHide += Main._TimeGame[1];
      if(TmpHide >= 5f)
      {
        NullHide = true;
      }


    }
    else
    {
      _Per.Esquivado(false);

      if(TmpHide > 0)
      {
        // The meter drains at 1/1.75 of the rate it fills, so a locked meter at 5 takes 8.75 time
        // units to unlock.
        TmpHide -= Main._TimeGame[1] / 1.75f;
        if(TmpHide <= 0)
        {
          NullHide = false;
        }
      }


      Mouse_Target();

      // YVeloc still holds the last frame's Sobe value here, so running is skipped while that
      // input was below -0.2.
      if(YVeloc >= -0.2f)
      {
        _Per.ReceberComando(Input.GetAxis("Lateral") / 51,"Correr");

        if(Input.GetAxis("Lateral") != 0)
        {
          TmpStep -= Main._TimeGame[1];
          if(TmpStep <= 0 && _Per._Detector.ChaoFirme)
          {
            _Per._GenSom.PlayAudio(4);

            // Footsteps play only on firm ground. The next step waits 1.35 minus Tools.Natural of
            // the axis, so stronger input gives quicker steps.
            TmpStep = 1.35f - Tools.Natural(Input.GetAxis("Lateral"));
          }
        }
        else
        {
          TmpStep = 0;
        }
      }

      XVeloc = Input.GetAxis("Lateral");

      _Per.ReceberComando(Input.GetAxis("Sobe"),"Vertical");

      YVeloc = Input.GetAxis("Sobe");

      //JetPack
      if(Input.GetButtonDown("Salto"))
      {
        Prop_EmpMax = _Per.ReceberComando(1.8f, "Salto");
      }

      // The thrust starts only after the upward Resultante has dropped to 1.15 or below. From then
      // on gravity is off, the acceleration climbs by 7 per time unit up to 3.5, which takes 0.5,
      // and fuel burns 10 per unit, so a full tank of 100 lasts 10 units.
      if(Input.GetButton("Salto") && Fuel > 0 && !_Per._Detector.ChaoFirme)
      {
        if(_Per.Resultante.y <= 1.15f)
        {
          _Propulsor.enabled = true;
        }

        if(_Propulsor.enabled)
        {
          GetComponent<Rigidbody2D>().gravityScale = 0;

          PropAcelera += Main._TimeGame[1] * 7;
          if(PropAcelera > 3.5f)
          {
            PropAcelera = 3.5f;
          }

          _Per.Resultante.y += Main._TimeGame[1] * PropAcelera;

          Fuel -= Main._TimeGame[1] * 10;
        }
      }
      else
      {
        // When the jump button is released or the fuel runs out, any vertical speed the thrust
        // built up is zeroed before gravity is restored to 0.175.
        if(PropAcelera > 0)
        {
          _Per.Resultante.y = 0;
        }

        GetComponent<Rigidbody2D>().gravityScale = 0.175f;
        _Propulsor.enabled = false;
        PropAcelera = 0;
      }

      //Atack

      bool AtakFrente = false;
      // A negative x scale means the character is flipped, and this flag is passed to both weapons
      // as the firing side.
      if(transform.localScale.x < 0)
      {
        AtakFrente = true;
      }
      
      if(Input.GetButton("Fogo1") && TmpAnima1 <= 0)
      {
        // The push attack replaces the shot when a target is inside the push field or the ammo is
        // empty. A punch locks attacks for 0.75.
        if(_Push.FieldPush() || Ammo <= 0)
        {
          _Push.PushAtak();

          _Per._GenSom.PlayAudio(2);

          _Per._Anima.Troca_Animacao2("Soco", 0.5f, 1, 0.5f);
          TmpAnima1 = 0.75f;
        }
        else if(_Per._Arma.Disparar(AtakFrente, gameObject.GetInstanceID(), false, 0))
        {
          Carregador --;
          Ammo--;

          Main._ListGat._Average.Shoots ++;

          _Per._GenSom.PlayAudio(3);
          
          // Carregador counts the shots in a 20-round magazine. After the 20th shot the reload
          // animation plays and attacks are locked for 0.75, but Ammo is not changed by the
          // reload.
          if(Carregador <= 0)
          {
            _Per._Anima.Troca_Animacao2("Recarga", 0.5f, 1, 0.5f);
            TmpAnima1 = 0.75f;
            
            Carregador = 20;
          }
        }
      }

      if(Input.GetButton("Foguete") && Rockets > 0 && _Per._ArmaSec.Disparar(AtakFrente, gameObject.GetInstanceID(), false, 2))
      {
        Rockets --;

        Main._ListGat._Average.Shoots ++;
      }

    }


  }

  /// <summary>
  /// Counts down the attack lock. While the character is not dodging and the lock has ended, it
  /// plays the running animation on the ground, with speed scaled by input and facing, or the jump
  /// animation in the air.
  /// </summary>
  private void Animacao()
  {
    if(TmpAnima1 > 0)
    {
      TmpAnima1-= Main._TimeGame[1];
    }

    if(!_Per.Esquiva)
    {
      if(_Per._Detector.ChaoFirme)
      {
        _Per._Anima.AjustVelocidade(XVeloc * transform.localScale.x);

        if(TmpAnima1 <= 0)
        {
          _Per._Anima.Troca_Animacao("Correndo", 1, 0, true);
        }
      }
      else
      {
        if(TmpAnima1 <= 0)
        {
          _Per._Anima.Troca_Animacao("Salto", 0.3f, 0, true);
        }
      }
    }
  }

  private void Update()
  {
    if(Main.Pronto && !Main.Pause)
    {
      _Per._Arma.Baixo = false;

      if(_Per.Energia > 0)
      {
        // TocaChao stores the last ground state, so the landing sound plays once, on the frame the
        // character lands, and not while standing.
        if(TocaChao != _Per._Detector.ChaoFirme)
        {
          TocaChao = _Per._Detector.ChaoFirme;

          if(TocaChao)
          {
            _Per._GenSom.PlayAudio(6);
          }
        }

        Animacao();

        if(!FreezeControl)
        {
          Comandos();
        }

        if(ItemGotBlink > 0)
        {
          ItemGotBlink -= Main._TimeGame[1];
          if(ItemGotBlink <= 0)
          {
            Main.Fades[2].Show = false;
          }
        }

        // With no ammo left, 2 bullets come back every 2.25 time units, so the gun never stays
        // empty.
        if(Ammo <= 0)
        {
          ZeroBulet -= Main._TimeGame[1];
          if(ZeroBulet <= 0)
          {
            Ammo += 2;

            ZeroBulet = 2.25f;
          }
        }
      }
      else
      {
        _Per.CorAltera(0);

        // After death, TmpReStart counts 2.5 down to zero. Then ReStartStep moves from 0 to 3.
        // Step 0 shows the game-over screen until any key is pressed. Step 1 hides it and makes
        // its colour transparent. Step 2 loads the menu, records the defeat and analyses the
        // current save slot. Step 3 does nothing more.
        if(TmpReStart <= 0)
        {
          if(ReStartStep == 0)
          {
            //Informa perda

            if(!Main._GameOver.Show)
            {
              // Chooses one of seven ShowTupan messages, so a Retorna value from -3 to 3 maps to
              // index 0 to 6. It runs only once, before the game-over screen is shown.
              switch(Main._Rand.Retorna())
              {
                case -3:
                  Main._HUDTupan.ShowTupan(0);
                break;
                
                case -2:
                  Main._HUDTupan.ShowTupan(1);
                break;
                
                case -1:
                  Main._HUDTupan.ShowTupan(2);
                break;
                
                case 0:
                  Main._HUDTupan.ShowTupan(3);
                break;
                
                case 1:
                  Main._HUDTupan.ShowTupan(4);
                break;
                
                case 2:
                  Main._HUDTupan.ShowTupan(5);
                break;
                
                case 3:
                  Main._HUDTupan.ShowTupan(6);
                break;
              }
            }

            Main._GameOver.Show = true;
          }
          else if(ReStartStep == 1)
          {
            Main._GameOver.Show = false;

            Main._GameOver.Cor = new Color(1,1,1,0);

            ReStartStep ++;
          }
          else if(ReStartStep == 2)
          {
            //Muda Cena

            Main.Chama_Menu2();

            Dados.PosDerrota();

            //Analisa looser
             CasosFinais.Analisador("slot" + PlayerPrefs.GetInt("Slt_Atual") + "load");

            ReStartStep ++;
          }

          if(Input.anyKey && ReStartStep <= 0)
          {
            ReStartStep ++;
          }
        }
        else
        {
          // TmpReStart is exactly 2.5 only before its first decrement, so DownPlayer runs on the
          // first frame after death.
          if(TmpReStart >= 2.5f)
          {
            Main._HUD.DownPlayer();
          }

          TmpReStart -= Main._TimeGame[1];

          if(TmpReStart <= 0)
          {
            _Per._Anima.ParaAnimaca();
          }
        }

        _Per.Neutralizacao();

        _Per._Anima.Troca_Animacao("Golpe_A", 1, 0, false);
      }

      // The damage fade in Main.Fades[1] is shown only while RetornaTMPChoque returns more than
      // 2.3.
      if(_Per.RetornaTMPChoque() > 0.1f)
      {
        if(_Per.RetornaTMPChoque() > 2.3f)
        {
          Main.Fades[1].Show = true;
          
        }
        else
        {
          Main.Fades[1].Show = false;
          
        }
      }
      else
      {
        Main.Fades[1].Show = false;
      }
    }
  }

  void OnGUI()
  {
    if(Main.Pronto)
    {
      GUI.depth = 10;
      
      if(TmpHide > 0)
      {
        if(!NullHide)
        {
          GUI.color = new Color(0,1,0,1);
        }
        else
        {
          GUI.color = new Color(1,0,0,1);
        }

        Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);

        Rect infPos;
        // The meter bar sits 24 by 68 scaled units above and left of the player. Its width is
        // TmpHide times 10, so 50 units at the lock point. It is drawn green while dodging is
        // allowed and red while it is blocked.
        infPos = new Rect(screenPos.x - (24 * Main.AspRate.x), Screen.height - screenPos.y - (68 * Main.AspRate.y), Main.AspRate.x * (TmpHide * 10), Main.AspRate.y * 7);
        
        GUI.DrawTexture(infPos, HideBar);

      }
      
    }
  }

  /// <summary>
  /// While touching another Personagem, the player is moved by one time step per frame along its
  /// local x, away from the other character, so the two bodies separate.
  /// </summary>
  void OnCollisionStay2D(Collision2D hit)
  {
    if(Main.Pronto)
    {
      Personagem pers = hit.gameObject.GetComponent<Personagem>();
      
      if(pers != null)
      {
        int LadO = 1;
        if(pers.transform.position.x > transform.position.x)
        {
          LadO = -1;
        }
        
        transform.Translate(Main._TimeGame[1] * LadO, 0, 0);
      }
    }
  }
}
