using UnityEngine;
using Xunit;

// the scene is one for the process
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	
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
