// The host's part: the levels and prefabs that the editor's scenes held, built in code. Art and sound are blank placeholders.
using UnityEngine;

/// <summary>
/// Each level is a builder method stored in Engine.levels; Engine.Load runs it after dropping every
/// object whose root is not kept, so the builders here only add objects and never remove any.
/// </summary>
public static class Levels {
	
	/// <summary>
	/// Add fills these and the builders read them, so Add has to run before any level is loaded;
	/// every NPC gets the same exclamation prefab object.
	/// </summary>
	static GameObject bubblePrefab, exclamationPrefab, explosionPrefab;
	
	public static void Add () {
		// Engine.Prefab takes each one and its children out of Engine.objects, so Frame sends
		// their scripts no messages; Make's zero arguments put each at the origin with no parent.
		bubblePrefab = Engine.Prefab(Make("SentenceBubble",null,0,0,0));
		bubblePrefab.AddComponent<SentenceBubble>();
		exclamationPrefab = Engine.Prefab(Make("Exclamation",null,0,0,0));
		exclamationPrefab.AddComponent<ExclamationScript>();
		explosionPrefab = Engine.Prefab(Make("Explosion",null,0,0,0));
		explosionPrefab.AddComponent<Renderer>();
		explosionPrefab.AddComponent<ExplosionScript>();
		Engine.levels["Title"] = Title;
		Engine.levels["Level0"] = Level0;
		Engine.levels["Level1"] = Level1;
		Engine.levels["Level2"] = Level2;
	}
	
	static void Title () {
		Make("Title",null,0,0,0).AddComponent<TitleScript>();
	}
	
	// what is kept across levels
	static void Level0 () {
		GameObject player = Character("Player",0,1.5F);
		player.GetComponent<WordScript>().theWord = "You";
		PlayerControl control = player.AddComponent<PlayerControl>();
		control.sndJump = new AudioClip("jump");
		control.sndDie = new AudioClip("die");
		control.sndLand = new AudioClip("land");
		
		GameObject cam = Make("Main Camera",null,0,3,-14);
		cam.AddComponent<Camera>();
		cam.AddComponent<CamScript>();
		cam.AddComponent<SentenceBuilder>().bubblePrefab = bubblePrefab;
		cam.AddComponent<HoverScript>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<MusicScript>();
		cam.AddComponent<DontKillMe>();
		// Each object made under the camera shares its root, and Engine.Load keeps or drops
		// objects by their root's kept flag, so these go or stay with the camera.
		Make("CursorThing",cam.transform,0,0,0);
		Insultory insultory = Make("Insultory",cam.transform,0,-6,0).AddComponent<Insultory>();
		// Both are local heights under the camera; the object is made at y -6, equal to hideY.
		insultory.showY = -3;
		insultory.hideY = -6;
		GameObject sentenceText = Make("SentenceText",cam.transform,-4,3,2);
		sentenceText.AddComponent<TextMesh>();
		Make("SelectText",cam.transform,-4,2.5F,2).AddComponent<TextMesh>();
		Make("messageText",cam.transform,0,0,1).AddComponent<TextMesh>();
		GameObject copy = Make("InsultoryText",insultory.transform,0,0,0);
		copy.AddComponent<TextMesh>();
		copy.AddComponent<CopyText>().source3Dtext = sentenceText;
		Make("MessagePlane",cam.transform,0,0,1.1F).AddComponent<Renderer>().enabled = false;
		
		GameObject master = Make("MasterObj",null,0,0,0);
		master.AddComponent<MasterScript>();
		master.AddComponent<DontKillMe>();
	}
	
	static void Level1 () {
		Ground();
		Npc("Fred",4);
		Box(Make("Crate",null,7,0.5F,0),1,1,1);
		Npc("Bob",10);
		// Strength comes before x: ugly gets strength -3 at x -2 and nice gets strength 3 at x 2,
		// both at height 6.
		Word("ugly",-3,-2);
		Word("nice",3,2);
		
		GameObject sign = Make("Sign",null,-3,1,0);
		SignScript signScript = sign.AddComponent<SignScript>();
		signScript.signStringA = "Point at a word with the mouse";
		signScript.signStringB = "and click to add it.";
		signScript.signStringC = "Start with who speaks,";
		signScript.signStringD = "then who hears it,";
		signScript.signStringE = "then what they are.";
		signScript.signStringF = "Press Execute to say it.";
		signScript.signStringG = "Mind the spikes.";
		signScript.signStringH = "Press <DOWN> to close.";
		Make("SignText",sign.transform,0,1.5F,0).AddComponent<TextMesh>();
		
		GameObject spikes = Make("Spikes",null,-6,0.5F,0);
		spikes.layer = 9;
		// CharacterController.Move does not stop at a trigger; when a controller first overlaps
		// it, OnTriggerEnter goes to both objects.
		Box(spikes,1,1,1).isTrigger = true;
		
		GameObject teleport = Make("Teleport",null,2.5F,1,0);
		teleport.layer = 11;
		Box(teleport,1,2,1).isTrigger = true;
		teleport.AddComponent<Renderer>();
		TeleportScript teleportScript = teleport.AddComponent<TeleportScript>();
		teleportScript.targetLevel = "Level2";
		teleportScript.targetPos = new Vector3(-5,1.5F,0);
		
		GameObject door = Make("Door",null,-18,3,0);
		// With the center 1.5 below a pivot at y 3, the 3-high box spans y 0 to 3, and any turn of
		// the door swings the box about its top edge.
		Box(door,0.4F,3,1).center = new Vector3(0,-1.5F,0);
		DoorScript doorScript = door.AddComponent<DoorScript>();
		doorScript.buttonObject = Button("Button",-15);
		doorScript.openAngle = new Vector3(0,0,90);
		
		GameObject barrel = Make("Barrel",null,-12,0.5F,0);
		barrel.tag = "damagable";
		Box(barrel,1,1,1);
		barrel.AddComponent<HitScript>();
		ExplosiveScript explosive = barrel.AddComponent<ExplosiveScript>();
		explosive.buttonObject = Button("BarrelButton",-9);
		explosive.explosionPrefab = explosionPrefab;
		
		GameObject enemy = Make("Enemy",null,-12,1,2);
		enemy.tag = "damagable";
		enemy.AddComponent<CharacterController>();
		enemy.AddComponent<HitScript>();
		// The spawner gets the live enemy from the scene, not a prefab taken out by Engine.Prefab,
		// so Frame runs that enemy's scripts like any other object's.
		Make("EnemySpawner",null,-16,1,2).AddComponent<EnemySpawnerScript>().theEnemy = enemy;
		
		CamTarget();
	}
	
	static void Level2 () {
		Ground();
		CamTarget();
	}
	
	/// <summary>
	/// The parent is set before the position, so x, y and z are relative to the parent when there
	/// is one and are world coordinates otherwise.
	/// </summary>
	static GameObject Make (string name, Transform parent, float x, float y, float z) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x,y,z);
		return go;
	}
	
	static Collider Box (GameObject go, float x, float y, float z) {
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(x,y,z);
		return box;
	}
	
	static void Ground () {
		// Centered at y -5 and 10 high, the ground's top is at y 0: 1-high boxes centered at 0.5
		// and 2-high controllers centered at 1 rest on it.
		Box(Make("Ground",null,0,-5,0),80,10,4);
	}
	
	static GameObject Character (string name, float x, float y) {
		GameObject chara = Make(name,null,x,y,0);
		chara.layer = 31;
		chara.AddComponent<WordScript>().theWord = name;
		chara.AddComponent<HitScript>();
		chara.AddComponent<CharacterController>();
		chara.AddComponent<AudioSource>();
		// The model sits 1 below the controller's center, at its bottom: a 2-high controller at y
		// 1 has its base at 0.
		Make("CharaModel",chara.transform,0,-1,0).AddComponent<Animation>();
		return chara;
	}
	
	static void Npc (string name, float x) {
		GameObject npc = Character(name,x,1);
		npc.tag = "damagable";
		NPCScript npcScript = npc.AddComponent<NPCScript>();
		npcScript.sndPunch = new AudioClip("punch");
		npcScript.sndJump = new AudioClip("jump");
		npcScript.sndWha = new AudioClip("wha");
		npcScript.sndDie = new AudioClip("die");
		npcScript.sndLand = new AudioClip("land");
		npcScript.exclamationPrefab = exclamationPrefab;
	}
	
	static void Word (string word, int strength, float x) {
		GameObject go = Make(word,null,x,6,0);
		go.layer = 8;
		Box(go,2,1,0.2F);
		WordScript wordScript = go.AddComponent<WordScript>();
		wordScript.wordType = "ADJECT";
		wordScript.theWord = word;
		wordScript.wordStrength = strength;
	}
	
	// a plate that the ray down from a character standing on it reaches, and the part that sinks
	static GameObject Button (string name, float x) {
		GameObject button = Make(name,null,x,0,0);
		button.AddComponent<AudioSource>();
		ButtonScript buttonScript = button.AddComponent<ButtonScript>();
		buttonScript.sndPress = new AudioClip("press");
		buttonScript.unPress = new AudioClip("unpress");
		Make("Cube",button.transform,0,0.1F,0);
		GameObject plate = Make("Plate",button.transform,0,0,0);
		plate.layer = 10;
		// The plate spans y -0.1 to 0.1 across the ground's top at 0, so a controller standing
		// over it overlaps it by 0.1, and Move sends OnTriggerEnter when the controller arrives.
		Box(plate,1,0.2F,1).isTrigger = true;
		return button;
	}
	
	// its camera frames the player from 14 in front and 2 above
	static void CamTarget () {
		GameObject target = Make("CamTarget",null,0,1,0);
		target.AddComponent<CamTargetScript>();
		Make("Camera",target.transform,0,3,-14).AddComponent<Camera>();
		Make("DummyChara",target.transform,0,0,0);
	}
}
