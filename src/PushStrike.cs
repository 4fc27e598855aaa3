/*
 * Runs the melee push for the player. A child trigger notes whether an enemy Personagem or a
 * Destrutivel object is in reach, and Dentro stays at 1 while something is inside. PushAtak arms a
 * strike. The hit lands once TmpStrike passes 0.3 while a target is still inside, and an armed
 * strike that hits nothing is dropped after 1.
 */
using UnityEngine;

public class PushStrike : MonoBehaviour
{
  /// <summary>
  /// Dentro is set to 1 while a target stays in the trigger and decays otherwise. FieldPush reads
  /// it so Play_er can choose the punch over a shot.
  /// </summary>
  private float Dentro;
  private bool Atak;
  public float TmpStrike;
  
  public bool FieldPush()
  {
    if(Dentro > 0)
    {
      return true;
    }

    return false;
  }

  public void PushAtak()
  {
    Atak = true;
  }

  void Start()
  {
    Dentro = 0;
    Atak = false;
    TmpStrike = 0;
  }

  void Update()
  {
    if(Main.Pronto)
    {
      if(Atak)
      {
        TmpStrike += Main._TimeGame[1];
        if(TmpStrike > 1f)
        {
          Atak = false;
          TmpStrike = 0;
          Dentro = 0;
        }
      }

      if(Dentro > 0)
      {
        Dentro -= Main._TimeGame[1];
      }
    }
  }

  void OnTriggerStay2D(Collider2D other)
  {
    Personagem OBJ = other.GetComponent<Personagem>();
    
    if(OBJ != null)
    {
      // Only Personagem objects without Play_er count as targets, so the player cannot push
      // itself. The hit deals 3 damage in the direction of the negated local x.
      Play_er PL = other.GetComponent<Play_er>();
      if(PL == null)
      {
        Dentro = 1.0f;
        
        if(TmpStrike > 0.3f)
        {
          Atak = false;
          TmpStrike = 0;

          OBJ.AbsorveHit(3, -transform.localPosition.x);
          
          Dentro = 0;
        }
      }
    }

    if(other.tag == "Destrutivel")
    {
      Dentro = 1.0f;
      
      Caixaitem CxOBJ = other.GetComponent<Caixaitem>();
      
      if(CxOBJ != null)
      {
        if(TmpStrike > 0.3f)
        {
          Atak = false;
          TmpStrike = 0;

          CxOBJ.DegradaCaixa();
          
          Dentro = 0;
        }
      }

      BarrilExplode ExOBJ = other.GetComponent<BarrilExplode>();
      
      if(ExOBJ != null)
      {
        if(TmpStrike > 0.3f)
        {
          Atak = false;
          TmpStrike = 0;
          
          ExOBJ.Combustao();
          
          Dentro = 0;
        }
      }
    }
  }

  void OnTriggerExit2D(Collider2D other)
  {
    Personagem OBJ = other.GetComponent<Personagem>();
    
    if(OBJ != null)
    {
      Play_er PL = other.GetComponent<Play_er>();
      if(PL == null)
      {
        Dentro = 0;
      }
    }
    
    // Leaving a Destrutivel object clears Dentro only if that object is a box or a barrel; any
    // other object tagged Destrutivel leaves Dentro at 1.
    if(other.tag == "Destrutivel")
    {
      Dentro = 1.0f;
      
      Caixaitem CxOBJ = other.GetComponent<Caixaitem>();
      
      if(CxOBJ != null)
      {
        Dentro = 0;
      }

      BarrilExplode ExOBJ = other.GetComponent<BarrilExplode>();
      
      if(ExOBJ != null)
      {
        Dentro = 0;
      }
    }
  }
}
