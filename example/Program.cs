// Program.cs: the example's start: the frame loop at 1/30 s reading standard input one frame a line, and the status line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Exemplo
{
	public const float Dt = 1f / 30f;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static int Main()
	{
		Cenas.Registrar();
		Host.LoadScene(Cenas.Titulo);
		string linha;
		while (!Application.QuitRequested && (linha = Console.ReadLine()) != null) RunLine(linha);
		Console.WriteLine(Status());
		return 0;
	}

	// One input line: names held this frame (keys, buttons), Name=value for an axis this frame, mouse=x,y,
	// a bare number N (N frames with nothing held), "?" (print the status line), "#..." (comment).
	// Extension: "*N" on a line repeats that frame N times (held throughout).
	public static void RunLine(string linha)
	{
		linha = linha.Trim();
		if (linha.StartsWith("#")) return;
		if (linha == "?") { Console.WriteLine(Status()); return; }
		int vezes = 1;
		float lateral = 0, sobe = 0;
		var held = new List<string>();
		if (int.TryParse(linha, out int n)) { vezes = n; linha = ""; }
		foreach (var p in linha.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			int eq = p.IndexOf('=');
			if (p.StartsWith("*")) vezes = int.Parse(p.Substring(1));
			else if (eq < 0) held.Add(p);
			else {
				string nome = p.Substring(0, eq).ToLower(), val = p.Substring(eq + 1);
				if (nome == "mouse") {
					var xy = val.Split(',');
					Input.SetMouse(new Vector3(float.Parse(xy[0], Inv), float.Parse(xy[1], Inv), 0));
				} else if (nome == "lateral") lateral = float.Parse(val, Inv);
				else if (nome == "sobe") sobe = float.Parse(val, Inv);
				else Console.Error.WriteLine("unknown axis: " + p);
			}
		}
		Input.SetHeld(held);
		Input.SetAxis("Lateral", lateral);
		Input.SetAxis("Sobe", sobe);
		for (int i = 0; i < vezes && !Application.QuitRequested; i++) Host.Frame(Dt);
	}

	static int B(bool b) => b ? 1 : 0;

	// Scene, pause and menu state, the focused menu and item, the player, and what the last OnGUI pass drew.
	public static string Status()
	{
		var sb = new StringBuilder();
		sb.AppendFormat(Inv, "t={0:0.00} scene={1} pause={2} menu={3}", Time.time, Application.loadedLevelName,
			B(global::Main.Pause), B(global::Main._Menu_Game));
		foreach (var go in Host.SceneObjects) {
			var mg = go.GetComponent<MenuGAme>();
			if (mg == null || !mg.Foco) continue;
			int i = mg.ItemSelelcionado();
			sb.Append(" focus=" + mg.name + (i < mg._Items.Length ? "[" + i + " " + mg._Items[i].Titulo + "]" : ""));
		}
		var pl = global::Main._Player;
		if (pl != null && pl._Per != null) {
			var p = pl.transform.position;
			sb.AppendFormat(Inv, " | energy={0} ammo={1} rockets={2} fuel={3:0} keys={4} score={5} pos={6:0.00},{7:0.00}",
				pl._Per.Energia, pl.Ammo, pl.Rockets, pl.Fuel, pl.Keys, pl.Score, p.x, p.y);
		}
		int tex = 0;
		var arte = new List<string>();
		var texto = new List<string>();
		foreach (var d in GUI.LastPass) {
			string c = d.Content ?? "";
			if (c == "" || Assets.Nomes.Contains(c)) {
				tex++;
				if (c != "" && !arte.Contains(c)) arte.Add(c);
			} else texto.Add("\"" + c.Replace("\r", "").Replace("\n", " ").Trim() + "\"");
		}
		sb.Append(" | drawn=" + tex);
		if (arte.Count > 0) sb.Append(" [" + string.Join(" ", arte.Count > 8 ? arte.GetRange(0, 8) : arte) + (arte.Count > 8 ? " ..." : "") + "]");
		if (texto.Count > 0) sb.Append(" text: " + string.Join(" ", texto));
		return sb.ToString();
	}
}
