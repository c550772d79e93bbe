/// <summary>
/// Pairs an item string id with a ChanceGenerator that Init builds from wins and attempts.
/// TryChance reports any generator exception as a failed roll.
/// </summary>
public class ItemDrop {
	public void Init(string stringId, int wins, int attempts) {
		this.stringId = stringId;
		generator = new ChanceGenerator();
		generator.Init(wins, attempts);
	}

	public bool TryChance() {
		try {
			return generator.TryChance();
		} catch {
			return false;
		}
	}

	public override string ToString() {
		return string.Format("ItemDrop: {0}", stringId);
	}

	/// <summary>
	/// Matches only when the id and the generator's wins and attempts are all equal.
	/// </summary>
	public bool Equals(string stringId, int wins, int attemps) {
		return this.stringId == stringId && generator.wins == wins && generator.attempts == attemps;
	}

	public string stringId;
	public ChanceGenerator generator;
}
