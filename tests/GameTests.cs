using UnityEngine;
using Xunit;

// the scene is one for the process
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	
	static GameObject Level1 () {
		Program.Start();
		Program.Play("Fire1");
		Program.Play("3");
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
}
