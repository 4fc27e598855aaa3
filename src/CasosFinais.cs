/*
 * Turns a command string into save-slot and scene actions, calling Dados and Main in a fixed order
 * before a level load. Starting a slot registers slots, registers a new game for the chosen slot
 * and for slot 4 (only the slot 4 call passes true), erases averages, sets the scene to SelScene
 * and loads. Loading a slot selects it and loads. Strings with no matching case do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class CasosFinais : MonoBehaviour {

    private static Dictionary<string, int> Listagem;

	void Start () {
		
	}
	
	void Update () {
        
    }

    public static void Analisador(string pal) {
        switch (pal) {
            case "quitgame":
                Quit_Game();
            break;

            // The three start cases differ only in the slot number passed to the first
            // Registrar_NovoJogo call.
            case "slot1start":
                Dados.Registrar_Slots();
                Dados.Registrar_NovoJogo(1, "SelScene", false);
                Dados.Registrar_NovoJogo(4, "SelScene", true);
                Dados.EraseAverage();
                Main._ListGat._Dados.Cena = "SelScene";
                Main.CarregarNivel();
            break;
            case "slot2start":
                Dados.Registrar_Slots();
                Dados.Registrar_NovoJogo(2, "SelScene", false);
                Dados.Registrar_NovoJogo(4, "SelScene", true);
                Dados.EraseAverage();
                Main._ListGat._Dados.Cena = "SelScene";
                Main.CarregarNivel();
            break;
            case "slot3start":
                Dados.Registrar_Slots();
                Dados.Registrar_NovoJogo(3, "SelScene", false);
                Dados.Registrar_NovoJogo(4, "SelScene", true);
                Dados.EraseAverage();
                Main._ListGat._Dados.Cena = "SelScene";
                Main.CarregarNivel();
            break;

            case "slot1load":
                Dados.Registrar_Slots();
                Dados.Seleciona_Slot(1);
                Main.CarregarNivel();
            break;
            case "slot2load":
                Dados.Registrar_Slots();
                Dados.Seleciona_Slot(2);
                Main.CarregarNivel();
            break;
            case "slot3load":
                Dados.Registrar_Slots();
                Dados.Seleciona_Slot(3);
                Main.CarregarNivel();
            break;
            case "slot4load":
                Dados.Registrar_Slots();
                Dados.Seleciona_Slot(4);
                Main.CarregarNivel();
            break;
            // Unlike the load cases, restart selects slot 4 without calling Registrar_Slots first.
            case "restart":
                Dados.Seleciona_Slot(4);
                Main.CarregarNivel();
            break;

            case "savagame":
            break;
        }
    }

    public static void Quit_Game() {
        Application.Quit();
    }

    

}
