// Cenas.cs: the scene builders, setting up the objects as the Unity inspector would (Host.SceneBuilder).
using System;
using UnityEngine;

public static class Cenas
{
	public const string Titulo = "TelaApresenta", Selecao = "SelScene", Fase1 = "Fase01";

	// Registers the assets and resources and sets the scene builder (call it again after Host.Reset).
	public static void Registrar()
	{
		Assets.Criar();
		Host.SceneBuilder = Construir;
	}

	// A fresh start, as a new run of the program: wiped host, the game's statics as on load, the scene built.
	public static bool Novo(string cena)
	{
		Host.Reset();
		Main.Pronto = false;
		Main.Pause = Main.Pause_Psc = Main._Menu_Game = Main.SemMenu = false;
		Main._Player = null;
		Registrar();
		return Host.LoadScene(cena);
	}

	public static bool Construir(string nome)
	{
		switch (nome) {
		case Titulo:
			// Title: Main, the camera, the main menu with its sub-menus.
			Menus(Principal(true, "0"), true);
			Camera(0, 0);
			return true;
		case Selecao:
			Nivel("1", "sector 1", Fase1, 0);
			return true;
		case Fase1:
			Nivel("2", "tela de apresentacao", Titulo, 1);
			return true;
		}
		return false;
	}

	// A level, left to right: the player at x 0, a crate (ammo inside) at 1.5, a soldier at 3.5, an energy
	// item at 4.5, a checkpoint at 5.5, the exit at 7. Ground top at y 0.
	// Order: the objects whose saved triggers Main replays are made before Main (their ObjetoGAT.Start
	// runs first), and the player too (Main.Start reads it); what calls into Main from Start comes after.
	// Extra (for the tests) adds objects to a level being built, before the player and Main; objects that
	// must come after Main can be added once Host.LoadScene returns (Start runs in creation order).
	public static Action<string> Extra;

	public static void Nivel(string nivel, string proximo, string cena, int mapa)
	{
		Chao(8, 0, 30);
		Caixa("Caixa1", 1.5f, 0.2f, Assets.Itens[1]);
		Soldado("Soldado1", 3.5f, 0.25f, -1);
		Item("Energia1", 0, 4.5f, 0.2f);
		Extra?.Invoke(Application.loadedLevelName);
		Jogador(0, 0.25f);
		Menus(Principal(false, nivel), false);
		Camera(0, 0.25f);
		Checkpoint("Checkpoint1", 5.5f, 0.5f);
		Saida("Saida1", 7f, 0.5f, proximo, cena, mapa);
	}

	// ---- building blocks (public: the tests add their own objects with them) ----

	public static GameObject Obj(string nome, float x, float y, GameObject pai = null, string tag = null)
	{
		var go = new GameObject(nome);
		if (pai != null) go.transform.SetParent(pai.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		return go;
	}

	public static BoxCollider2D Box(GameObject go, float w, float h, bool gatilho)
	{
		var b = go.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.isTrigger = gatilho;
		return b;
	}

	// A full-screen GUISprite on its own child (or on pai itself when nome is null).
	public static GUISprite Tela(GameObject pai, string nome, string arte)
	{
		var go = nome == null ? pai : Obj(nome, 0, 0, pai);
		var g = go.AddComponent<GUISprite>();
		g.Pages = new Texture[] { Assets.Tex(arte) };
		g.Dimensoes = new Rect(0, 0, 800, 600);
		g.Cor = new Color(1, 1, 1, 0);
		return g;
	}

	public static GameObject Chao(float x, float y, float largura)
	{
		var go = Obj("Chao", x, y - 0.5f);
		Box(go, largura, 1, false);
		return go;
	}

	public static Main Principal(bool titulo, string nivel)
	{
		var go = Obj("Main", 0, 0);
		var m = go.AddComponent<Main>();
		m.TLApresenta = titulo;
		m.LevelCurrent = nivel;
		m.Pontos = Assets.Tex("pontos");
		Assets.Som(go, 8);
		go.AddComponent<MusicThemes>()._Themes = Assets.Sons("tema", 3, 60);
		var tp = go.AddComponent<HUDTupan>();
		tp._Imagens = Assets.Texs("tupan", 6);
		tp._Falas = Assets.Sons("fala", 12, 1.5f);   // 0-6 game over lines, 7-11 the quit box
		var hud = go.AddComponent<HeadUpDisplay>();
		hud.Img = Assets.Texs("hud", 10);
		hud.Faces = Assets.Texs("face", 14);
		go.AddComponent<FadeOut>();
		Obj("ListaGatilhos", 0, 0, go).AddComponent<ListaGatilhos>();
		Obj("FonteCustom", 0, 0, go).AddComponent<FonteCustom>()._Char = Assets.Glifos;
		var mon = Obj("MonitorInforma", 0, 0, go).AddComponent<MonitorInforma>();
		mon._Imagem = Assets.Texs("monitor", 5);
		mon._Fundo = Assets.Tex("monitorfundo");
		// The five screen sprites come first among Main's GUISprite children (Main.Start takes the first five).
		foreach (var n in new[] { "FadeBlack", "FadeRed", "FadeWhite", "DarkZone01", "GetReady" })
			Tela(go, n, n.ToLower());
		go.transform.Find("GetReady").gameObject.AddComponent<GetReady>().PlayMusic = true;
		m.GameOver = Tela(go, "GameOver", "gameover");
		return m;
	}

	public static SegueCamera Camera(float x, float y)
	{
		var go = Obj("MainCamera", x, y, null, "MainCamera");
		go.transform.position = new Vector3(x, y, -10);
		var c = go.AddComponent<Camera>();
		c.orthographic = true;
		c.orthographicSize = 1.15f;
		var s = go.AddComponent<SegueCamera>();
		s.BG = new BackGround[4];
		return s;
	}

	public static MenuGAme Menu(string nome, string titulo)
	{
		var go = Obj(nome, 0, 0);
		var m = go.AddComponent<MenuGAme>();
		m.Titulo = titulo;
		m._Imagem = Assets.Texs("menu", 12);
		m.Posicao = new Vector2(240, 90);
		Assets.Som(go, 7);
		return m;
	}

	// Titles pass through FonteCustom.NumPl: lowercase letters, digits, spaces and a few symbols only.
	public static ItemMenu Opcao(MenuGAme m, string titulo, string executa = null, MenuGAme chamada = null)
	{
		var it = Obj("Item" + m._Items.Length, 0, 0, m.gameObject).AddComponent<ItemMenu>();
		it.Titulo = titulo;
		if (executa != null) it.Executa = executa;
		it.Chamada = chamada;
		Array.Resize(ref m._Items, m._Items.Length + 1);
		m._Items[m._Items.Length - 1] = it;
		return it;
	}

	// The main menu (title) or the pause menu (level) with its sub-menus, and the loading and saving panels.
	public static MenuGAme Menus(Main m, bool titulo)
	{
		var mn = Menu(titulo ? "MnPrincipal" : "MnPausa", titulo ? "main menu" : "pause");
		if (titulo) {
			var novo = Menu("MnNovoJogo", "new game");
			var carrega = Menu("MnCarregar", "load game");
			for (int i = 1; i <= 3; i++) {
				Opcao(novo, "slot " + i, "slot" + i + "start");
				Opcao(carrega, "slot " + i, "slot" + i + "load").SlotOption = i;
			}
			Opcao(novo, "back", null, mn);
			Opcao(carrega, "back", null, mn);
			Opcao(mn, "new game", null, novo);
			Opcao(mn, "load game", null, carrega);
		} else Opcao(mn, "restart", "restart");
		var op = Menu("MnOpcoes", "options");
		Opcao(op, "music").RollBar = true;
		Opcao(op, "sound").RollBar = true;
		op._Items[1].ValName = 1;
		var ck = Opcao(op, "mouse aim");
		ck.CheckBox = true;
		ck.ValName = 2;
		var teclas = new[] { "jump", "shoot", "rockets", "up", "down", "left", "right", "dodge", "aim up", "aim down", "alt dodge" };
		for (int i = 0; i < teclas.Length; i++) {
			var tb = Opcao(op, teclas[i]);
			tb.TextBox = true;
			tb.ValName = 3 + i;
		}
		Opcao(op, "back", null, mn);
		Opcao(mn, "options", null, op);
		var sair = Menu("MnSair", "quit");
		sair.CaixaMensagem = true;
		sair.QUIT = true;
		sair.Mensagem = "do you really want to quit the game?";
		Opcao(sair, "yes", "quitgame");
		Opcao(sair, "no", null, mn);
		Opcao(mn, "quit", null, sair);
		m.MenuMain = mn;
		m.MnLoading = Menu("MnLoading", "loading");
		m.MnLoading.Loading = true;
		m.MnSaving = Menu("MnSaving", "saving");
		m.MnSaving.Saving = true;
		return mn;
	}

	public static SpriteRenderer Sprite(GameObject pai, string nome, float x, float y, string tag = null)
	{
		return Assets.Spr(Obj(nome, x, y, pai, tag), nome.ToLower());
	}

	// Legacy Animation driven by Anima: AnNome {main clip, lower section, first clip}.
	public static Anima Animador(GameObject pai, string parado, string torre)
	{
		var go = Obj("Anima", 0, 0, pai);
		go.AddComponent<Animation>();
		var a = go.AddComponent<Anima>();
		a.AnNome = new[] { parado, torre, parado };
		a.GiroTorre = torre != "";
		return a;
	}

	// A weapon with its barrel "Cano"; ang tilts the barrel (the player's gun fires at the barrel's angle less 23).
	public static Arma Arma(GameObject pai, string nome, GameObject tiro, float rep, float ang)
	{
		var a = Obj(nome, 0.05f, 0.1f, pai).AddComponent<Arma>();
		a.Tiro = tiro;
		a.Repeticao = rep;
		a.Cano = Sprite(a.gameObject, "Cano", 0.15f, 0, "Ignorar");
		a.Cano.transform.localRotation = Quaternion.Euler(0, 0, ang);
		return a;
	}

	// The feet: a trigger just below a 0.5-high body.
	public static Detector Pes(GameObject pai)
	{
		var go = Obj("Detector", 0, -0.25f, pai, "Ignorar");
		Box(go, 0.2f, 0.1f, true);
		return go.AddComponent<Detector>();
	}

	public static InimigoVisao Visao(GameObject pai, string nome, float x, float y, float w, float h, bool margem)
	{
		var go = Obj(nome, x, y, pai, "Ignorar");
		Box(go, w, h, true);
		var v = go.AddComponent<InimigoVisao>();
		v.DtcMargem = margem;
		return v;
	}

	public static Play_er Jogador(float x, float y)
	{
		var go = Obj("PLayer1", x, y, null, "Personagem");
		go.AddComponent<Rigidbody2D>().gravityScale = 0.175f;
		Box(go, 0.3f, 0.5f, false);
		var per = go.AddComponent<Personagem>();
		per.Energia = 15;
		per.Velocidade = 18;   // about 1.5 units/s running, with LM.x
		per.LM = new Vector2(1.5f, 3);
		per.DirecaoGuiada = true;   // faces the mouse (Play_er.Mouse_Target)
		var pl = go.AddComponent<Play_er>();
		pl._Per = per;
		pl.HideBar = Assets.Tex("hidebar");
		Assets.Som(go, 7);
		per._Mesh = Sprite(go, "Corpo", 0, 0).gameObject;
		Animador(go, "Parado", "Mira");
		per._Arma = Arma(go, "Arma", Assets.Tiro, 0.25f, 23);
		per._ArmaSec = Arma(go, "ArmaSec", Assets.Foguete, 1f, 0);
		var push = Obj("PushStrike", 0.25f, 0, go, "Ignorar");
		Box(push, 0.25f, 0.4f, true);
		push.AddComponent<PushStrike>();
		Pes(go);
		pl._Propulsor = Sprite(go, "Propulsor", -0.1f, -0.15f, "Ignorar");
		return pl;
	}

	// Soldier facing lado (1 right, -1 left): sight trigger ahead, margins [0] ground ahead and [1] wall ahead.
	public static SoldInimigo Soldado(string nome, float x, float y, int lado)
	{
		var go = Obj(nome, x, y, null, "Inimigo");
		go.transform.localScale = new Vector3(lado, 1, 1);
		go.AddComponent<Rigidbody2D>();
		Box(go, 0.3f, 0.5f, false);
		var per = go.AddComponent<Personagem>();
		per.Energia = 2;
		per._DeathEffect = Assets.Explosao;
		var so = go.AddComponent<SoldInimigo>();
		so._DeathEfect = Assets.Explosao;
		go.AddComponent<ObjetoGAT>();
		Assets.Som(go, 7);
		per._Mesh = Sprite(go, "Corpo", 0, 0).gameObject;
		Animador(go, "Robo01Parado", "");
		per._Arma = Arma(go, "Arma", Assets.TiroInimigo, 0.5f, 0);
		Pes(go);
		so._Visao = Visao(go, "Visao", 1.3f, 0.1f, 2.2f, 0.6f, false);
		per._Margens = new[] { Visao(go, "MargemChao", 0.3f, -0.28f, 0.1f, 0.1f, true),
			Visao(go, "MargemParede", 0.3f, 0.05f, 0.1f, 0.3f, true) };
		so._Alto = Obj("Alto", 0.1f, 0.2f, go);
		return so;
	}

	public static Caixaitem Caixa(string nome, float x, float y, GameObject item)
	{
		var go = Obj(nome, x, y, null, "Destrutivel");
		Assets.Spr(go, "caixa");
		Box(go, 0.4f, 0.4f, false);
		var ls = go.AddComponent<ListaSprite>();
		ls._Sprite = Assets.Sprs("caixa", 3);
		ls.Sequencia = new[] { new Vector2(0, 0), new Vector2(1, 1), new Vector2(2, 2) };
		var cx = go.AddComponent<Caixaitem>();
		cx._Item = item;
		cx._LSprite = ls;
		go.AddComponent<ObjetoGAT>();
		Assets.Som(go, 1);
		return cx;
	}

	public static Item Item(string nome, int tipo, float x, float y)
	{
		var go = Obj(nome, x, y);
		Assets.Spr(go, "item" + tipo);
		Box(go, 0.2f, 0.2f, true);
		var it = go.AddComponent<Item>();
		it.Tipo = tipo;
		return it;
	}

	public static SaveGame Checkpoint(string nome, float x, float y)
	{
		var go = Obj(nome, x, y);
		Box(go, 0.4f, 1, true);
		return go.AddComponent<SaveGame>();
	}

	public static Saida Saida(string nome, float x, float y, string nivel, string cena, int mapa)
	{
		var go = Obj(nome, x, y, null, "Exit");
		Box(go, 0.5f, 1, true);
		var s = go.AddComponent<Saida>();
		s._NextLevel = new[] { nivel, cena };   // [0] shown on the map (lowercase), [1] the scene loaded
		s._NxMap = mapa;
		return s;
	}
}
