/*
 * Holds the game's shared data and saved state: on wake it builds the card name tables and the
 * lists of saved keys, resets every saved value on a first run, loads the collected-card counter
 * and attaches a push component for the running platform. Card state lives in
 * PreviewLabs.PlayerPrefs under card_0 to card_23, where the number is a card's position in the
 * players and videos arrays, so those arrays and the key lists must keep the same order.
 * CollectCard updates that state and the counter, the pp methods wrap reads and flushed writes,
 * and getLangFile returns interface strings for the current language.
 */
using UnityEngine;
using System.Collections;

public class NetMath : MonoBehaviour {
	
	/// <summary>
	/// Card names by card index; entry i pairs with videos[i] and the saved key card_i.
	/// </summary>
	public string[] players;
	public string[] videos;
	
	/// <summary>
	/// Keys saved as booleans, built by SavingsBool; BlankAll walks this list.
	/// </summary>
	public ArrayList saveb;
	/// <summary>
	/// Keys saved as floats, built by SavingsFloat; BlankAll zeroes each one.
	/// </summary>
	public ArrayList savef;
	
	/// <summary>
	/// Running count of newly collected cards, mirrored in the saved key collector_news;
	/// CollectCard adds one for each new card.
	/// </summary>
	public float oldcoll;
	
	/// <summary>
	/// Private and assigned only in Awake, so after Awake getLangFile serves the fr strings.
	/// </summary>
	private string lang;
	
	void Awake() {
		
		lang = "fr";
		
		players = PlayersList();
		videos = VideosList();
		// Both key lists must exist before BlankAll runs, because it iterates them.
		saveb = SavingsBool();
		savef = SavingsFloat();
		
		// Unless first_load reads true, every saved key is reset; BlankAll stores first_load as
		// true, so later launches skip this.
		if(!PreviewLabs.PlayerPrefs.GetBool("first_load"))
			BlankAll();
		
		// Read after the possible reset, so a first run starts the counter at 0.
		oldcoll = PreviewLabs.PlayerPrefs.GetFloat("collector_news");

		// At most one push component is added, chosen by the running platform; other platforms get
		// none.
		if(Application.platform == RuntimePlatform.Android)
			gameObject.AddComponent<PushNotificationsAndroid>();
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			gameObject.AddComponent<PushNotificationsIOS>();
		
	}
	
	
	/// <summary>
	/// Builds 25 boolean keys: card_0 through card_23, one per entry in players, then first_load.
	/// </summary>
	public ArrayList SavingsBool() {
		
		ArrayList temp = new ArrayList();
		for(int k = 0; k<24; k++)
			temp.Add("card_"+k);
		temp.Add("first_load");
		
		return temp;
		
	}
	/// <summary>
	/// Builds 14 float keys: level, record and tutorialNum for each of games 0 to 3, then
	/// coach_video_version and collector_news.
	/// </summary>
	public ArrayList SavingsFloat() {
		
		ArrayList temp = new ArrayList();
		for(int k = 0; k<4; k++) {
			temp.Add("game_"+k+"_level");
			temp.Add("game_"+k+"_record");
			temp.Add("game_"+k+"_tutorialNum");
		}
		temp.Add("coach_video_version");
		temp.Add("collector_news");
		
		return temp;
		
	}

	/// <summary>
	/// Writes false to every boolean key except first_load, which becomes true, writes 0 to every
	/// float key, and flushes once at the end.
	/// </summary>
	public void BlankAll() {
		
		foreach(string t in saveb) {
			if(t == "first_load")
				PreviewLabs.PlayerPrefs.SetBool(t, true);
			else
				PreviewLabs.PlayerPrefs.SetBool(t, false);
		}
		foreach(string t in savef) {
			PreviewLabs.PlayerPrefs.SetFloat(t, 0f);
		}
		
		PreviewLabs.PlayerPrefs.Flush();
		
	}
	
	/// <summary>
	/// Returns the 24 card names in card-index order; a name's index decides its saved key card_i.
	/// </summary>
	private string[] PlayersList() {
		
		string[] players = new string[24];
		
		players[0] = "Lloris";
		players[1] = "Mandanda";
		players[2] = "Ruffier";
		players[3] = "Debuchy";
		players[4] = "Digne";
		players[5] = "Evra";
		players[6] = "Koscielny";
		players[7] = "Mangala";
		players[8] = "Sagna";
		players[9] = "Sakho";
		players[10]= "Varane";
		players[11] = "Cabaye";
		players[12] = "Grenier";
		players[13] = "Matuidi";
		players[14] = "Pogba";
		players[15] = "Sissoko";
		players[16] = "Benzema";
		players[17] = "Giroud";
		players[18] = "Griezmann";
		players[19] = "Payet";
		players[20] = "Remy";
		players[21] = "Ribery";
		players[22] = "Valbuena";
		players[23] = "Deschamps";
		
		return players;
		
	}
	
	
	/// <summary>
	/// Same order as PlayersList with each name prefixed by Z, so a video name and its player name
	/// resolve to the same card index.
	/// </summary>
	private string[] VideosList() {
		
		string[] videos = new string[24];
		
		videos[0] = "ZLloris";
		videos[1] = "ZMandanda";
		videos[2] = "ZRuffier";
		videos[3] = "ZDebuchy";
		videos[4] = "ZDigne";
		videos[5] = "ZEvra";
		videos[6] = "ZKoscielny";
		videos[7] = "ZMangala";
		videos[8] = "ZSagna";
		videos[9] = "ZSakho";
		videos[10]= "ZVarane";
		videos[11] = "ZCabaye";
		videos[12] = "ZGrenier";
		videos[13] = "ZMatuidi";
		videos[14] = "ZPogba";
		videos[15] = "ZSissoko";
		videos[16] = "ZBenzema";
		videos[17] = "ZGiroud";
		videos[18] = "ZGriezmann";
		videos[19] = "ZPayet";
		videos[20] = "ZRemy";
		videos[21] = "ZRibery";
		videos[22] = "ZValbuena";
		videos[23] = "ZDeschamps";
		
		return videos;
		
	}

	
	/// <summary>
	/// Matches card against both players and videos to find its index n. Returns true only when
	/// card_n was not yet stored as collected, after raising oldcoll, saving it to collector_news,
	/// setting card_n and flushing; collecting the same card again changes nothing and returns
	/// false.
	/// </summary>
	public bool CollectCard (string card) {
		
		int n = 0;
		
		// The loop does not stop at a match, so n ends as the last matching index; videos must
		// hold at least players.Length entries.
		for(int i = 0; i < players.Length; i++) {
			if(players[i] == card || videos[i] == card)
				n = i;
		}
		
		if(!PreviewLabs.PlayerPrefs.GetBool("card_"+n)) {
			// Example: with oldcoll at 2, collecting a new card stores 3 under collector_news.
			oldcoll++;
			PreviewLabs.PlayerPrefs.SetFloat("collector_news", oldcoll);			
			PreviewLabs.PlayerPrefs.SetBool("card_"+n, true);
			PreviewLabs.PlayerPrefs.Flush();
			return true;
		}
		return false;
		
	}
	
	/// <summary>
	/// Reads pass straight through; the setters below flush after each single write, so every
	/// change is saved on its own.
	/// </summary>
	public float ppGetFloat(string key) { return PreviewLabs.PlayerPrefs.GetFloat(key); }
	public bool ppGetBool(string key) { return PreviewLabs.PlayerPrefs.GetBool(key); }
	public void ppSetFloat(string key, float val) {
		PreviewLabs.PlayerPrefs.SetFloat(key, val); 
		PreviewLabs.PlayerPrefs.Flush();
	}
	public void ppSetBool(string key, bool val) { 
		PreviewLabs.PlayerPrefs.SetBool(key, val);  
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	
	/// <summary>
	/// Returns a new table of interface strings for the section named by what (system, giocoParate,
	/// giocoRigori, giocoGuitar or giocoFruit) in the current lang. An unknown section, or a lang
	/// other than it, fr or en, yields an empty table, and every call builds a fresh table.
	/// </summary>
	public Hashtable getLangFile(string what) {
		
		if(what == "system") {
			Hashtable langSystem = new Hashtable();
			
			if(lang == "it") {
				langSystem["play"] = "GIOCA";
				langSystem["gameOver"] = "Hai perso";
				langSystem["youWin"] = "Hai vinto!";
				langSystem["touch"] = "Tocca";
				
				// Each _0 and _1 pair is the text placed before and after a score number.
				langSystem["fb_title_0"] = "Ho ottenuto ";
				langSystem["fb_title_1"] = " punti in 3D Bleus mobile game!";
				langSystem["fb_capt"] = "Scarica 3D Bleus mobile game";
				langSystem["fb_descr_0"] = "Ho ottenuto ";
				langSystem["fb_descr_1"] = " punti in 3D Bleus mobile game, scaricare il gioco per iOS e Android per battere il mio record.";
				
				// wrongTarget stops just before a role word, which the four role keys portiere,
				// attaccante, centrocampista and difensore supply in the same language.
				langSystem["wrongTarget"] = "Card errata\nInquadra un ";
				langSystem["portiere"] = "portiere"; langSystem["attaccante"] = "attaccante"; langSystem["centrocampista"] = "centrocampista"; langSystem["difensore"] = "difensore";
				
				langSystem["level"] = "Livello";
				
				langSystem["qr"] = "- Inquadra il QRCode -";
			
			}
			else if(lang == "fr") {
				langSystem["play"] = "JOUER";
				langSystem["gameOver"] = "Perdu";
				langSystem["youWin"] = "Bravo!";
				langSystem["touch"] = "Touche";
				
				langSystem["fb_title_0"] = "J’ai marqué ";
				langSystem["fb_title_1"] = " points sur le jeu mobile 3D BLEUS Collector!";
				langSystem["fb_capt"] = "Télécharge le jeu mobile 3D BLEUS Collector";
				langSystem["fb_descr_0"] = "J’ai marqué ";
				langSystem["fb_descr_1"] = " points sur le jeu mobile 3D BLEUS Collector, télécharge le jeu sur iOS et Android pour défier mon record";
				
				langSystem["wrongTarget"] = "Mauvaise carte\nVise le ";
				langSystem["portiere"] = "gardien"; langSystem["attaccante"] = "attaquant"; langSystem["centrocampista"] = "milieu\nde terrain"; langSystem["difensore"] = "défenseur";
				
				langSystem["level"] = "Niveau";
				
				langSystem["qr"] = "- Vise le QRCode -";
			}
			else if(lang == "en") {
				langSystem["play"] = "PLAY";
				langSystem["gameOver"] = "Game Over";
				langSystem["youWin"] = "You Win!";
				langSystem["touch"] = "Touch";
				
				langSystem["fb_title_0"] = "I've scored ";
				langSystem["fb_title_1"] = " points on 3D Bleus mobile game!";
				langSystem["fb_capt"] = "Download the 3D Bleus mobile game";
				langSystem["fb_descr_0"] = "I've scored ";
				langSystem["fb_descr_1"] = " points on the 3D Bleus mobile game, download the game for iOS and Android to challenge my record.";
				
				langSystem["wrongTarget"] = "Wrong card\nTake a ";
				langSystem["portiere"] = "goalkeeper"; langSystem["attaccante"] = "striker"; langSystem["centrocampista"] = "midfielder"; langSystem["difensore"] = "defender";
				
				langSystem["level"] = "Level";
				
				langSystem["qr"] = "- Scan the QRCode -";
			}
			
			return langSystem;
		}
		// Game sections share the keys title, tutorial and tutorial2; giocoParate also adds miss,
		// soon and late.
		if(what == "giocoParate") {
			Hashtable langGiocoParate = new Hashtable();
			
			if(lang == "it") {
				langGiocoParate["title"] = "Para i rigori";
				langGiocoParate["tutorial"] = "Tocca la porta per parare";
				langGiocoParate["tutorial2"] = "Tocca quando la barra è verde";
				langGiocoParate["miss"] = "Mancata!";
				langGiocoParate["soon"] = "...troppo presto!";
				langGiocoParate["late"] = "...troppo tardi!";
			}
			else if(lang == "fr") {
				langGiocoParate["title"] = "Arrête des pénalties";
				langGiocoParate["tutorial"] = "Touche le but\npour arrêter le penalty";
				langGiocoParate["tutorial2"] = "Touche quand\nla barre est verte";
				langGiocoParate["miss"] = "Raté!";
				langGiocoParate["soon"] = "...trop tôt!";
				langGiocoParate["late"] = "...trop tard!";
			}
			else if(lang == "en") {
				langGiocoParate["title"] = "Goalkeeping";
				langGiocoParate["tutorial"] = "Tap the goal to make a save";
				langGiocoParate["tutorial2"] = "Tap when the bar is green";
				langGiocoParate["miss"] = "You miss!";
				langGiocoParate["soon"] = "...too soon!";
				langGiocoParate["late"] = "...too late!";
			}
			
			return langGiocoParate;
		}
		if(what == "giocoRigori") {
			Hashtable langGiocoRigori = new Hashtable();
			
			if(lang == "it") {
				langGiocoRigori["title"] = "Tiri in porta";
				langGiocoRigori["tutorial"] = "Trascina il pallone\nper tirare in porta";
				langGiocoRigori["tutorial2"] = "Stai distante\ndalla carta";
			}
			else if(lang == "fr") {
				langGiocoRigori["title"] = "Tirs au but ";
				langGiocoRigori["tutorial"] = "Coupe le ballon\npour tirer au but";
				langGiocoRigori["tutorial2"] = "Rester distant\nde la carte";
			}
			else if(lang == "en") {
				langGiocoRigori["title"] = "Goalkick";
				langGiocoRigori["tutorial"] = " -- ";
				langGiocoRigori["tutorial2"] = "Keep distance\nfrom the card";
			}
			
			return langGiocoRigori;
		}
		if(what == "giocoGuitar") {
			Hashtable langGiocoGuitar = new Hashtable();
			
			if(lang == "it") {
				langGiocoGuitar["title"] = "Palleggi a tempo";
				langGiocoGuitar["tutorial"] = "Tocca l’icona quando\narriva la palla";
				langGiocoGuitar["tutorial2"] = "I palloni di fuoco\nsono gli ultimi";
			}
			else if(lang == "fr") {
				langGiocoGuitar["title"] = "Dribble";
				langGiocoGuitar["tutorial"] = "Touche l’image quand\nle ballon arrive en fin de piste";
				langGiocoGuitar["tutorial2"] = "Les ballons de feu\nsont les derniers";
			}
			else if(lang == "en") {
				langGiocoGuitar["title"] = "Dribble in time";
				langGiocoGuitar["tutorial"] = "Tap the the icon when\nthe ball arrive";
				langGiocoGuitar["tutorial2"] = "Fire balls are\nthe last";
			}
			
			return langGiocoGuitar;
		}
		if(what == "giocoFruit") {
			Hashtable langGiocoFruit = new Hashtable();
			
			if(lang == "it") {
				langGiocoFruit["title"] = "Affetta i palloni";
				langGiocoFruit["tutorial"] = "Affetta i palloni bianchi\nper battere il giocatore";
				// Empty strings keep the key present, so a lookup returns empty text rather than
				// the null a Hashtable gives for a missing key.
				langGiocoFruit["tutorial2"] = "";
			}
			else if(lang == "fr") {
				langGiocoFruit["title"] = "Coupe le ballon";
				langGiocoFruit["tutorial"] = "Coupe les ballons blancs\npour battre le joueur";
				langGiocoFruit["tutorial2"] = "";
			}
			else if(lang == "en") {
				langGiocoFruit["title"] = "Cut the balls";
				langGiocoFruit["tutorial"] = "";
				langGiocoFruit["tutorial2"] = "";
			}
			
			return langGiocoFruit;
		}
		return new Hashtable();
	}
	
}
