/*
 * Drives the whole game from Program.Start and input scripts given to Program.Play, then checks
 * objects looked up by name. Each test first rebuilds the scene with Level1 or empties it with
 * Engine.Clear. Scripts combine a leading number, button names, Horizontal=, mouse= with an object
 * name or a screen point, and gui= with a button label. The assertions cover only outcomes:
 * positions, health, texts and which objects exist.
 */
using System;
using UnityEngine;
using Xunit;

// the scene is one for the process
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	
	/// <summary>
	/// Gets from the title to Level1 by pressing Fire1 and then playing a script of 12. The punch
	/// test calls this once per word and expects each call to start over.
	/// </summary>
	static GameObject Level1 () {
		Program.Start();
		Program.Play("Fire1");
		Program.Play("12");
		return GameObject.Find("Player");
	}
	
	[Fact]
	public void FireOnTheTitleLoadsLevel1WithWhatLevel0Keeps () {
		Level1();
		Assert.Equal("Level1", Engine.level);
		Assert.NotNull(GameObject.Find("Fred"));
		Assert.NotNull(GameObject.Find("Player").GetComponent<PlayerControl>());
		Assert.NotNull(GameObject.Find("Main Camera").GetComponent<CamScript>());
		Assert.NotNull(GameObject.Find("MasterObj").GetComponent<MasterScript>());
	}
	
	[Fact]
	public void HitsKillOnlyTheMortalAndHandOverTheirDamageOnce () {
		// These two are the only objects in the scene, and one Engine.Frame runs before the hits.
		// Hits of 4 and 6 add up to 10, which kills. The first GetDamage hands over those 10 and
		// the second gives 0.
		Engine.Clear();
		HitScript mortal = new GameObject("mortal").AddComponent<HitScript>();
		HitScript invincible = new GameObject("invincible").AddComponent<HitScript>();
		invincible.health = -1;
		Engine.Frame();
		mortal.TakeHit(4);
		Assert.False(mortal.dead);
		mortal.TakeHit(6);
		Assert.True(mortal.dead);
		invincible.TakeHit(100);
		Assert.False(invincible.dead);
		Assert.Equal(10, mortal.GetDamage());
		Assert.Equal(0, mortal.GetDamage());
	}
	
	[Fact]
	public void TheCameraFollowsThePlayerFramedByTheCamTarget () {
		Transform player = Level1().transform;
		Transform cam = GameObject.Find("Main Camera").transform;
		Program.Play("5 Horizontal=1");
		// Checking x above 0.3 first proves the player has moved, so equal x is more than both
		// still being at their start.
		Assert.True(cam.position.x > 0.3F);
		Assert.Equal(player.position.x, cam.position.x, 3);
		Assert.Equal(-14, cam.position.z, 3);
	}
	
	[Fact]
	public void HorizontalWalksAndJumpLiftsThePlayerUntilItStandsAgain () {
		Transform player = Level1().transform;
		Program.Play("5 Horizontal=1");
		Assert.True(player.position.x > 0.3F);
		Assert.Equal(1, player.position.y, 3);
		// The height is sampled in the air, above 2, and again after 40 more, to show the player
		// lands back at 1.
		Program.Play("3 Jump");
		Program.Play("10");
		Assert.True(player.position.y > 2);
		Program.Play("40");
		Assert.Equal(1, player.position.y, 3);
	}
	
	[Fact]
	public void TheHazardKillsAndResetBringsThePlayerBackInAFreshLevel () {
		GameObject player = Level1();
		Program.Play("60 Horizontal=-1");
		Assert.True(player.GetComponent<HitScript>().dead);
		Program.Play("Reset");
		// Fred is placed at (-6,3,0) and found dead after 40, so the fresh level still kills.
		// Precision 0 compares the player's x to 0 after rounding.
		GameObject.Find("Fred").transform.position = new Vector3(-6,3,0);
		Program.Play("40");
		Assert.False(player.GetComponent<HitScript>().dead);
		Assert.Equal(0, player.transform.position.x, 0);
		Assert.True(GameObject.Find("Fred").GetComponent<HitScript>().dead);
	}
	
	[Fact]
	public void TheTeleportLoadsItsLevelWithThePlayerAtItsTarget () {
		GameObject player = Level1();
		// Stops after 30 steps or as soon as the level changes, so the test ends even if the
		// teleport never fires. The Player reference from Level1 must still be the object moved
		// into Level2.
		for(int i = 0; i < 30 && Engine.level == "Level1"; i++){
			Program.Play("Horizontal=1");
		}
		Assert.Equal("Level2", Engine.level);
		Assert.Equal(new Vector3(-5,1.5F,0), player.transform.position);
	}
	
	[Fact]
	public void SentencesAreBuiltByTheRules () {
		Level1();
		TextMesh sentence = GameObject.Find("SentenceText").GetComponent<TextMesh>();
		TextMesh select = GameObject.Find("SelectText").GetComponent<TextMesh>();
		// ugly cannot start a sentence, and Fred picked twice gives repeat. With only Fred and Bob
		// chosen, no Execute button is offered yet.
		Program.Play("mouse=ugly Fire1");
		Assert.Equal("<Cant Start a sentence with that>", select.text);
		Assert.Equal("", sentence.text);
		Program.Play("mouse=Fred Fire1");
		Program.Play("mouse=Fred Fire1");
		Assert.Equal("<repeat>", select.text);
		Program.Play("mouse=Bob Fire1");
		Assert.DoesNotContain("Execute", GUILayout.buttons);
		Program.Play("mouse=Player Fire1");
		Assert.Equal("<overnoun>", select.text);
		Program.Play("mouse=ugly Fire1");
		// A screen point with no object under it sets the selection text to nothing, and the
		// finished sentence reads Fred, Bob, ugly.
		Program.Play("mouse=0,599");
		Assert.Equal("<nothing>", select.text);
		Assert.Equal("Fred said Bob is ugly", sentence.text.Trim());
		Assert.Contains("Execute", GUILayout.buttons);
		Program.Play("gui=Clear");
		Program.Play("");
		Assert.Equal("", sentence.text);
		// After Clear, the player is killed as in the hazard test, and pointing at it gives the
		// rude message.
		Program.Play("60 Horizontal=-1");
		Program.Play("mouse=Player");
		Assert.Equal("<Don't talk to the dead (it's rude)>", select.text);
	}
	
	[Fact]
	public void ExecuteSendsABubbleFromThePlayerUntilItsReachPasses15 () {
		GameObject player = Level1();
		MasterScript master = GameObject.Find("MasterObj").GetComponent<MasterScript>();
		Program.Play("mouse=Bob Fire1");
		Program.Play("mouse=ugly Fire1");
		Program.Play("gui=Execute");
		Program.Play("");
		// Assert.Single fails unless exactly one bubble is listed, and it returns that bubble.
		// After 30 more, the list is empty and the clone is gone.
		SentenceBubble bubble = (SentenceBubble)Assert.Single(master.sentenceBubbles);
		Assert.Same(player, bubble.sentenceTarget);
		Assert.Same(GameObject.Find("Bob"), bubble.sentenceSubject);
		Assert.Equal(player.transform.position, bubble.transform.position);
		Program.Play("30");
		Assert.Empty(master.sentenceBubbles);
		Assert.Null(GameObject.Find("SentenceBubble(Clone)"));
	}
	
	[Fact]
	public void BobGoesToFredAndPunchesOnlyWhenTheWordIsHateful () {
		foreach(string word in new string[]{"ugly","nice"}){
			Level1();
			Program.Play("mouse=Fred Fire1");
			Program.Play("mouse=Bob Fire1");
			Program.Play("mouse=" + word + " Fire1");
			Program.Play("gui=Execute");
			// Bob passes below x 6 for either word, but Fred's health drops below 10 only for
			// ugly.
			Program.Play("200");
			Assert.True(GameObject.Find("Bob").transform.position.x < 6);
			Assert.Equal(word == "ugly", GameObject.Find("Fred").GetComponent<HitScript>().health < 10);
		}
	}
	
	[Fact]
	public void ReadingASignShowsItsLinesAndFreezesThePlayerUntilReadAgain () {
		Transform player = Level1().transform;
		TextMesh message = GameObject.Find("messageText").GetComponent<TextMesh>();
		Program.Play("12 Horizontal=-1");
		Assert.Equal("Press <DOWN>", GameObject.Find("SignText").GetComponent<TextMesh>().text);
		Program.Play("Read");
		Program.Play("10");
		// Walking left must leave this x unchanged to two decimals until the second Read.
		float x = player.position.x;
		Program.Play("10 Horizontal=-1");
		Assert.Equal(x, player.position.x, 2);
		Assert.StartsWith("Point at a word with the mouse\nand click", message.text);
		Assert.True(GameObject.Find("MessagePlane").renderer.enabled);
		Program.Play("Read");
		Program.Play("10 Horizontal=-1");
		Assert.True(player.position.x < x);
		Assert.Equal("", message.text);
		Assert.False(GameObject.Find("MessagePlane").renderer.enabled);
	}
	
	[Fact]
	public void ACharacterOnTheButtonOpensTheDoorUntilItStepsOff () {
		// This position puts the player on the door's button. IEEERemainder turns a closed angle
		// such as 359.5 into -0.5, so both sides of zero pass.
		Level1().transform.position = new Vector3(-15,1.5F,0);
		Transform door = GameObject.Find("Door").transform;
		Program.Play("40");
		Assert.InRange(door.eulerAngles.z, 89, 91);
		Program.Play("10 Horizontal=1");
		Program.Play("40");
		Assert.InRange(Math.IEEERemainder(door.eulerAngles.z, 360), -1, 1);
	}
	
	[Fact]
	public void TheBarrelsButtonBlowsItUpDealing50OnceToWhatIsWithin3 () {
		Level1().transform.position = new Vector3(-9,1.5F,0);
		HitScript enemy = GameObject.Find("Enemy").GetComponent<HitScript>();
		Program.Play("20");
		Assert.Null(GameObject.Find("Barrel"));
		Assert.False(GameObject.Find("Explosion(Clone)").renderer.enabled);
		// Health stays at -40 after 140 more, which shows the blast hit the enemy only once.
		Assert.Equal(-40, enemy.health);
		Program.Play("140");
		Assert.Equal(-40, enemy.health);
		Assert.Null(GameObject.Find("Explosion(Clone)"));
	}
	
	[Fact]
	public void AKilledEnemyStandsAgainAtTheSpawner () {
		Level1();
		GameObject.Find("Enemy").GetComponent<HitScript>().TakeHit(10);
		Program.Play("");
		// One Play is enough for a clone to appear at the spawner, alive and at full health.
		HitScript copy = GameObject.Find("Enemy(Clone)").GetComponent<HitScript>();
		Assert.Equal(new Vector3(-16,1,2), copy.transform.position);
		Assert.False(copy.dead);
		Assert.Equal(copy.startHealth, copy.health);
	}
	
	[Fact]
	public void TheCursorSitsUnderTheMouseAndThePanelSlidesInWhenItIsLow () {
		Level1();
		Transform panel = GameObject.Find("Insultory").transform;
		Transform cursor = GameObject.Find("CursorThing").transform;
		Program.Play("60 mouse=Fred");
		Assert.Equal(-6, panel.localPosition.y, 1);
		Assert.True(Vector3.Distance(cursor.position, GameObject.Find("Fred").transform.position) < 1);
		// A low screen point slides the panel from -6 to -3 and moves the cursor above y 0.
		Program.Play("60 mouse=400,10");
		Assert.Equal(-3, panel.localPosition.y, 1);
		Assert.True(cursor.position.y > 0);
	}
	
	[Fact]
	public void CopyTextMirrorsMuteTogglesTheMusicAndDontKillMeKeeps () {
		Level1();
		GameObject cam = GameObject.Find("Main Camera");
		AudioSource music = cam.GetComponent<AudioSource>();
		GameObject master = GameObject.Find("MasterObj");
		Program.Play("mouse=Fred Fire1");
		Program.Play("");
		Assert.Equal("Fred ", GameObject.Find("InsultoryText").GetComponent<TextMesh>().text);
		Assert.Equal(0.08F, music.volume);
		Program.Play("Mute");
		Assert.Equal(0, music.volume);
		Program.Play("");
		Program.Play("Mute");
		Assert.Equal(0.08F, music.volume);
		Program.Play("Reset");
		Program.Play("");
		// Reset keeps the very same camera and MasterObj instances rather than building new ones.
		Assert.Same(cam, GameObject.Find("Main Camera"));
		Assert.Same(master, GameObject.Find("MasterObj"));
	}
}
