using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void PracticeSetRatesEachSwipeAndShoots() {
		List<string> lines = Program.PlayPracticeSet();

		Assert.Equal(new[] { "Arrow Up: Flawless", "Arrow Right: Flawless", "Arrow Down: Flawless", "Arrow Left: Flawless", "Shot: goal" }, lines);
	}
}
