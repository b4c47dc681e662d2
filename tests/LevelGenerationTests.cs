/*
 * Checks that AsLevelManager works out level 10 from its number alone: the enemy count for each
 * type, a spawn sequence that matches those counts, enemy and boss health, the stage bonus and the
 * completion cash.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests {
	public class LevelGenerationTests {
		/// <summary>Issue 10: enemy counts, spawn order, health and rewards worked out from a level number.</summary>
		[Fact]
		public void LevelTenIsWorkedOutFromItsNumber() {
			using (new Harness()) {
				AsLevelManager level = new AsLevelManager(10);
				// Counts for enemy types 0 to 3; they add up to 6+3+2+2 = 13, the total checked
				// next.
				int[] counts = Enumerable.Range(0, 4).Select(level.getEnemyCount).ToArray();
				Assert.Equal(new[] { 6, 3, 2, 2 }, counts);
				Assert.Equal(13, level.getTotalEnemies());

				List<int> order = new List<int>();
				// generateEnemyId returns -1 once every enemy has been handed out, which ends the
				// loop.
				for (int id = level.generateEnemyId(); id != -1; id = level.generateEnemyId()) order.Add(id);
				// The spawn order itself isn't fixed here, only that each type turns up exactly as
				// often as its count.
				Assert.Equal(counts, Enumerable.Range(0, 4).Select(t => order.Count(id => id == t)).ToArray());
				Assert.True(level.isLastEnemy());

				Assert.Equal(48.75f, level.getEnemyHealth(0));
				Assert.True(level.IsBossLevel());
				Assert.Equal(2400f, level.getBossHealth());
				Assert.Equal(8, level.calculateStagebonus(80));
				Assert.InRange(level.calculateStageCompletionCash(), 2410, 2414);
				Assert.Equal(-1, new AsLevelManager(2).getEnemyCount(2));
			}
		}
	}
}
