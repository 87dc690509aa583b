/*
 * Keeps game-wide state in static fields that live across scene loads: the stone count, three
 * records, the total score, sound and vibration settings, the selected ball and language, and
 * saved 12x12 boards with undo copies for the 7, 9 and 11 game types. Awake builds the language
 * tables and, while the total score is still 0, fills the statics from PlayerPrefs through
 * KayitAc. Start copies inspector AudioSources into statics so that Dugme and other scripts can
 * play them. Update handles Escape by scene and Oyun.oyun_durumu, counts pending points in tpSay
 * into toplam_puan, and redraws the labels. Kaydet writes the values back with check values that
 * KayitAc verifies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class Genel : MonoBehaviour {

	/// <summary>
	/// Inspector-assigned sounds. Start copies them into the static fields below, so they are
	/// reachable after the scene that owns this object unloads.
	/// </summary>
	public AudioSource asTop, asTas, asKutu, asGameOver, asSacinti, asYD, asKlon, asPuan, asMukemmel, asDugme, asYukari, asAsagi, asPatla1, asPatla2, asPatla0;
	/// <summary>
	/// Static sound handles. sesDugme, sesKutu, sesTas and sesPuan are set by the first Start that
	/// finds sesDugme null. The rest are set again on every Start in the "block" scene.
	/// </summary>
	public static AudioSource sesTop, sesTas, sesKutu, sesOyunBitti, sesSacinti, sesYD, sesKlon, sesPuan, sesMukemmel, sesDugme, sesYukari, sesAsagi;
	/// <summary>
	/// tpSay holds points not yet counted into toplam_puan by Update. reklamTimeSay is a Time.time
	/// value that ReklamButon must pass before it shows an ad. focusSnSay holds the second of the
	/// day when focus is lost, then the seconds spent away. ilkAcilisMiSay goes 0, then 1 on first
	/// launch, then 2 once routed to scene 3.
	/// </summary>
	public static int iAyarSayfa = 0, focusSnSay = 0, reklamTimeSay = 180, tpSay = 0, ilkAcilisMiSay = 0;
	/// <summary>
	/// The 100 here is replaced by KayitAc, which also gives 100 stones on a fresh install.
	/// </summary>
	public static int tas_sayisi = 100, rekor7 = 0, rekor9 = 0, rekor11 = 0, secTop = 0, secDil = 0, toplam_puan = 0;
	public static float tpSayPeriod = 0.2f;
	/// <summary>
	/// Saved boards for each game type, indexed [e, k]. DiziReset marks cells as -1. Cell [0, 0]
	/// minus 1 is shown as the saved level in Update.
	/// </summary>
	public static int[,] ekranK7 = new int[12, 12], ekranK9 = new int[12, 12], ekranK11 = new int[12, 12];
	/// <summary>
	/// Scratch board. DiziReset clears it for codes 0, 1, 70, 90 and 110.
	/// </summary>
	public static int[,] ekranK_gecici = new int[12, 12];
	public static int[,] gerialK7 = new int[12, 12], gerialK9 = new int[12, 12], gerialK11 = new int[12, 12];
	/// <summary>
	/// One string table per language, selected by secDil (0..11). Entries are read by position, so
	/// every table has to keep the same order of meanings.
	/// </summary>
	public static string[][] Diller = new string[12][];
	public GameObject[] goTopCesit;
	/// <summary>
	/// Three explosion sounds, filled only when Start runs in the "block" scene.
	/// </summary>
	public static AudioSource[] sesPatla = new AudioSource[3];
	/// <summary>
	/// Prefab of the selected ball, taken from goTopCesit[secTop] in Start.
	/// </summary>
	public static GameObject pTopSekil;
	/// <summary>
	/// odulReklamMi is read and cleared in OnApplicationFocus. dillerMi is set before scene 3 loads
	/// from the language button and cleared when the menu starts. atisYontemiSecildiMi is set on
	/// first launch.
	/// </summary>
	public static bool odulReklamMi = false, sesAcikMi = true, titresimAcikMi = true, atisYontemiSecildiMi = false, dillerMi = false;
	public GameObject goSesAcik, goSesKapali, goTitrAcik, goTitrKapali, goSecTop, goTas, goKkare, goMkare;
	public Text txBest7, txBest9, txBest11, txSave7, txSave9, txSave11;
	public TextMesh txMkare, txKkare, txUcgen;
	/***************************************************************************/

	void Awake () {
		//Initial
		Application.targetFrameRate = 60;
		// Index 0 is English. It is also the default secDil when KayitAc finds no matching system
		// language.
		Diller [0] = new string[] {
			"ENGLISH", "Shooting Method", "Sound", "SAVED", "BEST", "Vibration", "Items", "TOTAL SCORE ", "SCORE", "GIFT", "BALL +1", "GOLD +1", "SPREAD BALL",
			"CLONE BALL", "SHOCK HORIZONTAL", "SHOCK VERTICAL", "GAME TESTERS", "GAMES", "LARGE", "MEDIUM", "SMALL",
			"The shot will be canceled !\nPrice :", "PERFECT", "SHOT", "Big", "Very Big", "Biggest", "Small", "Very Small", "Smallest",
			"%20 Extra Gold", "%10 Extra Ball", "Normal", "5 Seconds"
		};
		Diller [1] = new string[] {
			"TÜRKÇE", "Atış Yöntemi", "Ses", "KAYIT", "REKOR", "Titreşim", "Nesneler", "TOPLAM PUAN", "PUAN", "HEDİYE", "TOP +1", "ALTIN +1", "TOP DAĞITICI",
			"TOP KLONLAYICI", "YATAY ŞOKLAYICI", "DİKEY ŞOKLAYICI", "OYUN TEST EKİBİ", "OYUNLAR", "BÜYÜK", "ORTA", "KÜÇÜK",
			"Atış iptal edilecek !\nÜcret :", "MÜKEMMEL", "ATIŞ", "Büyük", "Çok Büyük", "En Büyük", "Küçük", "Çok Küçük", "En Küçük",
			"%20 daha Fazla Altın", "%10 daha Fazla Top", "Normal", "5 Saniye"
		};
		Diller [2] = new string[] {
			"DEUTSCH", "Aufnahmemethode", "Klingen", "Gerettet", "BESTE", "Vibration", "Objekte", "GESAMT PUNKTZAHL", "ERGEBNIS", "GESCHENK", "BALL +1", "GOLD +1", "SPREAD BALL",
			"KLON-BALL", "SCHOCK HORIZONTAL", "SCHOCK VERTIKAL", "SPIELTESTER", "SPIELE", "GROß", "MITTEL", "KLEIN",
			"Die Aufnahme wird abgebrochen !\nPreis :", "PERFEKTER", "SCHUSS", "Groß", "Sehr Groß", "Größte", "Klein", "Sehr Klein", "Kleinste",
			"%20 Extra Gold", "%10 Extra Ball", "Normal", "5 Sekunden"
		};
		Diller [3] = new string[] {
			"FRANÇAIS", "Méthode de Tir", "Son", "Enregistré", "MEILLEUR", "Vibration", "Objets", "SCORE TOTAL", "SCORE", "CADEAU", "BALLE +1", "OR +1", "BALLE À TARTINER",
			"CLONER LA BALLE", "CHOC HORIZONTAL", "CHOC VERTICAL", "TESTEURS DE JEUX",
			"JEUX", "GRAND", "MOYEN", "PETIT", "Le tir sera annulé !\nPrix :", "T I R ", "PARFAIT", "Gros", "Très Grand", "Plus Grand", "Petit", "Très Petit", "Le Plus Petit",
			"%20 Or Supplémentaire", "%10 Balle Supplémentaire", "Ordinaire", "5 Secondes"
		};
		Diller [4] = new string[] {
			"ITALIANO", "Metodo di Tiro", "Suono", "Salvato", "MIGLIORE", "Vibrazione", "Oggetti", "PUNTEGGIO TOTALE", "PUNTO", "REGALO", "PALLA +1", "ORO +1", "DIFFUSIONE PALLA",
			"PALLA CLONE", "SHOCK ORIZZONTALE", "SHOCK VERTICALE", "TESTER DI GIOCO", "GIOCHI", "GRANDE", "MEDIO", "PICCOLO",
			"Lo scatto sarà annullato !\nPrezzo :", "COLPO", "PERFETTO", "Grande", "Molto Grande", "Maggiore", "Piccolo", "Molto Piccolo", "Minore",
			"%20 Oro Extra", "%10 Palla Extra", "Normale", "5 Secondi"
		};
		Diller [5] = new string[] {
			"ESPAÑOLA", "Método de Disparo", "Sonar", "Salvado", "MEJOR", "Vibración", "Objetos", "PUNTAJE TOTAL", "PUNTUACIÓN", "REGALO", "BOLA +1", "ORO +1", "SPREAD BALL",
			"CLONAR LA PELOTA", "CHOQUE HORIZONTAL", "CHOQUE VERTICAL", "GAME TESTERS", "JUEGOS", "GRANDE", "MEDIO", "PEQUEÑA",
			"¡El tiro será cancelado !\nPrecio :", "TIRO", "PERFECTO", "Grande", "Muy Grande", "Más Grande", "Pequeña", "Muy Pequeña", "Pequeñísimo",
			"%20 Oro Extra", "%10 Bola Extra", "Normal", "5 Segundos"
		};
		Diller [6] = new string[] {
			"INDONESIA", "Metode Melempar", "Suara", "Disimpan", "TERBAIK", "Getaran", "Benda", "SKOR TOTAL", "SKOR", "HADIAH", "BOLA +1", "EMAS +1", "SEBARKAN BOLA",
			"MENGGANDAKAN BOLA", "SYOK HORISONTAL", "SYOK VERTIKAL", "PENGUJIGAME", "PERTANDİNGAN", "BESAR", "MEDIUM", "KECIL",
			"Tembakan akan dibatalkan !\nHarga :", "TEMBAKAN", "SEMPURNA", "Besar", "Sangat Besar", "Terbesar", "Kecil", "Sangat Kecil", "Terkecil",
			"%20 Emas Ekstra", "%10 Bola Ekstra", "Normal", "5 Deik"
		};
		Diller [7] = new string[] {
			"MAGYAR", "Felvételi Módszer", "Hang", "Mentett", "LEGJOBB", "Rezgés", "Tárgyak", "ÖSSZESÍTETT PONTSZÁM", "PONTSZÁM", "AJÁNDÉK", "LABDA +1", "ARANY +1", "SPREAD LABDÁT",
			"KLÓN LABDA", "SHOCK HORIZONTÁLIS", "SHOCK VERTICAL", "JÁTÉKMÉRŐK", "JÁTÉKOK", "NAGY", "KÖZEPES", "KICSI",
			"A felvétel megszakad !\n     Ár :", "TÖKÉLETES", "LÖVÉS", "Nagy", "Nagyon Nagy", "Legnagyobb", "Kicsi", "Nagyon Kicsi", "Legkisebb",
			"%20 Extra Arany", "%10 Extra Golyó", "Normál", "5 Másodperc"
		};
		Diller [8] = new string[] {
			"PILIPINAS", "Paraan ng Pagbaril", "Tunog", "Nai-Save", "MATAAS", "Vibration", "Mga Bagay", "KABUUANG PUNTOS", "KALIDAD", "REGALO", "BOLA +1", "GINTO +1", "IKALAT BOLA",
			"CLONE BOLA", "SHOCK HORIZONTAL", "SHOCK VERTICAL", "GAME TESTERS", "MGA LARO", "MALAKING", "KATAMTAMAN", "MALIIT",
			"Kinansela ang pagbaril !\nPresyo :", "PERPEKTONG", "PAGBARIL", "Malaki", "Napakalaki", "Pinakamalaking", "Maliit", "Napakaliit", "Pinakamaliit",
			"% 20 Dagdag Na Ginto", "% 10 Dagdag Na Gola", "Normal", "5 Segundo"
		};
		Diller [9] = new string[] {
			"PORTUGUÊS", "Método de Tiro", "Soar", "Salvou", "MELHOR", "Vibração", "Objetos", "PONTUAÇÃO TOTAL", "PONTO", "PRESENTE", "BOLA +1", "OURO +1", "BOLA ESPALHADA",
			"CLONE BALL", "CHOQUE HORIZONTAL", "CHOQUE VERTICAL", "TESTADORES DE JOGO", "JOGOS", "AMPLA", "MÉDIO", "PEQUENO",
			"O tiro será cancelado !\nPreço :", "TIRO", "PERFEITO", "Grande", "Muito Grande", "Maior", "Pequeno", "Muito Pequeno", "Menor",
			"%20 De Ouro Extra", "%10 Bola Extra", "Normal", "5 Segundos"
		};
		Diller [10] = new string[] {
			"BOSANSKI", "Metoda Snimanja", "Zvuk", "Spašeni", "NAJBOLJE", "Vibracije", "Objektima", "UKUPAN REZULTAT", "SKOR", "POKLON", "LOPTA +1", "ZLATO +1", "ŠIRITE LOPTU",
			"KLONOVA LOPTA", "ŠOK HORIZONTALNI", "ŠOK VERTIKALNO", "TESTERE ZA IGRE", "IGRE", "VELIKO", "SREDNJE", "MALI",
			"Snimak će biti otkazan !\nCijena :", "SAVRŠEN", "UDARAC", "Veliki", "Vrlo Veliko", "Najveći", "Mali", "Vrlo Male", "Najmanji",
			"%20 Dodatno Zlato", "%10 Dodatnih Lopti", "Normalno", "5 Sekundi"
		};
		Diller [11] = new string[] {
			"AFRIKAANS", "Skiet Metode", "Klink", "Gered", "BESTE", "Vibrasie", "Voorwerpe", "TOTALE TELLING", "TELLING", "GESKENK", "BAL +1", "GOUD +1", "VERSPREIDE BAL",
			"KLONEBAL", "SKOK HORISONTALE", "SKOK VERTIKAAL", "SPELETESTERS", "SPELETJIES", "GROOT", "MEDIUM", "KLEIN",
			"Die skoot sal gekanselleer word !\nPrys :", "PERFEKTE", "SHOT", "Groot", "Baie Groot", "Grootste", "Klein", "Baie Klein", "Kleinste",
			"%20 Ekstra Goud", "%10 Ekstra Bal", "Normaal", "5 Sekondes"
		};

		// A total of 0 is read as "not loaded yet". Because statics survive scene loads, later
		// Awakes skip the reload. A saved total of 0 makes every Awake reload everything, boards
		// included.
		if (toplam_puan == 0)
			KayitAc (true);
	}

	/***************************************************************************/

	void Start () {
		// Keeps the screen from dimming while the app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (SceneManager.GetActiveScene ().name == "menu") {
			// State 4 is the menu state. Update refreshes the best and saved labels only in this
			// state.
			Oyun.oyun_durumu = 4;
			dillerMi = false;
		}
		if (SceneManager.GetActiveScene().name == "block")
		{
			// Gameplay sounds are bound only in the "block" scene. Other scenes keep whatever an
			// earlier block scene set.
			sesTop = asTop;
			sesKlon = asKlon;
			sesOyunBitti = asGameOver;
			sesSacinti = asSacinti;
			sesYD = asYD;
			sesMukemmel = asMukemmel;
			sesYukari = asYukari;
			sesAsagi = asAsagi;
			sesPatla[0] = asPatla0;
			sesPatla[1] = asPatla1;
			sesPatla[2] = asPatla2;
		}
		// The first Start to run binds the shared UI sounds. Later scenes keep those and ignore
		// their own inspector values.
		if (sesDugme == null)
		{
			sesDugme = asDugme;
			sesKutu = asKutu;
			sesTas = asTas;
			sesPuan = asPuan;
		}
		// secTop must be a valid index into goTopCesit. The preview copies both the sprite and the
		// scale of the chosen ball.
		pTopSekil = goTopCesit[secTop];
		goSecTop.GetComponent<SpriteRenderer>().sprite = pTopSekil.GetComponent<SpriteRenderer>().sprite;
		goSecTop.transform.localScale = pTopSekil.transform.localScale;
	}

	/***************************************************************************/

	void OnApplicationFocus(bool focus)
	{
		if (focus)
		{
			// Resumes the time scale that was set to 0 when focus was lost.
			Time.timeScale = 1f;
			DateTime dtNow = DateTime.Now;
			// Seconds away, wrapped at midnight. If focus is lost at 86398 and regained at 3, the
			// result is (3 - 86398 + 86400) % 86400 = 5. Absences longer than a day wrap around.
			focusSnSay = ((dtNow.Hour * 3600 + dtNow.Minute * 60 + dtNow.Second) - focusSnSay + 86400) % 86400;

			// The ad bonus of 20 stones is only granted when a rewarded ad was opened and the app
			// was away for more than 4 seconds; the next ad is then held back for 180 seconds of
			// Time.time.
			if (odulReklamMi && focusSnSay > 4)
			{
				tas_sayisi += 20;
				reklamTimeSay = (int)Time.time + 180;
				focusSnSay = 0;
				Kaydet(false);
			}
			// Cleared even when no bonus was given, so one rewarded ad grants at most once.
			odulReklamMi = false;
			Debug.Log("focus=true > " + focusSnSay);

		}
		else
		{
			// Losing focus during play (state 1) switches to pause (state 2) before time is
			// frozen.
			if (Oyun.oyun_durumu == 1)
				Oyun.oyun_durumu = 2;
			DateTime dtNow = DateTime.Now;
			// Second of the day at focus loss, used by the focus-regained branch above.
			focusSnSay = dtNow.Hour * 3600 + dtNow.Minute * 60 + dtNow.Second;
			Time.timeScale = 0f;
		}
	}

	/***************************************************************************/

	void Update () {
		// True only when every Oyun animation or transition counter is idle and no score count-up
		// is pending. Escape actions below wait for it.
		Oyun.islemYokMu = Oyun.superMaskotSay == 0 && Oyun.kutuHareketSayac <= 0 && Oyun.uret_sayac == 0f && Oyun.gerialSayac == 0 && Oyun.ekranSilSayac == 0 && Oyun.ekranKayitYenileSayac == 0 && Oyun.kayitliEkranYukleSayac == 0 && tpSay == 0;
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (SceneManager.GetActiveScene().name == "menu") {
				Kapat();
			}
			else if (SceneManager.GetActiveScene().name == "block") {
				// Escape during play pauses, but only when nothing is animating.
				if (Oyun.oyun_durumu == 1) {//Duraklat dur
					if (Oyun.islemYokMu) {
						Dugme();
						Oyun.oyun_durumu = 2;
					}
				}
				else if (Oyun.oyun_durumu == 3) {//Sonuc Ekranı
					// On the result screen, Escape leaves only after the score count-up has
					// finished.
					if (tpSay == 0) {
						Dugme();
						Oyun.AnaMenu();
					}
				}
				else {
					// In other block states, Escape goes to the main menu when no balls or clones
					// are moving, otherwise it resumes play (state 1). An open reward screen
					// instead gets a close request.
					if (Oyun.islemYokMu && Oyun.odulEkranSay == 0) {
						Dugme();
						if (Oyun.hareketli_topSay + Oyun.hareketli_klonTopSay == 0)
							Oyun.AnaMenu();
						else
							Oyun.oyun_durumu = 1;
					}
					if (Oyun.odulEkranSay > 0) {
						Oyun.odulEkranKapamaIstegiMi = true;
					}
				}
			}
			else if (SceneManager.GetActiveScene().name == "toplar") {
				// Escape in the "toplar" scene returns to scene 0.
				Dugme();
				SceneManager.LoadScene(0);
			}
		}

		//Ses Titrsim
		if (SceneManager.GetActiveScene().name == "block" || SceneManager.GetActiveScene().name == "ayarlar") {
			// Only these two scenes own the on/off icons that are referenced here. Both pairs
			// follow the flags every frame.
			goSesKapali.SetActive(!sesAcikMi);
			goSesAcik.SetActive(sesAcikMi);
			goTitrKapali.SetActive(!titresimAcikMi);
			goTitrAcik.SetActive(titresimAcikMi);
		}

		//Puan Hareketi + Toplam Puanlar
		if (SceneManager.GetActiveScene().name != "block" || (SceneManager.GetActiveScene().name == "block" && Oyun.oyun_durumu == 3))
		{
			// The count-up runs outside the block scene, or inside it on the result screen (state
			// 3).
			if (tpSay > 0)
			{
				// Oyun.saykil is reset to 2 after each step, so a step fires once it passes 2.04.
				// When fewer than 10 points remain, it must pass 2.10, which slows the final
				// points.
				if (Oyun.saykil > 2f)
				{
					if (Oyun.saykil > 2.04f + (tpSay < 10 ? 0.06f : 0f))
					{
						toplam_puan += 1;
						// Checked before the decrement, so the save and the interstitial happen on
						// the step that moves the last point.
						if (tpSay == 1) {
							Kaydet(false);
							AdmobReklam.GecisReklamGoster(false);
						}
						tpSay -= 1;
						// Large remainders move faster. With tpSay = 250, one step takes 1 (249
						// left), then 10 (239 left), then 100 (139 left), for 111 points.
						if (tpSay > 20)
						{
							toplam_puan += 10;
							tpSay -= 10;
						}
						if (tpSay > 200)
						{
							toplam_puan += 100;
							tpSay -= 100;
						}
						Oyun.saykil = 2f;
						if (sesAcikMi)
							sesPuan.Play();
						if (titresimAcikMi)
							Titresim.Vibrate(20);
					}
				}
			}

			//Toplam Puanlar
			if (toplam_puan < 1000000) //Milyon Yok
			{
				if (goMkare.activeSelf)
					goMkare.SetActive(false);
				// With no millions box, the thousands box moves back to the origin. Otherwise it
				// shifts right to make room.
				goKkare.transform.localPosition = Vector2.zero;
			}
			else//Miyon Var
			{
				if (!goMkare.activeSelf)
					goMkare.SetActive(true);
				goKkare.transform.localPosition = new Vector2(6.2f, 0f);
				if (toplam_puan / 1000000 >= 1 && toplam_puan / 1000000 <= 9)
				{
					txMkare.text = (toplam_puan / 1000000) + "M";
					txMkare.fontSize = 480;
				}
				if (toplam_puan / 1000000 >= 10 && toplam_puan / 1000000 <= 999)
				{
					// From 100 million up, "M" goes on a second line with a smaller font.
					txMkare.text = (toplam_puan / 1000000) + (toplam_puan / 1000000 > 99 ? "\nM" : "M");
					txMkare.fontSize = 440;
				}
			}

			if (toplam_puan >= 1000)//Bin Var
			{
				// Thousands are taken below the millions part. For 1,234,567, (1234567 % 1000000)
				// / 1000 = 234.
				txKkare.text = (toplam_puan % 1000000) / 1000 + "K";

				if (toplam_puan % 1000000 / 1000 >= 1 && toplam_puan % 1000000 / 1000 <= 99)
					txKkare.fontSize = 440;
				if (toplam_puan % 1000000 / 1000 >= 100 && toplam_puan % 1000000 / 1000 <= 999)
					txKkare.fontSize = 340;
			}
			else//Bin Yok
			{
				// Below 1000, the thousands box shows a fixed English label rather than a Diller
				// entry.
				txKkare.text = "TOTAL\nSCORE";
				txKkare.fontSize = 260;
			}
			txUcgen.text = (toplam_puan % 1000).ToString();
		}

		//////TEXT DEGERLERI
		if (Oyun.oyun_durumu == 4)
		{
			// These labels exist only in some scenes, so each is null-checked.
			if (txBest7 != null)
				txBest7.text = rekor7.ToString();
			if (txBest9 != null)
				txBest9.text = rekor9.ToString();
			if (txBest11 != null)
				txBest11.text = rekor11.ToString();
			if (txSave7 != null)
				txSave7.text = ((ekranK7[0, 0]-1) > 0 ? (ekranK7[0, 0]-1) : 0).ToString();
			if (txSave9 != null)
				txSave9.text = ((ekranK9[0, 0]-1) > 0 ? (ekranK9[0, 0]-1) : 0).ToString();
			if (txSave11 != null)
				txSave11.text = ((ekranK11[0, 0]-1) > 0 ? (ekranK11[0, 0]-1) : 0).ToString();
		}
		// goTas must carry a TextMesh in every scene where this component runs.
		goTas.GetComponent<TextMesh>().text = tas_sayisi.ToString();


	}
	/***************************************************************************/
	public void OyunaBasla7() {
		Dugme ();
		// First launch (ilkAcilisMiSay 1) sends the player once to scene 3. There AtisYontemiButon
		// sees state 1 and loads scene 1. Otherwise scene 1 loads directly.
		Oyun.oyunBaslangiciMi = true;
		Oyun.oyunCesit = 7;
		Oyun.oyun_durumu = 1;
		if (ilkAcilisMiSay == 1) {
			ilkAcilisMiSay = 2;
			SceneManager.LoadScene(3);
		} else
			SceneManager.LoadScene(1);
	}
	/***************************************************************************/
	public void OyunaBasla9(){
		Dugme ();
		Oyun.oyunBaslangiciMi = true;
		// Same flow as OyunaBasla7, for game type 9.
		Oyun.oyunCesit = 9;
		Oyun.oyun_durumu = 1;
		if (ilkAcilisMiSay == 1) {
			ilkAcilisMiSay = 2;
			SceneManager.LoadScene(3);
		} else
			SceneManager.LoadScene(1);
	}
	/***************************************************************************/
	public void OyunaBasla11(){
		Dugme ();
		Oyun.oyunBaslangiciMi = true;
		// Same flow as OyunaBasla7, for game type 11.
		Oyun.oyunCesit = 11;
		Oyun.oyun_durumu = 1;
		if (ilkAcilisMiSay == 1) {
			ilkAcilisMiSay = 2;
			SceneManager.LoadScene(3);
		} else
			SceneManager.LoadScene(1);
	}
	/***************************************************************************/
	public void ReklamButon()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			// Needs a network connection, a loaded interstitial, and Time.time past reklamTimeSay.
			// That threshold is set to 180 seconds after a rewarded bonus.
			if (AdmobReklam.gecisAdmob.IsLoaded() && reklamTimeSay - Time.time < 0)
				AdmobReklam.GecisReklamGoster(true);
		}
	}
	/***************************************************************************/
	public void DilBtn()
	{
		// Tells scene 3 to open on the language list.
		dillerMi = true;
		SceneManager.LoadScene(3);
	}
	/***************************************************************************/
	public void SesButonu() {
		sesAcikMi = !sesAcikMi;
		// Dugme runs after the toggle. Turning sound on gives a click, turning it off is silent.
		Kaydet(false);
		Dugme();
	}
	/***************************************************************************/
	public void AtisYontemiButon(int yontem) {
		Dugme();
		Oyun.atis_yontemi = yontem;
		// Saved straight to PlayerPrefs, not through Kaydet, under the key KayitAc reads into
		// Oyun.atis_yontemi.
		PlayerPrefs.SetInt("bblmaty", yontem);
		// A pending game start (state 1, as OyunaBasla leaves it) goes on to the board.
		if (Oyun.oyun_durumu == 1)
			SceneManager.LoadScene(1);
		else
			SceneManager.LoadScene(0);
	}
	/***************************************************************************/
	public void TitresimButon() {
		titresimAcikMi = !titresimAcikMi;
		Kaydet(false);
		Dugme();
	}
	/***************************************************************************/
	public static void Kaydet(bool ekranDaMi)
	{
		// Writes only when the current total is at least the stored one. A lower total, such as 0
		// after a failed check in KayitAc, leaves every key here unwritten, including sound and
		// vibration.
		if (toplam_puan >= PlayerPrefs.GetInt("bblmtpn", 0)) {
			Debug.Log("Kaydet = " + ekranDaMi);
			PlayerPrefs.SetInt("bblm7rr", rekor7);
			// Each value gets a check value of (v * 2 + 1983) * 2. KayitAc reverses it to detect a
			// mismatch.
			PlayerPrefs.SetInt("bblm7rs", ((rekor7*2) + 1983)*2);
			PlayerPrefs.SetInt("bblm9rr", rekor9);
			PlayerPrefs.SetInt("bblm9rs", ((rekor9*2) + 1983)*2);
			PlayerPrefs.SetInt("bblm11rr", rekor11);
			PlayerPrefs.SetInt("bblm11rs", ((rekor11*2) + 1983)*2);

			PlayerPrefs.SetInt("bblmtas", tas_sayisi);
			PlayerPrefs.SetInt("bblmtss", (tas_sayisi*2 + 1983)*2);
			PlayerPrefs.SetInt("bblmtpn", toplam_puan);
			PlayerPrefs.SetInt("bblmtps", (toplam_puan*2 + 1983)*2);
			// Stored inverted: 0 means on, 1 means off.
			PlayerPrefs.SetInt("bblmss", sesAcikMi ? 0 : 1);
			PlayerPrefs.SetInt("bblmtit", titresimAcikMi ? 0 : 1);
			PlayerPrefs.SetInt("bblmst", secTop);
			PlayerPrefs.SetInt("bblmdil", secDil);
			// Only boards of the current Oyun.oyunCesit are written, with their undo copies. That
			// is 144 cells each, 288 keys.
			if (ekranDaMi)
			{
				for (int e = 0; e < 12; e++)
				{
					for (int k = 0; k < 12; k++)
					{
						switch (Oyun.oyunCesit)
						{
							case 7:
								PlayerPrefs.SetInt("bblm7e" + e + "k" + k, ekranK7[e, k]);
								PlayerPrefs.SetInt("bblm7g" + e + "a" + k, gerialK7[e, k]);
								break;
							case 9:
								PlayerPrefs.SetInt("bblm9e" + e + "k" + k, ekranK9[e, k]);
								PlayerPrefs.SetInt("bblm9g" + e + "a" + k, gerialK9[e, k]);
								break;
							case 11:
								PlayerPrefs.SetInt("bblm11e" + e + "k" + k, ekranK11[e, k]);
								PlayerPrefs.SetInt("bblm11g" + e + "a" + k, gerialK11[e, k]);
								break;
						}
					}
				}
			}

		} else
			Debug.Log("Kaydet = UYGUN DEĞİL");

		return;
	}
	/***************************************************************************/
	public static void DiziReset(int diziNo){
		// Codes: 0 clears all seven arrays. 1 clears only the scratch board. 70, 90 or 110 clear
		// the scratch board plus that size's board and undo copy. 71/91/111 clear only the board.
		// 72/92/112 clear only the undo copy. Cleared cells become -1.
		Debug.Log("DiziReset: "+diziNo);
		for (int e = 0; e < 12; e++) {
			for (int k = 0; k < 12; k++) {
				//ekranK_gecici Dizisini temizliyoruz
				if (diziNo == 1 || diziNo == 70 || diziNo == 90 || diziNo == 110 || diziNo ==0)
					ekranK_gecici [e, k] = -1;
				if (diziNo == 71 || diziNo == 70 || diziNo == 0)
					ekranK7 [e, k] = -1;
				if (diziNo == 72 || diziNo == 70 || diziNo == 0)
					gerialK7 [e, k] = -1;
				if (diziNo == 91 || diziNo == 90 || diziNo ==0)
					ekranK9 [e, k] = -1;
				if (diziNo == 92 || diziNo == 90 || diziNo == 0)
					gerialK9 [e, k] = -1;
				if (diziNo == 111 || diziNo == 110 || diziNo ==0)
					ekranK11 [e, k] = -1;
				if (diziNo == 112 || diziNo == 110 || diziNo == 0)
					gerialK11 [e, k] = -1;
			}
		}
	}
	/***************************************************************************/
	public static void KayitAc(bool ekrandaAcMi){
		int kontrolDegeri;
		//Toplar
		kontrolDegeri = PlayerPrefs.GetInt("bblmtss", -1);
		tas_sayisi = PlayerPrefs.GetInt("bblmtas", -1);
		// Both keys missing is read as a fresh install, which gets 100 stones.
		if (kontrolDegeri == -1 && tas_sayisi == -1)
		{//Oyun Yeni Kuruldu Hediye 100 Ekle
			tas_sayisi = 100;
		}
		else
		{
			// Reverses the check value: 4166/2 = 2083, minus 1983 = 100, halved = 50. A mismatch
			// drops the stone count to 0.
			if (tas_sayisi != (kontrolDegeri / 2 - 1983) / 2)//Kayıt varsa ve kayıt hatalıysa
				tas_sayisi = 0;
		}
		// Records are checked only when both the value and its check value are positive. A record
		// with no check key is kept as is.
		rekor7 = PlayerPrefs.GetInt("bblm7rr", 0);
		kontrolDegeri = PlayerPrefs.GetInt("bblm7rs", 0);
		if (kontrolDegeri > 0 && rekor7 > 0)
		{
			if (rekor7 != (kontrolDegeri / 2 - 1983) / 2)
				rekor7 = 0;
		}
		rekor9 = PlayerPrefs.GetInt("bblm9rr", 0);
		kontrolDegeri = PlayerPrefs.GetInt("bblm9rs", 0);
		if (kontrolDegeri > 0 && rekor9 > 0)
		{
			if (rekor9 != (kontrolDegeri / 2 - 1983) / 2)
				rekor9 = 0;
		}
		rekor11 = PlayerPrefs.GetInt("bblm11rr", 0);
		kontrolDegeri = PlayerPrefs.GetInt("bblm11rs", 0);
		if (kontrolDegeri > 0 && rekor11 > 0)
		{
			if (rekor11 != (kontrolDegeri / 2 - 1983) / 2)
				rekor11 = 0;
		}

		//Toplam Puan
		kontrolDegeri = PlayerPrefs.GetInt("bblmtps", 0);
		// Same rule as the records. A mismatch drops the total to 0, which Kaydet then refuses to
		// write over a higher stored total.
		toplam_puan = PlayerPrefs.GetInt("bblmtpn", 0);
		if (kontrolDegeri > 0 && toplam_puan > 0)
		{
			if (toplam_puan != (kontrolDegeri / 2 - 1983) / 2)
				toplam_puan = 0;
		}

		//Ses Titresim
		if (PlayerPrefs.GetInt("bblmss") == 1)
			sesAcikMi = false;
		else
			sesAcikMi = true;
		if (PlayerPrefs.GetInt("bblmtit", 1) == 1)
			titresimAcikMi = false;
		else
			titresimAcikMi = true;

		//Top Degeri
		secTop = PlayerPrefs.GetInt("bblmst", 0);

		//Oyun Yontemi
		Oyun.atis_yontemi = PlayerPrefs.GetInt("bblmaty", 0);

		//OYUN DILI
		secDil = PlayerPrefs.GetInt("bblmdil", -1);
		// A missing or out-of-range language is picked from the system language and saved at once.
		// Indexes 8 and 10 are never picked this way, only by choice.
		if (secDil < 0 || secDil > 11)
		{
			secDil = 0;
			if (Application.systemLanguage == SystemLanguage.Turkish) secDil = 1;
			else if (Application.systemLanguage == SystemLanguage.German) secDil = 2;
			else if (Application.systemLanguage == SystemLanguage.French) secDil = 3;
			else if (Application.systemLanguage == SystemLanguage.Italian) secDil = 4;
			else if (Application.systemLanguage == SystemLanguage.Spanish) secDil = 5;
			else if (Application.systemLanguage == SystemLanguage.Indonesian) secDil = 6;
			else if (Application.systemLanguage == SystemLanguage.Hungarian) secDil = 7;
			else if (Application.systemLanguage == SystemLanguage.Portuguese) secDil = 9;
			else if (Application.systemLanguage == SystemLanguage.Afrikaans) secDil = 11;
			PlayerPrefs.SetInt("bblmdil", secDil);
		}

		//Blocks
		if (ekrandaAcMi)
		{
			Debug.Log("KayitAc");
			// Every cell is first set to -1 and then read back. GetInt returns 0 for missing keys,
			// so cells never saved end up as 0, not -1.
			DiziReset(0);// Sifirlama
			for (int e = 0; e < 12; e++) {
				for (int k = 0; k < 12; k++) {
					ekranK7 [e, k] = PlayerPrefs.GetInt ("bblm7e" + e + "k" + k);
					gerialK7 [e, k] = PlayerPrefs.GetInt ("bblm7g" + e + "a" + k);
					ekranK9 [e, k] = PlayerPrefs.GetInt ("bblm9e" + e + "k" + k);
					gerialK9 [e, k] = PlayerPrefs.GetInt ("bblm9g" + e + "a" + k);
					ekranK11 [e, k] = PlayerPrefs.GetInt ("bblm11e" + e + "k" + k);
					gerialK11 [e, k] = PlayerPrefs.GetInt ("bblm11g" + e + "a" + k);
				}
			}
		}

		// One-shot flag: takes 10 stones, never below 0, saves, then clears the flag so it applies
		// once.
		if (PlayerPrefs.GetInt("bblmxx") == 1)
		{
			// Takes 10 stones, never below 0, saves, then clears the flag so it applies only once.
			tas_sayisi -= 10;
			if (tas_sayisi < 0)
				tas_sayisi = 0;
			Kaydet(false);
			PlayerPrefs.SetInt("bblmxx", 0);
		}

		//Toplam Puan Ayarlama
		if (toplam_puan < (rekor7 + rekor9 + rekor11))
		{
			toplam_puan = rekor7 + rekor9 + rekor11;
			Kaydet(false);
		}

		//İlk Acılış
		if (PlayerPrefs.GetInt ("bbilkac", 0) == 0) {
			// The first launch is recorded only when loading in the menu scene. It sets
			// ilkAcilisMiSay to 1, so the next OyunaBasla call goes through scene 3.
			if (SceneManager.GetActiveScene().name == "menu") {
				PlayerPrefs.SetInt ("bbilkac", 1);
				ilkAcilisMiSay = 1;
				atisYontemiSecildiMi = true;
			}
		}
	}
	/***************************************************************************/
	public void TopButon() {
		// Scene changes are blocked while points are still being counted.
		if (tpSay <= 0)
		{
			Dugme();
			if (tpSay <= 0)
				SceneManager.LoadScene(2);
		}
	}
	/***************************************************************************/
	public void Kapat() {
		Dugme();
		Application.Quit();
	}
	/***************************************************************************/
	public void Ayarlar() {
		// Blocked during the count-up, like TopButon, before scene 3 loads.
		if (tpSay <= 0)
		{
			Dugme();
			if (tpSay <= 0)
				SceneManager.LoadScene(3);
		}
	}
	/***************************************************************************/
	public void PlayStoreSayfam() {
		// Each link button plays the click feedback, then opens its page outside the app.
		Dugme();
		Application.OpenURL("https://store.example/apps/dev?id=DEVELOPER_ID");
	}
	/***************************************************************************/
	public void RatePlayStore() {
		Dugme();
		Application.OpenURL("https://store.example/apps/details?id=com.example.bricks");
	}
	/***************************************************************************/
	public void FaceBookSayfam() {
		Dugme();
		Application.OpenURL("https://social.example/gamestudio");
	}
	/***************************************************************************/
	public void InstagramSayfam() {
		Dugme();
		Application.OpenURL("https://photos.example/gamestudio");
	}
	/***************************************************************************/
	public void YouTubeVideo () {
		Dugme ();
		Application.OpenURL ("https://video.example/gameplay");
	}
	/***************************************************************************/
	public static void Dugme() {
		// sesDugme is set by the first Start. Calling this with sound on before any Start has run
		// would reach a null source. Vibrate gets 80 here, against 20 per counted point in Update.
		if(sesAcikMi)
			sesDugme.Play();
		if(titresimAcikMi)
			Titresim.Vibrate(80);
	}
}
